/*
 * Runs the dungeon info panel. Awake finds child widgets under Anchor/Window, wires button
 * callbacks and registers three ClientEventManager handlers, which OnRemove unregisters.
 * InitUIInfo is the main refresh. It reads the current DungeonDetail from DungeonManager and fills
 * the title, stars, description, recommended power, level requirement, energy and wipe-ticket
 * labels and the reward slots. It then calls SetBtnStatus, which caches m_CurGroupType and shows
 * or hides the wipe, reset and challenge widgets, and finally OnPlayerGetBaseZhanDouLi, which
 * recolours the power labels and recomputes m_WipeTimes. The click handlers check tickets, energy,
 * level and elite attempts before sending requests through MsgDungeon.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BellaZo;
using Common;
using LorvoNor;
using T3GameClient;
using GalsaTix;

/// <summary>
/// Widget fields are filled in Awake and nulled in OnRemove. m_DungeonDetail, m_CurGroupType and
/// m_WipeTimes carry state between the refresh methods and the click handlers.
/// </summary>
public class CBattleInfo : GameUIPanelBase
{
	private UIButton m_FightBtn = null;
	private UIButton m_WipeBtn = null;
	private UIButton m_WipeTenBtn = null;
	private UIButton m_ResetBtn = null;
	private GameObject m_FastTeamBtn = null;
	private GameObject m_CreatTeamBtn = null;
	private UILabel m_LevelTips = null;
	
	private UILabel m_RegionName = null;
	private UILabel m_PowerLabel = null;
	private UILabel m_ChallengeNum = null;
	private UILabel m_RecommendPower = null;
	private UILabel m_MyPower = null;
	
	private UIRichLabel m_RegionDes = null;
	private UILabel m_WipeTicket = null;
	private UIGameItemEx2 m_FirstItem = null;
	
	/// <summary>
	/// Three star sprites, looked up in Awake as children S0, S1 and S2 of Titlebtn.
	/// </summary>
	private UISprite[] m_StarSprite = new UISprite[3];
	/// <summary>
	/// Reward slots filled in Awake from children Award/it1 onward; Award/it0 is kept apart in
	/// m_FirstItem.
	/// </summary>
	private UIGameItemEx2[] m_ListViewItem = new UIGameItemEx2[3];
	private const int MAXSTAR = 3;
	private const int MAXAWARD = 5;
	/// <summary>
	/// Upper cap on m_WipeTimes, the count the multi-wipe button sends.
	/// </summary>
	private const int MAXWIPE = 10;
	/// <summary>
	/// Stays Normal until SetBtnStatus reads the group type from DungeonManager. The elite cap
	/// computed in InitUIInfo therefore uses the value from the previous refresh, and the call to
	/// OnPlayerGetBaseZhanDouLi at the end of InitUIInfo recomputes it with the fresh one.
	/// </summary>
	private Common.TDungeonGroupType m_CurGroupType = Common.TDungeonGroupType.Normal;
	private DungeonDetail m_DungeonDetail = null;
	private DbTeamPvE m_TempPve = null;
	/// <summary>
	/// Count sent by the multi-wipe button: energy divided by per-run cost, limited by tickets
	/// owned, capped at MAXWIPE and, for Elite, by remaining attempts.
	/// </summary>
	private int m_WipeTimes = 0;
	private GameObject m_WipeBg = null;
	private GameObject m_WipeTenBg = null;
	private UILabel m_WipeTenTicket = null;
	private GameObject m_ChallengeObj = null;
	private UILabel m_WipeTenLabel = null;
	private UISprite m_bgmap = null;
	/// <summary>
	/// Draws the dungeon background onto the bg4 sprite; the sprite is bound in Awake and the icon
	/// is set in InitUIInfo.
	/// </summary>
	private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	/// <summary>
	/// Tween on the challenge-count label, played once by SetBtnStatus after a reset.
	/// </summary>
	private UITweenEffect mEffect = null;
	
	private void Awake()
	{
		// The same handler is also registered for GERefreshPower at the end of Awake; OnRemove
		// removes all three registrations.
		ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBattleScoreChanged, OnPlayerGetBaseZhanDouLi);
		
		// Every later lookup is relative to this node. If it is missing, Awake returns early:
		// every widget field stays null and the two later event registrations are skipped.
		GameObject win_root = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
		if (null == win_root)
		{
			Debug.LogError("can't find win obj in Window");
			return;
		}
		
		UIButton btnClose = ObjectCommon.GetChildUIButton(win_root, "Btn0");
		if (null != btnClose)
		{
			// EventDelegate.Set replaces any delegates already on onClick instead of adding to
			// them, so a repeated Awake does not stack callbacks.
			EventDelegate.Set(btnClose.onClick, OnClickCloseBtn);
		}
		
		m_FightBtn = ObjectCommon.GetChildUIButton(win_root, "Btn3");
		if (null != m_FightBtn)
		{
			EventDelegate.Set(m_FightBtn.onClick, OnClickFightBtn);
		}
		
		m_WipeBtn = ObjectCommon.GetChildUIButton(win_root, "Btn1");
		if (null != m_WipeBtn)
		{
			EventDelegate.Set(m_WipeBtn.onClick, OnClickWipeBtn);
		}
		m_WipeTenBtn = ObjectCommon.GetChildUIButton(win_root, "Btn2");
		if (null != m_WipeTenBtn)
		{
			EventDelegate.Set(m_WipeTenBtn.onClick, OnClickWipeTenBtn);
			// Text for this label comes from CRegionMapManager.GetWipeNum with the current
			// m_WipeTimes.
			m_WipeTenLabel = ObjectCommon.GetChildUILabel(m_WipeTenBtn.gameObject, "img");
		}
		
		m_ResetBtn = ObjectCommon.GetChildUIButton(win_root, "btn_+");
		if (null != m_ResetBtn)
		{
			EventDelegate.Set(m_ResetBtn.onClick, OnClickResetBtn);
		}
		
		// Btn5 and Btn6 are plain GameObjects driven through UIEventListener. SetBtnStatus hides
		// both for Normal and Elite groups.
		m_FastTeamBtn = ObjectCommon.GetChild(win_root, "Btn5", false);
		if (null != m_FastTeamBtn)
		{
			UIEventListener listener = UIEventListener.Get(m_FastTeamBtn);
			
			if (null != listener)
			{
				listener.onClick = OnClickFastTeamBtn;
			}
		}
		
		
		m_CreatTeamBtn = ObjectCommon.GetChild(win_root, "Btn6", false);
		if (null != m_CreatTeamBtn)
		{
			UIEventListener listener = UIEventListener.Get(m_CreatTeamBtn);
			
			if (null != listener)
			{
				listener.onClick = OnClickCreatTeamBtn;
			}
		}

		m_LevelTips = ObjectCommon.GetChildUILabel(win_root, "l_lv");
		
		GameObject titleObj = ObjectCommon.GetChild(win_root, "Titlebtn", false);
		if (null != titleObj)
		{
			m_RegionName = ObjectCommon.GetChildUILabel(titleObj, "Title");
			
			for(int i=0; i<3; i++)
			{
				m_StarSprite[i] = ObjectCommon.GetChildUISprite(titleObj, "S" + i);
			}
		}

		m_ChallengeObj = ObjectCommon.GetChild(win_root, "Label1", false);
		m_PowerLabel = ObjectCommon.GetChildUILabel(win_root, "rl0");
		m_ChallengeNum = ObjectCommon.GetChildUILabel(win_root, "rl1");
		if (m_ChallengeNum != null)
		{
			// May stay null if the label carries no UITweenEffect; SetBtnStatus checks it before
			// playing.
			mEffect = m_ChallengeNum.GetComponent<UITweenEffect>();
		}
		
		m_RecommendPower = ObjectCommon.GetChildUILabel(win_root, "rl2");
		m_MyPower = ObjectCommon.GetChildUILabel(win_root, "rl3");
		m_RegionDes = ObjectCommon.GetChildComponent<UIRichLabel>(win_root, "rl4");
		m_WipeTicket = ObjectCommon.GetChildUILabel(win_root, "l5");
		m_WipeTenTicket = ObjectCommon.GetChildUILabel(win_root, "l5_1");
		// Both wipe backgrounds start hidden. SetBtnStatus shows them only when the dungeon has at
		// least one star and the RushMultShow window is open.
		m_WipeBg = ObjectCommon.GetChild(win_root, "bg6", false);
		if (m_WipeBg != null)
		{
			m_WipeBg.SetActive(false);
		}
		m_WipeTenBg = ObjectCommon.GetChild(win_root, "bg7", false);
		if (m_WipeTenBg != null)
		{
			m_WipeTenBg.SetActive(false);
		}

		var str = string.Empty;
		GameObject item = null;
		for(int i=0; i<MAXAWARD; i++)
		{
			// Builds child paths Award/it1, Award/it2 and so on. AddComponent attaches a new
			// UIGameItemEx2 to each found child.
			str = string.Format("Award/it{0}", i + 1);
			item = ObjectCommon.GetChild(win_root, str, false);
			if (null != item)
			{
				m_ListViewItem[i] = item.AddComponent<UIGameItemEx2>();
				if (null != m_ListViewItem[i])
				{
					m_ListViewItem[i].SetOnClicked(OnButtonDrugClicked);
				}
			}
		}
		
		// Award/it0 is the first-clear reward slot, filled from role rewards at the end of
		// RefreshRewardItem.
		m_FirstItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(win_root, "Award/it0");
		if (null != m_FirstItem)
		{
			m_FirstItem.SetOnClicked(OnButtonDrugClicked);
		}
		
		m_bgmap = ObjectCommon.GetChildUISprite(win_root, "bg4");
		if (null != m_bgmap)
		{
			m_IconBase.SetSprite(m_bgmap);
		}
		
		// A dungeon count refresh triggers a full rebuild, not just a label update.
		ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshDungeonNum, InitUIInfo);
		
		//刷新玩家战力
		ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshPower, OnPlayerGetBaseZhanDouLi);
	}
	
	/// <summary>
	/// Releases widget references and unregisters the three handlers added in Awake. Reward items
	/// are cleared before their arrays are emptied so each component drops its own state first.
	/// </summary>
	public override void OnRemove()
	{
		
		mEffect = null;
		m_FightBtn = null;
		m_WipeBtn = null;
		m_WipeTenBtn = null;
		m_ResetBtn = null;
		m_FastTeamBtn = null;
		m_CreatTeamBtn = null;
		m_LevelTips = null;
		m_RegionName = null;
		m_PowerLabel = null;
		m_ChallengeNum = null;
		m_RecommendPower = null;
		m_MyPower = null;
		m_RegionDes = null;
		m_WipeTicket = null;
		
		if (m_FirstItem != null)
		{
			m_FirstItem.Clear();
		}
		m_FirstItem = null;

		m_DungeonDetail = null;
		m_TempPve = null;
		
		m_WipeTimes = 0;
		m_WipeBg = null;
		m_WipeTenBg = null;
		m_WipeTenLabel = null;
		m_WipeTenTicket = null;
		m_bgmap = null;
		if (m_IconBase != null)
		{
			m_IconBase.Clear();
		}
		m_IconBase = null;
		
		m_ChallengeObj = null;

		// MAXSTAR is 3, which covers every slot of both three-element arrays.
		Array.Clear(m_StarSprite, 0, MAXSTAR);
		for(int i=0; i<m_ListViewItem.Length; i++)
		{
			if (m_ListViewItem[i] != null)
			{
				m_ListViewItem[i].Clear();
			}
		}
		System.Array.Clear(m_ListViewItem, 0, MAXSTAR);
		
		ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBattleScoreChanged, OnPlayerGetBaseZhanDouLi);
		ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshDungeonNum, InitUIInfo);
		ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshPower, OnPlayerGetBaseZhanDouLi);
	}

    /// <summary>
    /// Rebuilds the panel from the current dungeon, then refreshes the power and ticket labels once
    /// more.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        InitUIInfo(null);

        OnPlayerGetBaseZhanDouLi(null);
    }
	
	public override void OnClose()
	{
		// Resets DungeonManager's mIsTrack flag whenever the panel closes.
		DungeonManager.GetInstance().mIsTrack = false;
	}
	
	/// <summary>
	/// Shows the item tooltip for a clicked reward slot. Slots with no sheet, such as m_FirstItem
	/// after SetSheet(null), do nothing.
	/// </summary>
	private void OnButtonDrugClicked(UIGameItemEx2 current)
	{
		if (current == null)
		{
			return;
		}

        BellaZo.ItemSheet item = current.GetSheet();

		if (null == item)
		{
			return;
		}
		
		CommonTipsManager.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
	}
	
	/// <summary>
	/// Handles the battle-score and power events and is also called at the end of InitUIInfo. It
	/// needs m_DungeonDetail from InitUIInfo, so it does nothing before the first refresh.
	/// </summary>
	private void OnPlayerGetBaseZhanDouLi(ClientEvent eve)
	{
		// 战力

		UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
		if (null == pEntity) 
		{
			return ;
		}

		if (m_DungeonDetail == null || m_DungeonDetail.StaticSheet == null)
		{
			return;
		}
        //通关条件
        int RecommendVal = 0;
        // TryParse leaves 0 on failure, so non-numeric recommend text makes the player's power
        // always green. Example: recommend "12000" and score "9800" turn the label red.
        Int32.TryParse(m_DungeonDetail.StaticSheet.RecommendDescription, out RecommendVal);
        //玩家战力
        int MyBatScore = 0;
        Int32.TryParse(pEntity.GetBatScoreStr(), out MyBatScore);

		if (null != m_MyPower)
		{
			m_MyPower.text = pEntity.GetBatScoreStr();
			if (RecommendVal > MyBatScore)
			{
				m_MyPower.color = Color.red;
			}
			else
			{
				m_MyPower.color = PkgSetting.ClassGreen;
			}
		}
		//扫荡券
		int WipeTicketCout = m_DungeonDetail.StaticSheet.GetAccessRushCost(m_DungeonDetail.GetScoreStar() - 1);

		// Shows owned/cost, where the cost comes from GetAccessRushCost at index stars minus one;
		// 3 stars reads index 2. The colour turns red only when no tickets are owned, whatever the
		// cost.
		if (null != m_WipeTicket)
		{
			if (DungeonManager.GetInstance().GetWipNum() >= 1)
			{
				m_WipeTicket.color = new Color(0.15f,0.13f,0.04f);
			}
			else
			{
				m_WipeTicket.color = Color.red;
			}
			
			m_WipeTicket.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), WipeTicketCout.ToString());
		}

		
		if(m_DungeonDetail == null)
		{
			return;
		}
		
		// Energy cost of one run. When it is 0, the wipe-count block is skipped and m_WipeTimes
		// keeps its previous value.
		int needTL = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
		
		if (needTL != 0)
		{
			
			// Integer division. Example: energy 47 and cost 6 give 7 runs; with 12 tickets the
			// result is 7, with 4 tickets it is 4. The next lines cap it at 10.
			m_WipeTimes = (pEntity.GetEnergy() / needTL > DungeonManager.GetInstance().GetWipNum()) ? DungeonManager.GetInstance().GetWipNum() : (int)(pEntity.GetEnergy() / needTL);
			if (m_WipeTimes > MAXWIPE)
			{
				m_WipeTimes = MAXWIPE;
			}

			if (m_CurGroupType == Common.TDungeonGroupType.Elite)
			{
				// Elite dungeons are further limited by the remaining attempt count from
				// TimeManager.GetLeftNum.
				if (TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3) < m_WipeTimes)
				{
					m_WipeTimes = TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3);
				}
			}
			
			if (null != m_WipeTenLabel)
			{
				if (m_CurGroupType == Common.TDungeonGroupType.Elite)
				{
					// For Elite with no possible wipes, the button text uses the fixed argument 3
					// rather than 0. InitUIInfo lacks this branch, so this call, which runs after
					// it, decides the final text.
					if (m_WipeTimes == 0)
					{
						m_WipeTenLabel.text = CRegionMapManager.GetInstance().GetWipeNum(3);
					}
					else
					{
						m_WipeTenLabel.text = CRegionMapManager.GetInstance().GetWipeNum(m_WipeTimes);
					}
				}
				else
				{
					m_WipeTenLabel.text = CRegionMapManager.GetInstance().GetWipeNum(m_WipeTimes);
				}
			}
		}
		
		// Text reads like "×47/6" (current energy/cost) and turns red when energy is below the
		// cost.
		if (null != m_PowerLabel) 
		{
			// 体力
			m_PowerLabel.text = string.Format("×{0}/{1}", pEntity.GetEnergy().ToString(), needTL.ToString());

			if (pEntity.GetEnergy() >= needTL)
			{
				m_PowerLabel.color = new Color(0.15f,0.13f,0.04f);
			}
			else
			{
				m_PowerLabel.color = Color.red;
			}
		}

		if (null != m_WipeTenTicket)
		{
			// 扫荡券
			//修改逻辑：显示改为剩余扫荡券/扫荡券需求量
			if (DungeonManager.GetInstance().GetWipNum() >= m_WipeTimes)
			{
				if (DungeonManager.GetInstance().GetWipNum() == 0)
				{
					m_WipeTenTicket.color = Color.red;
				}
				else
				{
					m_WipeTenTicket.color = new Color(0.15f,0.13f,0.04f);
				}
			}
			else
			{
				m_WipeTenTicket.color = Color.red;
			}
			
			m_WipeTenTicket.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), m_WipeTimes.ToString());
		}
	}
	
	/// <summary>
	/// Registered for GERefreshDungeonNum and called from OnShow. If there is no current dungeon or
	/// sheet, it returns and leaves every label as it was.
	/// </summary>
	private void InitUIInfo(ClientEvent eve)
	{
        m_DungeonDetail = DungeonManager.GetInstance().GetCurrentDungeonDetail();

		if (m_DungeonDetail == null || m_DungeonDetail.StaticSheet == null)
		{
			return;
		}

		string strresourcepath = m_DungeonDetail.StaticSheet.BackgroundPic;
		// BackgroundPic is split on ':' and its first two parts are passed to SetIcon. With fewer
		// than two parts, the previous icon stays.
		string[] strIconPath = strresourcepath.Split(':');
		if (strIconPath.Length >= 2 && m_IconBase != null)
		{
			m_IconBase.SetIcon(strIconPath[0], strIconPath[1], DefaultIconType.DIT_Item);
		}

		if (null != m_RegionName)
		{
			m_RegionName.text = string.Format("[b]{0}[/b]", m_DungeonDetail.StaticSheet.Name);
		}
		
		if (null != m_RegionDes)
		{
			m_RegionDes.text = m_DungeonDetail.StaticSheet.Description;
		}
		
		int score = m_DungeonDetail.GetScoreStar();
		// Example: a score of 2 gives S0 and S1 "xing1" and S2 "xing0"; missing sprites are
		// skipped.
		for(int i=0; i<MAXSTAR; i++)
		{
			if (null == m_StarSprite[i])
			{
				continue;
			}

			if (i < score)
			{
				m_StarSprite[i].spriteName = "xing1";
			}
			else
			{
				m_StarSprite[i].spriteName = "xing0";
			}
		}
		
        if (null != m_RecommendPower)
        {
            m_RecommendPower.text = string.Format("[b]{0}[/b]", m_DungeonDetail.StaticSheet.RecommendDescription);
        }

		int levelValve = 0;
		try
		{
			// If reading LevelValue throws, the exception is logged and levelValve stays 0, so the
			// level check below passes at any level.
			levelValve = m_DungeonDetail.StaticSheet.LevelValue;
		}
		catch (Exception e)
		{
			DebugLog.LogException(e.Message.ToString());
		}
		
		UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
		if (null == pEntity)
		{
			return;
		}
		
		//扫荡券
		int WipeTicketCout = m_DungeonDetail.StaticSheet.GetAccessRushCost(score - 1);
		// Same owned/cost ticket display as in OnPlayerGetBaseZhanDouLi, using the star score read
		// above.
		if (null != m_WipeTicket)
		{
			if (DungeonManager.GetInstance().GetWipNum() >= 1)
			{
				m_WipeTicket.color = new Color(0.15f,0.13f,0.04f);
			}
			else
			{
				m_WipeTicket.color = Color.red;
			}
			
			m_WipeTicket.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), WipeTicketCout.ToString());
		}
		
		int needTL = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
		if (null != m_PowerLabel) 
		{
			// 体力
			m_PowerLabel.text = string.Format("×{0}/{1}", pEntity.GetEnergy().ToString(), needTL.ToString());
			
			if (pEntity.GetEnergy() >= needTL)
			{
				m_PowerLabel.color = new Color(0.15f,0.13f,0.04f);
			}
			else
			{
				m_PowerLabel.color = Color.red;
			}
			
			// The level tip is updated only when m_PowerLabel exists. It uses the "WineMaterial"
			// string in red when the player is below the level and "BuildLv" otherwise, each
			// formatted with the required level.
			if(pEntity.GetLevelValue() < levelValve)
			{
				
				m_LevelTips.color = Color.red;
				m_LevelTips.text = string.Format(StringManagerParser.instance().GetStaticStringVal("WineMaterial"), levelValve);
			}
			else
			{
				m_LevelTips.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), levelValve);
				m_LevelTips.color = new Color(0.15f,0.13f,0.04f);
			}
		}
		
		if (needTL != 0)
		{
			// Same wipe-count formula as in OnPlayerGetBaseZhanDouLi, but the Elite test here sees
			// m_CurGroupType from the previous SetBtnStatus call.
			m_WipeTimes = (pEntity.GetEnergy() / needTL > DungeonManager.GetInstance().GetWipNum()) ? DungeonManager.GetInstance().GetWipNum() : (int)(pEntity.GetEnergy() / needTL);
			if (m_WipeTimes > MAXWIPE)
			{
				m_WipeTimes = MAXWIPE;
			}
			
			if (m_CurGroupType == Common.TDungeonGroupType.Elite)
			{
				if (TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3) < m_WipeTimes)
				{
					m_WipeTimes = TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3);
				}
			}
			
			if (null != m_WipeTenLabel)
			{
				m_WipeTenLabel.text = CRegionMapManager.GetInstance().GetWipeNum(m_WipeTimes);
			}
		}
		
		if (null != m_WipeTenTicket)
		{
			// 扫荡券
			//修改逻辑：显示改为剩余扫荡券/扫荡券需求量
			if (DungeonManager.GetInstance().GetWipNum() >= m_WipeTimes)
			{
				if (DungeonManager.GetInstance().GetWipNum() == 0)
				{
					m_WipeTenTicket.color = Color.red;
				}
				else
				{
					m_WipeTenTicket.color = new Color(0.15f,0.13f,0.04f);
				}
			}
			else
			{
				m_WipeTenTicket.color = Color.red;
			}
			
			m_WipeTenTicket.text = string.Format("{0}/{1}", DungeonManager.GetInstance().GetWipNum().ToString(), m_WipeTimes.ToString());
		}
		
		RefreshRewardItem(m_DungeonDetail.StaticSheet.sheetID.ID, m_DungeonDetail.StaticSheet.RewardExp);

		// Must run before the next call so that the power refresh sees the current group type when
		// it recomputes m_WipeTimes and the button text.
		SetBtnStatus(score);
		OnPlayerGetBaseZhanDouLi(null);
	}
	
	/// <summary>
	/// Zero or fewer stars hides every wipe control. A positive star count shows the single wipe
	/// and its ticket label, and shows the multi-wipe controls only while the RushMultShow window
	/// is open. Afterwards it caches the group type and sets the reset, team and challenge widgets
	/// per group.
	/// </summary>
	private void SetBtnStatus(int star)
	{

		if (star <= 0)
		{
			if (null != m_WipeBtn)
			{
				m_WipeBtn.gameObject.SetActive(false);
			}
			
			if (null != m_WipeTenBtn)
			{
				m_WipeTenBtn.gameObject.SetActive(false);
			}

			if (null != m_WipeTicket)
			{
				m_WipeTicket.gameObject.SetActive(false);
			}

			if (null != m_WipeTenTicket)
			{
				m_WipeTenTicket.gameObject.SetActive(false);
			}

			if (null != m_WipeBg)
			{
				m_WipeBg.SetActive(false);
			}

			if (null != m_WipeTenBg)
			{
				m_WipeTenBg.SetActive(false);
			}
		}
		else
		{
			if (null != m_WipeBtn)
			{
				m_WipeBtn.gameObject.SetActive(true);
			}
			
			if (UIController.GetInstance().IsWindowOpened(Window.RushMultShow))
			{
				if (null != m_WipeTenBtn)
				{
					m_WipeTenBtn.gameObject.SetActive(true);
				}

				if (null != m_WipeBg)
				{
					m_WipeBg.SetActive(true);
				}
				
				if (null != m_WipeTenBg)
				{
					m_WipeTenBg.SetActive(true);
				}
				
				if (null != m_WipeTenTicket)
				{
					m_WipeTenTicket.gameObject.SetActive(true);
				}
			}
			else
			{
				if (null != m_WipeTenBg)
				{
					m_WipeTenBg.SetActive(false);
				}
				
				if (null != m_WipeTenTicket)
				{
					m_WipeTenTicket.gameObject.SetActive(false);
				}
				
				if (null != m_WipeTenBtn)
				{
					m_WipeTenBtn.gameObject.SetActive(false);
				}

				if (null != m_WipeBg)
				{
					m_WipeBg.SetActive(false);
				}
			}

			if (null != m_WipeTicket)
			{
				m_WipeTicket.gameObject.SetActive(true);
			}

			if (null != m_WipeTenTicket)
			{
				m_WipeTenTicket.gameObject.SetActive(true);
			}
		}

        // Cached for the click handlers and for the Elite branches of the wipe-count calculation.
        m_CurGroupType = DungeonManager.GetInstance().GetDungeonGroupType();

		// Normal dungeons have no attempt limit, so the reset button and challenge count are
		// hidden and the count text is emptied.
		if (m_CurGroupType == Common.TDungeonGroupType.Normal)
		{
			if (null != m_ResetBtn)
			{
				m_ResetBtn.gameObject.SetActive(false);
			}

			if (null != m_FastTeamBtn)
			{
				m_FastTeamBtn.SetActive(false);
			}
			
			if (null != m_CreatTeamBtn)
			{
				m_CreatTeamBtn.SetActive(false);
			}
			
			if (null != m_ChallengeNum)
			{
				m_ChallengeNum.text = string.Empty;
			}

			if (null != m_ChallengeObj)
			{
				m_ChallengeObj.SetActive(false);
			}	
		}
		else if (m_CurGroupType == Common.TDungeonGroupType.Elite)
		{	
			if (null != m_FastTeamBtn)
			{
				m_FastTeamBtn.SetActive(false);
			}
			
			if (null != m_CreatTeamBtn)
			{
				m_CreatTeamBtn.SetActive(false);
			}
			
			// Shows the remaining-attempt text and turns it LackRed once GetLeftNum reaches 0.
			if (null != m_ChallengeNum && m_DungeonDetail.StaticSheet != null && m_DungeonDetail.StaticSheet.sheetID != null)
			{
				m_ChallengeNum.text = string.Format("[b]{0}[/b]", TimeManager.GetInstance().GetLeftTimeStr((uint)m_DungeonDetail.StaticSheet.sheetID.ID, 3));
				if (TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3) <= 0)
				{
					m_ChallengeNum.color = PkgSetting.LackRed;
				}
				else
				{
					m_ChallengeNum.color = PkgSetting.MainText;
				}
			}

			// The flag is cleared right after playing, so the tween runs once per reset.
			if (mEffect != null && DungeonManager.GetInstance().mIsResetDunegon)
			{
				mEffect.OnShow();
				DungeonManager.GetInstance().mIsResetDunegon = false;
			}
			
			if (null != m_ChallengeObj)
			{
				m_ChallengeObj.SetActive(true);
			}

			if (null != m_ResetBtn)
			{
				m_ResetBtn.gameObject.SetActive(true);
			}

		}
	}
	
	/// <summary>
	/// Seek groups get a two-button confirmation whose OnAffirmed is OnRealEnterDirectly. Other
	/// groups are checked in order: energy first (short energy goes to OnEnergyItemCheck), then
	/// level (too low opens a PowerLow confirm leading to OnClickPlayTwen), and only then is the
	/// enter request sent.
	/// </summary>
	private void OnClickFightBtn()
	{

        if (m_CurGroupType != Common.TDungeonGroupType.Seek)
        {
            // This local shares the field's name and shadows it, so the field is not updated here.
            DungeonDetail m_DungeonDetail = DungeonManager.GetInstance().GetCurrentDungeonDetail();
            if (m_DungeonDetail == null || m_DungeonDetail.StaticSheet == null)
            {
                return;
            }

            UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
            if (null == pEntity)
            {
                return;
            }

            int needTL = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);

            if (pEntity.GetEnergy() < needTL)
            {
                WelfareManager.GetInstance().OnEnergyItemCheck();
                return;
            }

            if (pEntity.GetLevelValue() < m_DungeonDetail.StaticSheet.LevelValue)
            {
                AffrimManager.GetInstance().ShowAffrimWindow(StringManagerParser.instance().GetStaticStringVal("PowerLow"), OnClickPlayTwen, null, Common.TConsumeFunction.None);
                return;
            }

            MsgDungeon.SendEnterDungeonEx(m_DungeonDetail.StaticSheet.sheetID.ID, false);
        }
        else
        {
            List<string> bt = new List<string>();
            bt.Add("Button_SingleEnter");
            bt.Add("Button_WaitAgain");

            AffrimManager.GetInstance().OnAffirmed = OnRealEnterDirectly;
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("sure_to_enter_multi_directly");
            GameUIManager.instance.ShowWindow("affirm_panel", true, bt);
        }
	}
	
	/// <summary>
	/// Opens the guidance panel with argument "1" and rolls back both the region map and this
	/// panel.
	/// </summary>
	private void OnClickPlayTwen()
	{
		if (null != GameUIManager.instance)
		{
			List<string> list = new List<string>();
			list.Add("1");
			GameUIManager.instance.ShowWindow("guidance_note_panel", true, list);
			GameUIManager.instance.CloseWindowToRollback("region_map_panel");
			GameUIManager.instance.CloseWindowToRollback("battle_info_panel");
		}
	}
	
	private void OnShowGainPowerPanel()
	{
		MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
	}
	
	/// <summary>
	/// Sends the direct multi-entry request for m_TempPve's sheet; does nothing while m_TempPve is
	/// null.
	/// </summary>
	private void OnRealEnterDirectly()
	{
		if (null == m_TempPve)
		{
			return;
		}
			
		MsgDungeon.EnterMultiDirectory(m_TempPve.GetSheetId());
	}
	

	private void OnClickCloseBtn()
	{
		GameUIManager.instance.CloseWindowToRollback("battle_info_panel");

	}
	
	/// <summary>
	/// Checks run in order: tickets first (a RushTikNull message), then energy, then remaining
	/// Elite attempts. When attempts are exhausted it opens the reset purchase instead of sending.
	/// The request uses counts 1 and 1.
	/// </summary>
	private void OnClickWipeBtn()
	{
		if (DungeonManager.GetInstance().GetWipNum() <= 0)
		{
			MessageCodeMgr.GetInstance().ShowMessage("RushTikNull");
			return;
		}
		
		UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
		if (null == pEntity)
		{
			return;
		}
		
		int needTL = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);

		if (pEntity.GetEnergy() < needTL)
		{
			WelfareManager.GetInstance().OnEnergyItemCheck();
			return;
		}
		
		if (m_CurGroupType == Common.TDungeonGroupType.Elite && TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3) <= 0)
		{
			OnClickResetBtn();
			return;
		}

		MsgDungeon.SendDungeonRush(m_DungeonDetail.mSheetId, 1, 1);
	}
	
	/// <summary>
	/// Returns silently unless the RushMultOpen window is open. It then runs the same checks as the
	/// single wipe and sends second argument 2 with m_WipeTimes from the last refresh.
	/// </summary>
	private void OnClickWipeTenBtn()
	{
		if (!UIController.GetInstance().IsWindowOpened(Window.RushMultOpen))
		{
			return;
		}
		
		
		if (DungeonManager.GetInstance().GetWipNum() <= 0)
		{
			MessageCodeMgr.GetInstance().ShowMessage("RushTikNull");
			return;
		}

		UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
		if (null == pEntity)
		{
			return;
		}
		
		int needTL = DungeonManager.GetInstance().GetEnergy(m_DungeonDetail.StaticSheet);
		if (pEntity.GetEnergy() < needTL)
		{
			WelfareManager.GetInstance().OnEnergyItemCheck();
			return;
		}
		
		if (m_CurGroupType == Common.TDungeonGroupType.Elite && TimeManager.GetInstance().GetLeftNum(m_DungeonDetail.StaticSheet.sheetID.ID, 3) <= 0)
		{
			OnClickResetBtn();
			return;
		}

		MsgDungeon.SendDungeonRush(m_DungeonDetail.mSheetId, 2, m_WipeTimes);
	}
	
	/// <summary>
	/// Opens the purchase panel for a dungeon count reset; the wipe handlers also land here when
	/// Elite attempts run out.
	/// </summary>
	private void OnClickResetBtn()
	{
		GameUIManager.instance.ShowWindow("tili_buy_panel", true, TConsumeType.ResetDungeonNum);
	}
	
	/// <summary>
	/// Sends a reset-count request for the current dungeon; does nothing before InitUIInfo has set
	/// m_DungeonDetail.
	/// </summary>
	private void SureBuyTimes()
	{
		if (m_DungeonDetail == null)
		{
			return;
		}
		MsgDungeon.SendDungeonResetCount(m_DungeonDetail.mSheetId);
	}

	private void OnClickFastTeamBtn(GameObject button)
	{
	}
	
	private void OnClickCreatTeamBtn(GameObject button)
	{
		
	}

    /// <summary>
    /// Fills the fixed reward slots from the sheet's mRewardShowItemsSheetName, hides the unused
    /// ones, then sets the first-clear slot from the player role's rewards.
    /// </summary>
    private void RefreshRewardItem(uint sheetId, int exp)
    {
		if (m_ListViewItem == null)
		{
			return;
		}

		DungeonSheet sheet = SheetManager.GetInstance().GetDungeonSheet(sheetId);

		if (null == sheet)
		{
			return;
		}

        List<string> fixItems = sheet.mRewardShowItemsSheetName;

        int itemCnt = (m_ListViewItem == null) ? 0 : m_ListViewItem.Length;
        int fixItemsCnt = (fixItems == null) ? 0 : fixItems.Count;
		int index = 0;
        // Item i goes into slot index, and index advances only when the item sheet is found, so
        // failed lookups leave no gaps. Example: names [A, X, B] with X not found put A in slot 0
        // and B in slot 1, and slot 2 is hidden below.
        for (int i = 0; i < itemCnt; i++)
        {
			UIGameItemEx2 item = m_ListViewItem[index]; 

			if (item == null)
			{
				continue;
			}

			string itemName = null;
            //固定物品
            if (i < fixItemsCnt)
            {
                itemName = fixItems[i];
            }

            ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(itemName);
            if (itemSheet != null)
            {
                item.SetSheet(itemSheet);
                item.gameObject.SetActive(true);
				index ++;
            }
        }		

		// Hides every slot from the first unfilled one to the end.
		for (int i = index; i < m_ListViewItem.Length; i++)
		{
			if (m_ListViewItem[i] == null)
			{
				continue;
			}

			m_ListViewItem[i].gameObject.SetActive(false);
		}

		UserEntity pEntity = EntityManager.GetInstance().GetUserEntity();
		if (null == pEntity)
		{
			return;
		}
		// With no role rewards, the first-clear slot is emptied by SetSheet(null), which also
		// makes its tooltip click do nothing.
		List<DfnRewardItem> firstRewards = sheet.GetRewardsByRole(pEntity.mPlayerRole);

		if (null == firstRewards || firstRewards.Count == 0)
		{			
			if (null != m_FirstItem)
			{
				m_FirstItem.SetSheet(null);
			}

			return;
		}		

		if (firstRewards[0] != null)
		{
			// Only the text before the first ':' is used as the item sheet name. The reward Count
			// is passed along with the flag true.
			string[] strReward = firstRewards[0].Item.Split(':');
			if (null != strReward && strReward.Length >= 1)
			{
				ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(strReward[0]);
				if (null != m_FirstItem)
				{
					if (null != itemSheet)
					{
						m_FirstItem.SetSheet(itemSheet, firstRewards[0].Count, true);
					}
				}
			}

		}
    }
}
