/*
 * Lists pets the player can pick for a transfer and sends the chosen pet's entity id in a
 * container request. OnShow filters PetManager's pet list into the shared mContainPetList, and
 * each ConPetItem row fills itself from that list by its index. A row click raises
 * GEPetSelecteTransChange carrying the pet's entity id. OnPetSelectChange stores it in entityId
 * for the confirm button.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;


//灵兽转移界面
public class CPetSelectTransPanel : GameUIPanelBase 
{
	//container list 
	UIListView m_ListView = null;

	//select pet entityid
	ulong entityId = 0 ;
	
	void Awake()
	{
		GameObject op = ObjectCommon.GetChild(gameObject,"Anchor/window",false);
		if(op == null)
			return ;

		//init listView	
		m_ListView = ObjectCommon.GetChildUIListView(op,"listview/ListView");
	
		UIButton btn = ObjectCommon.GetChildUIButton(op,"btn0");
		if(btn!=null)
			EventDelegate.Set(btn.onClick,OnClickCloseBtn);

		//confirm button
		UIButton confirmBtn = ObjectCommon.GetChildUIButton(op,"Btn1");
		if(confirmBtn!=null)
			EventDelegate.Set(confirmBtn.onClick,OnClickConfirmBtn);

		// Receives row clicks; OnRemove unregisters the same handler.
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEPetSelecteTransChange,OnPetSelectChange);
	}	

	public override void OnShow (object showParam = null)
	{
		// Cleared on every show, so confirming without clicking a row sends nothing.
		entityId = 0;
		List<string> paramList = showParam as List<string>;
		int classType = 0;
		// The class filter comes from the first string in showParam; a missing or unparsable value
		// leaves it at 0.
		if(paramList != null && paramList.Count >= 1 && paramList[0] != null)
			int.TryParse(paramList[0],out classType);
		List<PBPetInfo> petList = T3GameClient.Singleton<PetManager>.GetInstance().GetPetList();
		if(petList == null)
			return;
		// The rows read this list, so it is rebuilt before the list view is refilled.
		T3GameClient.Singleton<PetManager>.GetInstance().mContainPetList.Clear();
		BellaZo.PetSheet sheet = null;
		for(int i = 0; i < petList.Count ; i++)
		{
			if(petList[i] == null)
				continue ;
			//过滤出战灵兽
			if(T3GameClient.Singleton<PetManager>.GetInstance().GetActivePet() != null 
			   && petList[i].entity_id == T3GameClient.Singleton<PetManager>.GetInstance().GetActivePet().entity_id)
				continue;
			sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(petList[i].sheet_id);
			// A pet without a sheet ends the whole method, leaving the list partly built and the
			// list view as it was.
			if(sheet == null)
				return;
			//classType == 2  <=2, else  == classType
			if(classType == 2)
			{	
				// Example: classType 2 keeps unbound pets of class 1 and class 2, while classType
				// 3 keeps only unbound class 3 pets.
				if(sheet.PetClass <= classType && petList[i].bind ==0)
					T3GameClient.Singleton<PetManager>.GetInstance().mContainPetList.Add(petList[i]);
			}
			else
			{	
				if(sheet.PetClass == classType && petList[i].bind ==0)
					T3GameClient.Singleton<PetManager>.GetInstance().mContainPetList.Add(petList[i]);
                
			}
		}
		if(m_ListView == null)
			return;
		m_ListView.Clear();
		// Adds one row per filtered pet; each row reads its own entry in OnInitItem.
		m_ListView.AddItem<ConPetItem>(T3GameClient.Singleton<PetManager>.GetInstance().mContainPetList.Count,false);

	}

	public override void OnClose()
	{

	}
	
	public override void OnRemove()
	{
		if(m_ListView != null)
		{
			m_ListView.Clear();
			m_ListView = null;
		}
		T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEPetSelecteTransChange,OnPetSelectChange);
	}

	void OnPetSelectChange(ClientEvent eve)
	{
		if(eve == null)
			return ;
		// Reads the event's first parameter; a row with no matching pet sends 0, which the confirm
		// button treats as no selection.
		eve.GetParameterUInt64(ref entityId,0);
	}
	//close button
	void OnClickCloseBtn()
	{
		GameUIManager.instance.CloseWindowToRollback("pet_select_trans_panel") ;
	}
	//confirm button
	void OnClickConfirmBtn()
	{

		//send msg 
		if(entityId != 0)
		{
			// Sent only when a pet is selected; the window closes either way.
			LorvoNor.MsgPet.SendPetContainerRequest(entityId);
		}

		GameUIManager.instance.CloseWindowToRollback("pet_select_trans_panel");
	}

}
//装载灵兽的icon
class ConPetItem : UIListItem
{
	UIButton m_BgBtn;
	UILabel m_ItemProLabel;
	UIGameItemEx2 m_GameItem ;
	UISprite m_BgSp ;
	string m_SheetName ;

	/// <summary>
	/// Refers to PetManager's mContainPetList, fetched again on each OnInitItem.
	/// </summary>
	List<ZentaRix.PBPetInfo> mlist;
	void Awake()
	{
		m_BgBtn = ObjectCommon.GetChildUIButton(gameObject,"btn");
		if(m_BgBtn != null)
		{
			EventDelegate.Set(m_BgBtn.onClick,OnClickSelectBtn);
			m_BgSp = ObjectCommon.GetChildUISprite(m_BgBtn.gameObject,"Background");
			if(null != m_BgSp)
			{
				ClientCommon.SetBgColorByType(m_BgSp,Common.ItemBgColorType.IBCT_Normal);		
			}
		}
		m_ItemProLabel = ObjectCommon.GetChildUILabel(gameObject,"l1");
		m_GameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject,"it");
		

	}

	public override void OnInitItem()
	{
		mlist = T3GameClient.Singleton<PetManager>.GetInstance().mContainPetList;
		if(mlist == null)
			return ;
		// A row whose index falls outside the list is left unchanged.
		if(mIndex > -1 && mIndex < mlist.Count)
		{
			if(mlist[mIndex] == null)
				return ;
			BellaZo.PetSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(mlist[mIndex].sheet_id);
			if(sheet != null && m_GameItem != null)
			{
				m_GameItem.SetPet(sheet) ;
			}
			if(m_ItemProLabel != null)
			{	
				m_ItemProLabel.text = "Lv."+mlist[mIndex].level.ToString();
			}
		}
	}

	void OnDestroy()
	{
		m_BgBtn = null;
		mlist = null;
		m_ItemProLabel = null;
		if(m_GameItem != null)
		{
			m_GameItem.Clear();
		}
		m_GameItem = null;
		m_BgSp = null;
	}
	
	void OnClickSelectBtn()
	{
		// Marks this row selected in the list view, then raises the event that OnPetSelectChange
		// reads.
		listView.SetSelectByIndex(index) ;
		ulong entityId = 0 ;
		// An out-of-range or null entry sends 0, which clears the panel's selection.
		if(index < mlist.Count && mlist[mIndex] != null)
		{
			entityId = mlist[mIndex].entity_id;
		}
		ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEPetSelecteTransChange);
		if(clientEvent != null)
		{
			clientEvent.AddParameter(entityId);
		}
	}

	public override void SetSelect(bool state)
	{
		// A row without a background sprite shows no selection state.
		if(m_BgSp == null)
			return ;
		if(state)
		{	
			if(null != m_BgSp)
			{
				ClientCommon.SetBgColorByType(m_BgSp,Common.ItemBgColorType.IBCT_Selected);		
			}
		}
		else
		{	
			if(null != m_BgSp)
			{
				ClientCommon.SetBgColorByType(m_BgSp,Common.ItemBgColorType.IBCT_Normal);		
			}
		}
	}
}
