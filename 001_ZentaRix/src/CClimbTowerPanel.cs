/*
 * Drives the climbing-tower window. A scrolling list of layers sits on the left. The right side
 * shows the chosen layer's number, recommended battle power, award preview and daily reset count,
 * along with reset, sweep, challenge, rank and close buttons. OnShow registers three event
 * handlers, asks the server for tower info and builds the list from the config CClimbTowerManager
 * already holds. When the reply arrives, the manager raises GEClimbTowerInfoChange and UpdateUI
 * copies the reached wave and rebuilds the list. The selected row then raises
 * GESelectClimbTowerChange with its layer, which FlushRightUI turns into the right-hand display;
 * OnClose unregisters the handlers.
 */
using ZentaRix;
using System;
using System.Collections.Generic;
using LorvoNor;
using UnityEngine;
using BellaZo;
using T3GameClient;
using static xyjClient;

public partial class CClimbTowerPanel :GameUIPanelBase
{
	private UILabel m_CurWaveLabel ,m_CurTimeLabel;
	/// <summary>
	/// Three right-hand preview slots, filled from the child objects "it0" to "it2" in Awake; a
	/// missing child leaves its slot null.
	/// </summary>
	private UIGameItemEx2[] m_ClimbTowerAwardItems = new UIGameItemEx2[3];
	private UIListView m_ClibTowerLayerList;
    /// <summary>
    /// True while the three event handlers are registered, so registration and removal each happen
    /// once per change of state.
    /// </summary>
    bool mEveListen = false;
    UILabel m_RecommendBattleLabel;
	private int m_CurSelLayer;
    /// <summary>
    /// Copy of the manager's reached wave, taken in UpdateUI; layers above it count as not yet
    /// cleared.
    /// </summary>
    int m_CurArriveWave;
    UIButton m_ChallengeBtn;
    /// <summary>
    /// The show parameter, kept so GetRollbackdata can return it.
    /// </summary>
    PBTower m_PBTower;

    void Awake()
    {
        // Every control except the close button lives under this child, so if the child is missing
        // none of them is wired.
        GameObject anchor = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (anchor != null)
        {
            m_ClibTowerLayerList = ObjectCommon.GetChildUIListView(anchor, "list/ListView");

            //重置
            UIButton resetBtn = ObjectCommon.GetChildUIButton(anchor, "Btn0");
            if (resetBtn != null)
            {
                EventDelegate.Set(resetBtn.onClick, OnClickResetBtn);
            }

            //扫荡
            UIButton wipeBtn = ObjectCommon.GetChildUIButton(anchor, "Btn1");
            if (wipeBtn != null)
            {
                EventDelegate.Set(wipeBtn.onClick, OnClickWipeBtn);
            }

            //开始挑战
            m_ChallengeBtn = ObjectCommon.GetChildUIButton(anchor, "Btn2");
            if (m_ChallengeBtn != null)
            {
                EventDelegate.Set(m_ChallengeBtn.onClick, BeginChallenge);
            }

            //排名
            UIButton rankBtn = ObjectCommon.GetChildUIButton(anchor, "Btn3");
            if (rankBtn != null)
            {
                EventDelegate.Set(rankBtn.onClick, OnClickRankBtn);
            }
            for (int i = 0; i < m_ClimbTowerAwardItems.Length;i++)
            {
                GameObject itemObj = ObjectCommon.GetChild(anchor, "it" + i);
                if(itemObj == null)
                {
                    continue;
                }
                // A new component is added here rather than looking up an existing one.
                m_ClimbTowerAwardItems[i] = itemObj.AddComponent<UIGameItemEx2>();
            }
            
            m_CurTimeLabel = ObjectCommon.GetChildUILabel(anchor, "time");
            if(m_CurTimeLabel!=null)
            {
                // Labels start empty and stay so until FlushRightUI or UpdateResetTimeUI fills
                // them.
                m_CurTimeLabel.text = string.Empty;
            }
            m_CurWaveLabel = ObjectCommon.GetChildUILabel(anchor, "cur_layer");
            if(m_CurWaveLabel != null)
            {
                m_CurWaveLabel.text = string.Empty;
            }

            // 推荐战斗力
            m_RecommendBattleLabel = ObjectCommon.GetChildUILabel(anchor, "recommend_battle");
            if (m_RecommendBattleLabel != null)
            {
                m_RecommendBattleLabel.text = string.Empty;
            }
        }

        GameObject toprightAnchor = ObjectCommon.GetChild(gameObject, "ToprightAnchor");
        if (toprightAnchor != null)
        {
            //关闭
            UIButton CloseBtn = ObjectCommon.GetChildUIButton(toprightAnchor, "Btn0");
            if (CloseBtn != null)
            {
                EventDelegate.Set(CloseBtn.onClick, OnClickCloseBtn);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // A null parameter keeps the tower from the earlier show.
        if(showParam!=null)
            m_PBTower = showParam as PBTower;
        // Handlers are registered before the request goes out, so the GEClimbTowerInfoChange
        // raised for its reply reaches UpdateUI.
        SetEventListen(true);
        MsgActivity.SendClimpTowerInfoRequest();
        // Builds the list at once from the cached config; until the reply updates it,
        // m_CurArriveWave holds 0 or the value from an earlier show.
        InitUI();
    }

    void SetEventListen(bool bListen)
    {
        // A call with the state already in effect returns at once, so repeated OnShow or OnClose
        // calls do not register or remove twice.
        if(bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEClimbTowerResetTimeChange, OnResetTimeChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEClimbTowerInfoChange, OnClimbTowerInfoChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GESelectClimbTowerChange, OnSelectClimbTowerChange);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEClimbTowerResetTimeChange, OnResetTimeChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEClimbTowerInfoChange, OnClimbTowerInfoChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GESelectClimbTowerChange, OnSelectClimbTowerChange);
        }
        mEveListen = bListen;
    }
	
