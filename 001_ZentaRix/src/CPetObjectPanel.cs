/*
 * Drives a pet feeding panel. Four slots show the exp items listed by PetManager plus one life
 * item, each with the quantity found in the bag. The player picks a slot, sets a count with the
 * minus, plus and max buttons, and sends it for the current pet. FlushUI recounts the slots
 * through GetDrugInfo and then calls RefreshItem, which resets the count and, for exp items, asks
 * ExpPreview for the level the pet would reach. All handlers share m_DrugSheet, m_CurGame,
 * m_curNum, m_Max, m_CurExp and m_isLevel, and two pet refresh events rerun the whole chain
 * through RefreshExp.
 */
using UnityEngine;
using System.Collections.Generic;
using BellaZo;
using ZentaRix;
using Common;

public class CPetObjectPanel : GameUIPanelBase
{

	#region Parameter
	/// <summary>
	/// Slots 0 to 2 take exp items and slot 3 the life item, as FlushUI fills them; m_ItemArray is
	/// created with a literal 4, so both must change together.
	/// </summary>
	const int MAXITEM = 4 ;//最大的显示的丹药数量
	UILabel m_ExplainLabel1 ;
	UILabel m_ExplainLabel2 ;
	UISlider m_ExpBar ;
	UILabel m_ExpNum ;
	UILabel m_InputNum ;
	UIGameItemEx2 m_CurItem ;//当前选择的丹药
	UIGameItemEx2[] m_ItemArray = new UIGameItemEx2[4] ;//显示的丹药
	/// <summary>
	/// Parallel to m_ItemArray by UI index; a missing sheet in a trailing slot adds no entry, so
	/// the Count can be below MAXITEM.
	/// </summary>
	List<int> m_ItemNum = new List<int>() ;//选择的药的数量
	/// <summary>
	/// One entry per slot, added even when the highlight object is missing, so list positions match
	/// slot UI indexes in RefreshItem.
	/// </summary>
	List<GameObject> m_ItemSelect = new List<GameObject>() ;
	int m_curNum ;//选择丹药的数量
	/// <summary>
	/// Owned quantity of the selected item, copied from m_ItemNum in RefreshItem; the plus button
	/// clamps to it and the max button sets the count to it.
	/// </summary>
	int m_Max ;//丹药的最大数量
	ItemSheet m_DrugSheet ;
	/// <summary>
	/// Kept equal to m_curNum times the item's PetDrug value; every handler that changes the count
	/// recomputes it before the preview runs.
	/// </summary>
	int m_CurExp ;//存储当前药剂获得的经验
	/// <summary>
	/// Slot last clicked; its UI index picks the owned count and the highlighted frame.
	/// </summary>
	UIGameItemEx2 m_CurGame ;
	UILabel m_Tip ;
	/// <summary>
	/// Set by ExpPreview when the projected level reaches the cap, and while set the plus button
	/// does nothing; item clicks, the minus button, FlushUI and OnClose clear it.
	/// </summary>
	bool m_isLevel = false ;
	GameObject m_PetExpObj ;
	GameObject m_PetExpBgObj ;
	GameObject m_PetLevelObj ;
	GameObject m_PetLevelBgObj ;
	#endregion

	#region Flush
	//Awake
	void Awake()
	{
		// Every widget lookup below is relative to this node, so without it no slot, label or
		// button is bound.
		GameObject objWin = ObjectCommon.GetChild(this.gameObject, "Anchor/Object");
		if(null == objWin)
		{
			Debug.LogError("can't find win obj in PetSkill");
			return ;
		}
		//加载物品信息 多加四个
		GameObject objSelect = null ;
		for(int i = 0 ; i < MAXITEM ; i++)
		{
			// Each slot reports its UI index back through the click handler, which RefreshItem
			// uses to read that slot's count from m_ItemNum.
			m_ItemArray[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(objWin,"P0/it" + i);
			if(null != m_ItemArray[i])
			{
				m_ItemArray[i].SetOnClicked(OnButtonDrugClicked) ;
				m_ItemArray[i].SetUIIndex(i) ;
			}
			objSelect = ObjectCommon.GetChild(objWin,string.Format("P0/it{0}/ss_select",i));
			m_ItemSelect.Add(objSelect) ;
		}
		//加载当前的丹药
		m_CurItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(objWin,"P1/it0");
		if(null != m_CurItem)
			m_CurItem.SetOnClicked(OnButtonTipClicked) ;
		m_Tip = ObjectCommon.GetChildUILabel(objWin,"P1/Tip");
		//Label
		m_ExplainLabel1 = ObjectCommon.GetChildUILabel(objWin,"P1/l5") ;
		m_ExplainLabel2 = ObjectCommon.GetChildUILabel(objWin,"P1/l6") ;
		m_ExpBar = ObjectCommon.GetChildComponent<UISlider>(objWin,"P1/Bar0") ;
		if(null != m_ExpBar)
		{
			m_ExpNum = ObjectCommon.GetChildUILabel(m_ExpBar.gameObject,"Label") ;
		}
		m_PetExpObj = ObjectCommon.GetChild(objWin,"P1/l4") ;
		m_PetExpBgObj = ObjectCommon.GetChild(objWin,"P1/bg3") ;
		m_PetLevelObj = ObjectCommon.GetChild(objWin,"P1/l3") ;
		m_PetLevelBgObj = ObjectCommon.GetChild(objWin,"P1/bg2") ;
		m_InputNum = ObjectCommon.GetChildUILabel(objWin,"P1/num") ;
		//button
		GameObject objBtn = ObjectCommon.GetChild(objWin,"P1/Btn0") ;
		if(null != objBtn)
		{
			UIEventListener listener = UIEventListener.Get(objBtn);
			if(null != listener)
			{
				listener.onClick = OnClickUseBtn ;
			}
		}
		ExUIButton subBtn = ObjectCommon.GetChildComponent<ExUIButton>(objWin,"P1/b-") ;
		if(null != subBtn)
		{
			subBtn.OnButtonClick = OnClickReduceBtn ;
		}
		ExUIButton addBtn = ObjectCommon.GetChildComponent<ExUIButton>(objWin,"P1/b+") ;
		if(null != addBtn)
		{
			addBtn.OnButtonClick = OnClickAddBtn ;
		}
		ExUIButton maxBtn = ObjectCommon.GetChildComponent<ExUIButton>(objWin,"P1/bMax") ;
		if(null != maxBtn)
		{
			maxBtn.OnButtonClick = OnClickMaxBtn ;
		}
		// Both pet refresh events run RefreshExp; OnRemove removes the same two handlers.
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetListRefresh,RefreshExp);
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattlePetRefresh,RefreshExp);
	}
	#endregion
	
	#region Override
	public override void OnShow (object showParam = null)
	{
		
		if(null != m_InputNum)
		{
			// Replaced inside FlushUI whenever RefreshItem gets past its null checks, since that
			// resets the count to 1 or 0.
			m_InputNum.text = m_curNum.ToString() ;
		}
		FlushUI() ;
	}
	public override void OnClose()
	{
		m_isLevel = false ;
		m_InputNum.text = "0" ;
	}
	public override void OnRemove ()
	{
		m_ExpBar = null ;
		m_ExpNum = null ;
		m_InputNum = null ;
		m_CurItem = null ;
		m_ExplainLabel1 = null ;
		m_ExplainLabel2 = null ;
		m_DrugSheet = null ;
		m_Tip = null ;
		m_PetExpObj = null ;
		m_PetExpBgObj = null ;
		m_curNum = 0 ;
		m_ItemNum.Clear() ;
		// Only the slot references are cleared; the array stays allocated with four null entries.
		System.Array.Clear(m_ItemArray,0,MAXITEM) ;
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetListRefresh,RefreshExp);
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetRefresh,RefreshExp);
	}
	#endregion	
	#region Logic
	//使用丹药
	void OnClickUseBtn(GameObject button)
	{
		// A zero count means nothing is owned or the player lowered it to zero, so no request is
		// sent.
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null || m_curNum == 0)
			return ;
		// Sends the pet's entity id, the item's sheet ID and the count; the panel itself is
		// updated by RefreshExp when a refresh event arrives.
		T3GameClient.Singleton<PetManager>.GetInstance().SendDrug(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id,m_DrugSheet.sheetID.ID,(uint)m_curNum) ;
	}
	//减少数量
	void OnClickReduceBtn()
	{
		if(m_DrugSheet == null)
			return ;
		m_curNum -- ;
		if(m_curNum <= 0)
		{
			m_curNum = 0 ;
		}
		// A lower count can drop the projection back below the cap, so the plus lock is cleared
		// before ExpPreview decides again.
		m_isLevel = false ;
		m_CurExp = m_curNum * m_DrugSheet.PetDrug ;
		if(null != m_InputNum)
		{
			m_InputNum.text = m_curNum.ToString() ;
		}
		if(m_DrugSheet.m_ItemType == TItemType.PetExp)
			ExpPreview() ;
	}
	//增加数量
	void OnClickAddBtn()
	{
		if(m_DrugSheet == null)
			return ;
		if(m_isLevel)
			return ;
		m_curNum ++ ;
		// Example: with 3 owned and the count at 3, the increment gives 4 and is clamped back to
		// 3.
		if(m_curNum >= m_Max)
		{
			m_curNum = m_Max ;
		}
		m_CurExp = m_curNum * m_DrugSheet.PetDrug ;
		// The preview runs before the label is written and may set m_isLevel, which blocks the
		// next press.
		if(m_DrugSheet.m_ItemType == TItemType.PetExp)
			ExpPreview() ;
		if(null != m_InputNum)
		{
			m_InputNum.text = m_curNum.ToString() ;
		}

	}
	//最大
	void OnClickMaxBtn()
	{
		if(null != m_InputNum && m_DrugSheet != null)
		{
			// Unlike the plus button this ignores m_isLevel and jumps straight to the full owned
			// count; ExpPreview then sets the lock if the cap is reached.
			m_curNum = m_Max ;
			m_CurExp = m_Max * m_DrugSheet.PetDrug ;
			m_InputNum.text = m_Max.ToString() ;
			if(m_DrugSheet.m_ItemType == TItemType.PetExp)
				ExpPreview();
		}
	}
	//设置之类界面的显示,经验条界面和GameObjecct装丹药界面不统一
	void HideExpBar(bool status)
	{
		// Despite the name, true shows and false hides the bar, the level widgets and the second
		// explain label; RefreshItem passes true only for exp items.
		if(null != m_ExpBar)
		{
			m_ExpBar.gameObject.SetActive(status) ;
		}
		if(null != m_PetExpObj)
		{
			m_PetExpObj.SetActive(status) ;
		}
		if(null != m_PetExpBgObj)
		{
			m_PetExpBgObj.SetActive(status) ;
		}
		if(null != m_PetLevelObj)
		{
			m_PetLevelObj.SetActive(status) ;
		}
		if(null != m_PetLevelBgObj)
		{
			m_PetLevelBgObj.SetActive(status) ;
		}
		if(null != m_ExplainLabel2)
		{
			m_ExplainLabel2.gameObject.SetActive(status) ;
		}
	}
	//根据服务器发来的信息对获得的经验进行换算，提示Lv升级
	void ExpPreview()
	{
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
			return ;
		PetSheet curSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id) as PetSheet;
		if(curSheet == null)
			return ;
		// The loop treats entry i as the exp needed to pass level i.
		XpTableSheet expSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName("pet_levelup.xp_table") as XpTableSheet;
		if(expSheet == null || expSheet.Exp == null)
			return;
		// Sums table entries from the pet's level up until the total exceeds pet exp plus
		// m_CurExp. Example: level 5, entries 100 and 200 at 5 and 6, pet exp 30 and m_CurExp 150
		// give 180; the sum is 100 at index 5 and 300 at index 6, so the bar shows 180 − 100 = 80
		// of 200, 0.4, labelled Lv.6.
		long curExp = 0;
		//当前获得的经验
		int exp = m_CurExp + (int)T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp;
		//保存当前使用药剂获得的经验
		int cExp = m_CurExp ;
		//保存当前药剂的数量
		int count = m_curNum ;
		T3GameClient.UserEntity player = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
		if(player == null)
			return ;
		// The cap is the lower of the player's level and the pet sheet's PetClassUpMinLevel; for
		// example, player 40 and sheet 30 give 30.
		int curCanLevel = Mathf.Min((int)player.GetLevelValue(),curSheet.PetClassUpMinLevel);
		for(int i = (int)T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level ; i < expSheet.Exp.Length ; i++)
		{
			curExp += expSheet.Exp[i] ;
			if(exp < curExp)
			{
				if(null != m_ExpBar)
				{
					if(exp == 0)
					{
						m_ExpBar.value = 0 ;
					}
					else
					{
						// Progress inside level i: combined exp minus the sum for the levels
						// before i, over level i's requirement.
						float slider = (float)(exp - (curExp - expSheet.Exp[i]))/(float)expSheet.Exp[i]  ;
						m_ExpBar.value = slider ;
					}
						
				}
				if(null != m_ExpNum)
				{
					if(exp == 0)
					{
						m_ExpNum.text = string.Format("{0}/{1}",0 , expSheet.Exp[i]) ;
					}
					else
					{
						m_ExpNum.text = string.Format("{0}/{1}",exp - (curExp - expSheet.Exp[i]) , expSheet.Exp[i]) ;
					}
				}
				if(null != m_ExplainLabel2)
				{
					m_ExplainLabel2.text = "Lv."+i ;
				}
				// Reaching the cap sets the plus lock and shows an empty bar at that level;
				// m_curNum and m_CurExp get back the values saved on entry, so the chosen count
				// stays.
				if(curCanLevel <= i)
				{
					m_isLevel = true ;
					m_CurExp = cExp ;
					m_curNum = count ;
					if(null != m_ExpBar)
					{
						m_ExpBar.value = 0  ;
					}
					if(null != m_ExpNum)
					{
						m_ExpNum.text = string.Format("{0}/{1}",0,expSheet.Exp[i]) ;
					}
				}
				return  ;
			}
		}
		// Reached only when the combined exp passes the whole rest of the table; the bar keeps its
		// last value and the label falls back to the current level.
		if(null != m_ExplainLabel2)
		{
			m_ExplainLabel2.text = "Lv."+T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level ;
		}
	}
	
	void OnButtonTipClicked(UIGameItemEx2 current)
	{
		if(null == current)
			return ;
		ItemSheet itemSheet = current.GetSheet() ;
		if(itemSheet == null)
			return ;
		T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemSheet,ShowTipsType.STT_ItemSheet) ;
	}
	#endregion
	#region 丹药的信息
	void OnButtonDrugClicked(UIGameItemEx2 current)
	{
		if(null == current)
			return ;
		m_CurGame = current ;
		m_DrugSheet = current.GetSheet();
		// A new item starts unlocked; ExpPreview inside RefreshItem sets the lock again if one
		// unit already reaches the cap.
		m_isLevel = false ;
		RefreshItem() ;
	}
	/// <summary>
	/// isFool set to true skips the preview, so RefreshExp's own bar and number text stand.
	/// </summary>
	void RefreshItem(bool isFool = false)
	{
		if(m_DrugSheet == null || m_CurGame == null)
			return ;
		// Guards the icon update; a slot beyond the list is treated as owning none.
		if(m_CurGame.GetUIIndex < m_ItemNum.Count)
		{
			m_CurItem.SetSheet(m_DrugSheet,m_ItemNum[m_CurGame.GetUIIndex],true) ;
		}
		// A slot whose index lies past the end of m_ItemNum counts as owning none, so the count
		// starts at 0 and the use button sends nothing.
		m_Max = m_CurGame.GetUIIndex < m_ItemNum.Count ? m_ItemNum[m_CurGame.GetUIIndex] : 0 ;
		if(m_Max > 0 )
		{
			m_curNum = 1 ;
		}
		else
		{
			m_curNum = 0 ;
		}
		
		m_CurExp = m_curNum * m_DrugSheet.PetDrug ;
		if(m_DrugSheet.m_ItemType == TItemType.PetExp && !isFool)
			ExpPreview() ;
		if(null != m_InputNum)
		{
			m_InputNum.text = m_curNum.ToString() ;
		}
		
		// Only the frame at the selected slot's UI index stays active; null entries are skipped.
		for(int i = 0; i < m_ItemSelect.Count ; i++)
		{
			if(null == m_ItemSelect[i])
				continue ;
			if(i == m_CurGame.GetUIIndex)
			{
				m_ItemSelect[i].SetActive(true) ;
			}
			else
			{
				m_ItemSelect[i].SetActive(false) ;
			}
		}
		//修改提示
		if(m_DrugSheet.m_ItemType == TItemType.PetExp)
		{
			// Exp items show the bar and fill the PetEXP string with PetDrug; every other item
			// type hides it and uses PetLIFE.
			HideExpBar(true) ;
			if(null != m_ExplainLabel1)
			{
				m_ExplainLabel1.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetEXP"),m_DrugSheet.PetDrug) ;
			}
			
		}
		else
		{ 
			HideExpBar(false) ;
			if(null != m_ExplainLabel1)
			{
				m_ExplainLabel1.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetLIFE"),m_DrugSheet.PetDrug) ;
			}
		}
		if(null != m_Tip)
		{
			m_Tip.text = m_DrugSheet.m_Name;
		}
	}

	/// <summary>
	/// FlushUI recounts the bag and refreshes the selection, RefreshItem(true) resets the count
	/// without a preview, and the number text then shows the pet's exp over GetCurMaxExp for its
	/// level.
	/// </summary>
	void RefreshExp(ClientEvent eve)
	{
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
			return ;
		FlushUI() ;
		RefreshItem(true) ;
		if(null != m_ExpNum)
		{
			m_ExpNum.text = string.Format("{0}/{1}",
			                              T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp,
			                              T3GameClient.Singleton<PetManager>.GetInstance().GetCurMaxExp(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level)) ;
		}
	}
	//获得每一种药剂的数量
	void GetDrugInfo(ItemSheet sheet,int index)
	{
		//处理信息
		List<INVENTORY.TInvLocation> invLocationList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag);
		// Adds quantities over every bag slot whose sheet is the same object as sheet, so stacks
		// split across slots are summed.
		int count = 0 ;
		for (int i = 0;i<invLocationList.Count;++i)
		{
			if(invLocationList[i] == null)
				continue;
			GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(invLocationList[i]);
			if(item == null)
				continue ;
			ItemSheet curSheet = item.GetSheet() ;
			if(curSheet == null)
				continue ;
			if(curSheet == sheet)
			{
				count += item.GetQuantity() ;
			}
		}
		m_ItemArray[index].SetSheet(sheet,count,false) ;
		// Pads with zeros so the count lands at m_ItemNum[index]. Example: if slot 1 adds nothing,
		// slot 2 arrives at Count 1, one zero is added, and the count goes in at position 2. This
		// holds only because FlushUI clears the list and visits slots in ascending order.
		while(m_ItemNum.Count < index)
			m_ItemNum.Add(0) ;
		m_ItemNum.Add(count) ;
	}
	//刷新界面信息
	void FlushUI()
	{
		m_ItemNum.Clear() ;
		for(int i = 0 ; i < MAXITEM ; i++)
		{
			// Slot 3 takes the life item, while slots 0 to 2 read m_exp_itemList at the same
			// index, so that list needs at least three entries.
			if(i == 3)
			{
				ItemSheet lifeSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_life_item) ;
				if(lifeSheet != null)
				{
					GetDrugInfo(lifeSheet,i) ;
				}
			}
			else
			{
				ItemSheet expSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList[i]) ;
				if(expSheet != null)
				{
					GetDrugInfo(expSheet,i) ;
				}
			}
		}

		// With no item chosen yet, slot 0 and the first exp item become the default.
		if(m_DrugSheet == null)
		{
			if(m_ItemArray != null && 0 <m_ItemArray.Length )
				m_CurGame = m_ItemArray[0];
			if(0 < T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList.Count)
				m_DrugSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList[0]) ;
			m_isLevel = false ;
			RefreshItem();
		}
		else
		{
			m_isLevel = false ;
			RefreshItem() ;
		}
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
			return ;
		// Runs after RefreshItem, so the bar, number and level label show the pet's actual exp and
		// level, replacing whatever ExpPreview drew.
		if(null != m_ExpBar)
		{
			float slider = (float)T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp/(float)T3GameClient.Singleton<PetManager>.GetInstance().GetCurMaxExp(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level)  ;
			m_ExpBar.value = slider ;
		}
		if(null != m_ExpNum)
		{
			m_ExpNum.text = string.Format("{0}/{1}",
			                              T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.exp,
			                              T3GameClient.Singleton<PetManager>.GetInstance().GetCurMaxExp(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level)) ;
		}
		if(null != m_ExplainLabel2)
		{
			m_ExplainLabel2.text = "Lv."+T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level ;
		}
	}

	#endregion
}