	public override void OnClose()
	{
		SetEventListen(false);
	}
	
	public override void GetRollbackdata(ref object data)
	{
		// Returns the tower that was passed to OnShow as this window's rollback data.
		data = m_PBTower;
	}

    public override void OnRemove()
    {
        m_CurWaveLabel = null;
        m_CurTimeLabel = null;
        if(m_ClibTowerLayerList != null)
        {
            m_ClibTowerLayerList.Clear();
        }
        if(m_ClimbTowerAwardItems != null)
        {
            for(int i = 0; i < m_ClimbTowerAwardItems.Length; i++)
            {
                if( m_ClimbTowerAwardItems[i] == null)
                {
                    continue;
                }
                m_ClimbTowerAwardItems[i].Clear();
            }
        }
        // FlushRightUI reads this array's Length, so it must not run after OnRemove.
        m_ClimbTowerAwardItems = null;
    }

    void InitUI()
    {
        
        // Uses the tower list of the manager's current difficulty; with no config loaded, nothing
        // is built.
        List<PBTower> towerList = CClimbTowerManager.Instance.GetTowerList(CClimbTowerManager.Instance.m_CurDiffcult);
        if(towerList == null || m_ClibTowerLayerList == null)
        {
            return;
        }
		m_ClibTowerLayerList.Clear();
		// Adds one row per config entry, null entries included; each row fills itself in
		// OnInitItem.
		m_ClibTowerLayerList.AddItem<ClimbTowerLayerItem>(towerList.Count, false);
        bool jumpResult = false;
        for (int i = 0; i < towerList.Count; i++)
        {
            if (towerList[i] == null)
            {
                continue;
            }
            // Selects the next layer to climb. With m_CurArriveWave at 4, the row whose layer is 5
            // is scrolled to and selected. If no row matches, the first row is selected instead.
            if (towerList[i].layer == m_CurArriveWave + 1)
            {
                m_ClibTowerLayerList.MoveTo(i);
                m_ClibTowerLayerList.SetSelectByIndex(i);
                jumpResult = true;
                break;
            }
        }
        if (false == jumpResult)
        {
            m_ClibTowerLayerList.MoveTo(0);
            m_ClibTowerLayerList.SetSelectByIndex(0);
        }
    }

    void UpdateUI()
    {
        // Skips the refresh when the server sent no entry for the current difficulty.
        PBSingleClimbTowerInfo singleClimbInfo = CClimbTowerManager.Instance.GetClimbTowerInfoFromSer(CClimbTowerManager.Instance.m_CurDiffcult);
        if(singleClimbInfo == null)
        {
            return;
        }
        // Must be copied before InitUI, which uses it to pick the selected row.
        m_CurArriveWave = CClimbTowerManager.Instance.m_CurTowerWave;
        InitUI();
    }

    void UpdateResetTimeUI()
    {
        if (m_CurTimeLabel == null)
        {
            return;
        }
        uint leftResetTime = 0;
        UserEntity user = EntityManager.GetInstance().GetUserEntity() as UserEntity;
        if (user != null)
        {
            int vipLvl = user.GetVipLevelValue();
            VipLimitTableSheet vipLimitTableSheet = SheetManager.GetInstance().GetSheetByName(Setting.VipLimitSheet) as VipLimitTableSheet;
            if (vipLimitTableSheet != null && vipLimitTableSheet.Table != null && vipLvl < vipLimitTableSheet.Table.Length)
            {
                // The VIP row gives the daily reset allowance. With no user, or a VIP level past
                // the end of the table, the value stays 0.
                leftResetTime = vipLimitTableSheet.Table[vipLvl].ClimbTowerResetTimes;
            }
        }
        // The used count is the allowance minus the server's remaining count: an allowance of 3
        // with 1 left shows 2.
        int usedResetTime = (int)leftResetTime - CClimbTowerManager.Instance.m_ClimbTowerLeftResetTime;
        m_CurTimeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("TodayTime"), usedResetTime);
    }

    void OnResetTimeChanged(ClientEvent eve)
    {
        UpdateResetTimeUI();
    }
    void OnClimbTowerInfoChanged(ClientEvent eve)
    {
        UpdateUI();
    }
    void OnSelectClimbTowerChange(ClientEvent eve)
    {
         if(eve == null)
        {
            return;
        }
		int curLayer = 0;
		bool isOpen = false;
		
		// Parameter 0 is the layer and parameter 1 the open flag, matching the order in which
		// ClimbTowerLayerItem.OnClickLayerBtn adds them.
		eve.GetParameterInt32(ref curLayer, 0);
		eve.GetParameterBool(ref isOpen, 1);
        FlushRightUI(curLayer);
    }
	
	void FlushRightUI(int curLayer)
	{
		m_CurSelLayer = curLayer;
        if (m_ChallengeBtn != null)
        {
            // Only layers above the reached wave can be challenged. With m_CurArriveWave at 4,
            // layer 5 enables the button and layer 4 or below disables it.
            if (curLayer > m_CurArriveWave)
            {
                m_ChallengeBtn.isEnabled = true;
            }
            else
            {
                m_ChallengeBtn.isEnabled = false;
            }
        }
        
        if (m_CurWaveLabel != null)
        {
            m_CurWaveLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CurLayer"), curLayer);
        }
        if (m_RecommendBattleLabel != null)
        {
            // Shows 0 when the layer has no award_preview entry.
            int battle = CClimbTowerManager.Instance.GetRecommendBattle(CClimbTowerManager.Instance.m_CurDiffcult, curLayer);
            m_RecommendBattleLabel.text = battle.ToString();
        }
        List<PBTowerAwardItem> previewAwardList = CClimbTowerManager.Instance.GetPreviewAward(CClimbTowerManager.Instance.m_CurDiffcult, curLayer);

        // With no preview entry for this layer the method stops here, so the slots keep their
        // previous contents and the reset-count label is not refreshed.
        if ( previewAwardList == null )
        {
            return;
        }
        int count = 0;
        for (; count < previewAwardList.Count; count++)
        {
            // Preview entries beyond the three slots are skipped, but count still advances to the
            // list's length.
            if (count >= m_ClimbTowerAwardItems.Length ||
                m_ClimbTowerAwardItems[count] == null ||
                previewAwardList[count] == null )
            {
                continue;
            }
            ItemSheet item=SheetManager.GetInstance().GetItemSheet(previewAwardList[count].item_name);
            m_ClimbTowerAwardItems[count].SetSheet(item);
            m_ClimbTowerAwardItems[count].gameObject.SetActive(true);
            
        }
        // Hides the slots the preview did not reach. Two entries show slots 0 and 1 and hide slot
        // 2; three or more entries hide none.
        for (;count < m_ClimbTowerAwardItems.Length; count++)
        {
            if (m_ClimbTowerAwardItems[count] == null)
            {
                continue;
            }
            m_ClimbTowerAwardItems[count].gameObject.SetActive(false);
        }
        UpdateResetTimeUI();
	}

	void OnClickCloseBtn()
	{
		// Closes this panel by its registered name through the UI manager's rollback path.
		GameUIManager.instance.CloseWindowToRollback("pata_panel");
	}

	void OnClickWipeBtn()
	{
        GameUIManager.instance.ShowWindow("patasweep_panel", true);
	    //扫荡
	}

	//重置时间
	void OnClickResetBtn()
	{
        // Asks the server to reset the current difficulty; OnResetTimeChanged redraws the count
        // when GEClimbTowerResetTimeChange is raised.
        MsgActivity.SendClimpTowerResetTime(CClimbTowerManager.Instance.m_CurDiffcult);
    }
    //开始挑战
    void BeginChallenge()
    {
        // While ShilianRushManager reports GOING, a confirmation window is shown with
        // HandleChallenge as its confirm callback; otherwise HandleChallenge runs at once.
        if(ShilianRushManager.Instance.GetShilianRushStatus() == ShilianRushManager.EShilianRushStatus.GOING )
        {
            AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("climb_challenge_tip_1"), HandleChallenge, null);
        }
        else
        {
            HandleChallenge();
        }
        
    }

    void HandleChallenge()
    {
        // Entry is refused with a message while a dungeon is already playing.
        if (T3GameClient.DungeonManager.Instance.DungeonPlaying())
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("NOT_ENTRY_CLIMBTOWER");
            return;
        }
        // Requests layer m_CurTowerLayer + 1 with the flag false, whereas TowerDungeonEndResponse
        // sends true after a cleared dungeon.
        MsgActivity.SendEnterClimbTower(CClimbTowerManager.Instance.m_CurDiffcult, CClimbTowerManager.Instance.m_CurTowerLayer + 1, false);
    }
    //排名
    void OnClickRankBtn()
    {
        List<string> paras = new List<string>();
        // The rank window receives its tab and rank type as enum names, tab first.
        paras.Add(TRankTabType.RankTabType_Amusing.ToString());
        paras.Add(ERankType.ERank_PlayerClimbTower.ToString());
        GameUIManager.instance.ShowWindow("rank_panel", true,paras);
    }

}
