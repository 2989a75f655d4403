/*
 * Runs a tabbed payment-reward window. Awake finds seven content objects under Anchor/Window,
 * hides each one, attaches a panel component to each and subscribes to client events that OnRemove
 * later unsubscribes. Each show rebuilds the tab list in ShowTabInfo from the current event list,
 * the user's state and shop checks. SelectActivity then appends a VIP tab and presses one tab. The
 * refresh handlers OnPayAwardRefurbish and OnPayAwardTypeRefurbish hide every content object,
 * record the matching tab's slot in mLastTabIndex and activate one panel, while mVipAutoSelected
 * and mShowArgs carry selection state between rebuilds.
 */
using Common;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

class CUIPayAwardPanel2 : GameUIPanelBase
{
    /// <summary>
    /// Holds the slot position, not the activity type, of the tab last matched by a refresh
    /// handler. DefaultTabSelected presses that slot after every rebuild, so if the rebuilt list
    /// orders its tabs differently, a different tab is selected. It starts at 0, the top slot.
    /// </summary>
    private int mLastTabIndex = 0;
    /// <summary>
    /// Reset to false in each OnShow and set once SelectActivity has pressed the VIP tab because
    /// VIP quests are claimable, so that jump happens at most once per show.
    /// </summary>
    private bool mVipAutoSelected = false;
    private UIButton mQuitButton;
    private ExUIListViewTest mCloneTabList;
    /// <summary>
    /// Holds the parameter given to OnShow. SelectActivity reads it only as a List&lt;string&gt;
    /// and checks its first entry for "SelectVipTab". It is set to null after a VIP selection so
    /// that later rebuilds do not apply it again.
    /// </summary>
    private object mShowArgs;

    /// <summary>
    /// Content objects under Anchor/Window, one per page. Each starts hidden, HideAwardObj turns
    /// them all off, and the refresh handlers turn one back on.
    /// </summary>
    private GameObject mChargeFirstObj;
    private GameObject mChargePerDayObj;
    private GameObject mChargeSumObj;
    private GameObject mOthersObj;
    private GameObject mVipObj;
    private GameObject mTreasureBowlObj;
    private GameObject mExchangeObj;

    private ChargeFirstPanel mChargeFirstPanel;
    private ChargePerDayPanel mChargePerDayPanel;
    private ChargeSumPanel mChargeSumPanel;
    private OthersActivityPanel mOthersActivityPanel;
    private VipRewardPanel mVipRewardPanel;
    private CExchangePanel mCExchangePanel;

    #region

    /// <summary>
    /// Balance display on the trAnchor child. FlushMoney refreshes it on show and on the
    /// user-created and money-changed events.
    /// </summary>
    private CUserBalancePanel m_UserBalancePanel;

    #endregion

    #region MonsterUnityFunction
    private void Awake()
    {
        // Sends a mall info request with request number 8. OnRefurbishTabInfo acts only when a
        // shop-info-changed event carries that same number.
        LorvoNor.MsgTrade.SendMallInfoRequest(8);
        GameObject goPayAward = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        // If the window node is missing, setup stops here, before any content object is found and
        // before any handler below is registered. The panel then reacts to none of these client
        // events.
        if (goPayAward == null) return;

        mQuitButton = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (mQuitButton != null)
        {
            EventDelegate.Add(mQuitButton.onClick, OnButtonQuitClicked);
        }
        
        // Every tab-building and selection step below depends on this list being found; most of
        // them return early when it is null.
        mCloneTabList = ObjectCommon.GetChildExUIListViewTest(gameObject, "rAnchor/sv/ExUIGrid/ExUIDragPanelContents/mission");

        

        // Each content object is deactivated before its panel component is added, so nothing shows
        // until a refresh handler activates it.
        mChargeFirstObj = ObjectCommon.GetChild(goPayAward, "shouchong", false);
        if (mChargeFirstObj != null)
        {
            mChargeFirstObj.SetActive(false);
            mChargeFirstPanel = mChargeFirstObj.AddComponent<ChargeFirstPanel>();
        }

        mChargePerDayObj = ObjectCommon.GetChild(goPayAward, "meiri", false);
        if (mChargePerDayObj != null)
        {
            mChargePerDayObj.SetActive(false);
            mChargePerDayPanel = mChargePerDayObj.AddComponent<ChargePerDayPanel>();
        }

        mChargeSumObj = ObjectCommon.GetChild(goPayAward, "leiji", false);
        if (mChargeSumObj != null)
        {
            mChargeSumObj.SetActive(false);
            mChargeSumPanel = mChargeSumObj.AddComponent<ChargeSumPanel>();
        }

        mOthersObj = ObjectCommon.GetChild(goPayAward, "youhui", false);
        if (mOthersObj != null)
        {
            mOthersObj.SetActive(false);
            mOthersActivityPanel = mOthersObj.AddComponent<OthersActivityPanel>();
        }

        mVipObj = ObjectCommon.GetChild(goPayAward, "vip", false);
        if (mVipObj != null)
        {
            mVipObj.SetActive(false);
            mVipRewardPanel = mVipObj.AddComponent<VipRewardPanel>();
        }

        mTreasureBowlObj = ObjectCommon.GetChild(goPayAward, "jvbaopen", false);
        if (mTreasureBowlObj != null)
        {
            mTreasureBowlObj.SetActive(false);
            // The treasure bowl component is not stored in a field, so both refresh handlers only
            // activate its object and pass it no data.
            mTreasureBowlObj.AddComponent<TreasureBowlPanel>();
        }

        mExchangeObj = ObjectCommon.GetChild(goPayAward, "exchange", false);
        if (mExchangeObj != null)
        {
            mExchangeObj.SetActive(false);
            mCExchangePanel = mExchangeObj.AddComponent<CExchangePanel>();
        }

        GameObject tpObj = ObjectCommon.GetChild(gameObject, "trAnchor", false);
        if (tpObj != null)
        {
            m_UserBalancePanel = tpObj.GetComponent<CUserBalancePanel>();
            // Reuses a balance component already on the object and adds one only when none exists.
            if(m_UserBalancePanel == null)m_UserBalancePanel = tpObj.AddComponent<CUserBalancePanel>();
        }

        // Each of these seven registrations is removed in OnRemove with the same event id and
        // handler. A registration added here needs a matching removal there.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPayAwardRefurbish, OnPayAwardRefurbish);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPayAwardTypeRefurbish, OnPayAwardTypeRefurbish);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEShopInfoChanged, OnRefurbishTabInfo);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEVipLevelChanged, OnVipLevelChanged);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEVIPQuestChange, OnVipCanAwardChange);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);   
    }

    /// <summary>
    /// The args and the VIP flag are set before ShowTabInfo because SelectActivity, called at its
    /// end, reads both. The flush and change handles registered here are removed in OnClose, so
    /// they rebuild the tabs only while the panel is shown. The Awake subscriptions stay active
    /// until OnRemove.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        mShowArgs = showParam;
        mVipAutoSelected = false;
        ShowTabInfo();
        Singleton<ClientEventExManager>.GetInstance().RegisterEventsFlushHandle(ShowTabInfo);
        Singleton<ClientEventExManager>.GetInstance().RegisterEventChangeHandle(OnEventChanged);
        Singleton<TreasureBowlManager>.GetInstance().SendTreasureBowlInfoRequest();
        Singleton<ChargeManager>.GetInstance().mIsAlreadyOpen = true;
        FlushMoney();
    }

    /// <summary>
    /// vip等级变更
    /// </summary>
    private void OnVipLevelChanged(ClientEvent eve)
    {
        ShowTabInfo();
    }

    /// <summary>
    /// Sets the badge count on each VIP tab to the number of claimable VIP quests. It does nothing
    /// when the list is missing or empty, and the count is fetched again for each matching tab.
    /// </summary>
    private void OnVipCanAwardChange(ClientEvent eve)
    {
        if (mCloneTabList == null)
        {
            return;
        }
        if (mCloneTabList.GetCount() <1)
        {
            return;
        }
        for (byte i = 0; i < mCloneTabList.GetCount(); i++)
        {
            ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
            if (activityTabItem != null && activityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientVip)
            {
                uint count = Singleton<QuestMgrEx>.GetInstance().GetCanAwardVIPQuestNB();
                activityTabItem.ShowAwardCount(count);
            }
        }
    }

    private void RefreshMoneyInfo(ClientEvent eve)
    {
        FlushMoney();
    }

    private void FlushMoney()
    {
        if (m_UserBalancePanel != null)
            m_UserBalancePanel.RefreshBalanceInfo();
    }

    /// <summary>
    /// Undoes the two handle registrations from OnShow and clears the avatar manager's NPCs. The
    /// ClientEventManager subscriptions from Awake stay in place until OnRemove.
    /// </summary>
    public override void OnClose()
    {
        Singleton<ClientEventExManager>.GetInstance().UnRegisterEventsFlushHandle(ShowTabInfo);
        Singleton<ClientEventExManager>.GetInstance().UnRegisterEventChangeHandle(OnEventChanged);
        Singleton<AvatarManager>.GetInstance().ClearNpc();
    }

    /// <summary>
    /// Empties the tab list before releasing its reference, drops the object references and removes
    /// every handler that Awake registered.
    /// </summary>
    public override void OnRemove()
    {
        m_UserBalancePanel = null;
        mQuitButton = null;
        if (mCloneTabList != null)
        {
            mCloneTabList.Clear();
            mCloneTabList = null;
        }

        mChargeFirstObj = null;
        mChargePerDayObj = null;
        mChargeSumObj = null;
        mOthersObj = null;
        mVipObj = null;
        mTreasureBowlObj = null;
        mExchangeObj = null;
        
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPayAwardRefurbish, OnPayAwardRefurbish);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPayAwardTypeRefurbish, OnPayAwardTypeRefurbish);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEShopInfoChanged, OnRefurbishTabInfo);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEVipLevelChanged, OnVipLevelChanged);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEVIPQuestChange, OnVipCanAwardChange);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
    }
    #endregion 

    #region ExtraUIBind
    private void OnButtonQuitClicked()
    {
        // Closes the top_up_panel window by rolling back, and does nothing when that window is not
        // visible.
        if (GameUIManager.instance.IsPanelVisible("top_up_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("top_up_panel");
        }
    }
    #endregion

    #region Events
    /// <summary>
    /// Rebuilds the whole tab list on any event change. The changed event and the operation code
    /// are ignored.
    /// </summary>
    private void OnEventChanged(IEventBase changedEvent, int opearCode)
    {
        ShowTabInfo();
    } 

    /// <summary>
    /// Handles the reply to the mall request sent in Awake. When integer parameter 0 equals 8, it
    /// may add one shop tab to the existing list without rebuilding it; any other number is
    /// ignored.
    /// </summary>
    private void OnRefurbishTabInfo(ClientEvent eve)
    {
        int requestNumber = 0;
        eve.GetParameterInt32(ref requestNumber, 0);
        if (requestNumber == 8)
        {
            if (mCloneTabList == null)
            {
                return;
            }

            bool haveShopTab = false;
            List<IEventBase> newWeakActivity = Singleton<ClientEventExManager>.GetInstance().GetEvents();

            if (newWeakActivity != null)
            {
                //查询是否有优惠商城活动
                for (byte i = 0; i < mCloneTabList.GetCount(); i++)
                {
                    ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
                    if (activityTabItem != null)
                    {
                        if (activityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientFavorableAct || activityTabItem.mTActivityTypeEx == TActivityTypeEx.enActNiuerRun || activityTabItem.mTActivityTypeEx == TActivityTypeEx.enActMystShop)
                        {
                            // If the list already holds a favorable, Niuer run or mystery shop
                            // tab, the handler exits without adding another tab and without
                            // calling SelectActivity.
                            return;
                        }
                    }
                }
                // Adds a tab for the first mystery-shop or Niuer-run event only. The break stops
                // the loop once one tab has been added.
                for (int i = 0; i < newWeakActivity.Count; i++)
                {
                    if (newWeakActivity[i] == null)continue;                    
                    if (newWeakActivity[i].GetActivityType() == TActivityTypeEx.enActMystShop
                        || newWeakActivity[i].GetActivityType() == TActivityTypeEx.enActNiuerRun)
                    {
                        ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
                        if (activityTabItem != null)
                        {
                            activityTabItem.Fill(newWeakActivity[i]);
                            activityTabItem.uiTab.pressed = false;
                            haveShopTab = true;
                            break;
                        }
                    }
                }
            }

            // With no such event, or a null event list, it falls back to the time-limited shop
            // check and adds a client-side favorable tab when the check passes.
            if (!haveShopTab)
            {
                bool haveTimeShop = Singleton<SuperTradeManager>.GetInstance().CheckTimeLimitedShop(xyjClient.Setting.TimeShopTab);
                if (haveTimeShop)
                {
                    ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
                    if (activityTabItem != null)
                        activityTabItem.Fill(TActivityTypeEx.enClientFavorableAct);
                }
            }

            // Selects again after the list has changed, which also appends a VIP tab if none
            // exists.
            SelectActivity();
        }
    }
    #endregion
    #region Methods
    private void ShowTabInfo()
    {
        // Skips the rebuild while the panel object is inactive. The VIP level handler stays
        // subscribed after OnClose, so this guard stops rebuilds of a hidden panel.
        if (mCloneTabList == null || !gameObject.activeSelf)
        {
            return;
        }

        // The list is rebuilt from scratch in this order: the default first-charge tab, the
        // filtered events in event-list order, at most one shop tab, the exchange tab, and last
        // the VIP tab that SelectActivity adds.
        mCloneTabList.Clear();

        List<IEventBase> newWeakActivity = Singleton<ClientEventExManager>.GetInstance().GetEvents();

        //首充奖励特殊处理，未充值时在最上面显示一条默认的
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        // When there is no user entity, no default first-charge tab is added.
        if (user != null && user.GetVipExpValue() == 0)
        {
            ActivityTabItem firstActivityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
            if (firstActivityTabItem != null)
                firstActivityTabItem.Fill(TActivityTypeEx.enClientFirstCharge);
        }

        if (newWeakActivity != null)
        {
            for (int i = 0; i < newWeakActivity.Count; i++)
            {
                if (newWeakActivity[i] == null)continue;
                // Keeps only the ten listed charge, consume, web and treasure bowl types. For
                // example, a mystery shop event is skipped here and is considered only in the shop
                // step below.
                if (newWeakActivity[i].GetActivityType() != TActivityTypeEx.enChargeEach 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enChargeFirst 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enChargePerDay 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enChargeSum 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enConsumeEach 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enConsumeFirst 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enConsumePerDay 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enConsumeSum 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enWebEvent 
                    && newWeakActivity[i].GetActivityType() != TActivityTypeEx.enTreasureBowl)
                {
                    continue;
                }

                ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
                if (activityTabItem != null)
                {
                    activityTabItem.Fill(newWeakActivity[i]);
                    activityTabItem.uiTab.pressed = false;
                }
            }
        }

        // At most one shop tab ends up in the list: a shop tab already there, otherwise the first
        // mystery-shop or Niuer-run event, otherwise the time-limited shop when its check passes.
        bool haveShopTab = false;
        for (byte i = 0; i < mCloneTabList.GetCount(); i++)
        {
            ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
            if (activityTabItem != null)
            {
                if (activityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientFavorableAct || activityTabItem.mTActivityTypeEx == TActivityTypeEx.enActNiuerRun || activityTabItem.mTActivityTypeEx == TActivityTypeEx.enActMystShop)
                {
                    haveShopTab = true;
                    break;
                }
            }
        }

        bool addedShopTab = false;
        if (newWeakActivity != null && !haveShopTab)
        {
            //查询是否有优惠商城活动
            for (int i = 0; i < newWeakActivity.Count; i++)
            {
                if (newWeakActivity[i] == null)continue;
                if (newWeakActivity[i].GetActivityType() == TActivityTypeEx.enActMystShop
                    || newWeakActivity[i].GetActivityType() == TActivityTypeEx.enActNiuerRun)
                {
                    ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
                    if (activityTabItem != null)
                    {
                        activityTabItem.Fill(newWeakActivity[i]);
                        activityTabItem.uiTab.pressed = false;
                        addedShopTab = true;
                        break;
                    }
                }
            }
        }

        if (!addedShopTab && !haveShopTab)
        {
            // addedShopTab also holds the result of the time-limited shop check.
            addedShopTab = Singleton<SuperTradeManager>.GetInstance().CheckTimeLimitedShop(xyjClient.Setting.TimeShopTab);
            if (addedShopTab)
            {
                ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
                if (activityTabItem != null)
                    activityTabItem.Fill(TActivityTypeEx.enClientFavorableAct);
            }
        }
        CExchangeEvent exchangeEvent = Singleton<CClientEventFactory>.GetInstance().m_ExchangeShop;
        // The exchange tab needs a positive shop id and non-empty content. It is filled with the
        // enWisdomQuest type, which ShowActivity maps to the exchange object.
        if (exchangeEvent.mShopID > 0 && exchangeEvent.mContent != null && exchangeEvent.mContent.Count > 0)
        {
            ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
            if (activityTabItem != null)
                activityTabItem.Fill(TActivityTypeEx.enWisdomQuest);
        }
        SelectActivity();
    }

    /// <summary>
    /// Makes sure a VIP tab exists, then presses one tab in this order of precedence. First, the
    /// VIP tab once per show, when no args were given and VIP quests are claimable. Next, the VIP
    /// tab when the first arg is "SelectVipTab". Otherwise, the slot held in mLastTabIndex.
    /// </summary>
    private void SelectActivity()
    {
        if (mCloneTabList == null)return;
        // Stays true only when no VIP tab is found, in which case one is appended at the end of
        // the list.
        bool haveVipTab = true;
        for (byte i = 0; i < mCloneTabList.GetCount(); i++)
        {
            ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
            if (activityTabItem != null && activityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientVip)
            {
                haveVipTab = false;
                break;
            }
        }
        if (haveVipTab)
        {
            ActivityTabItem activityTabItem = mCloneTabList.AddElmToList<ActivityTabItem>();
            if (activityTabItem != null)
            {
                activityTabItem.Fill(TActivityTypeEx.enClientVip);
            }
        }
	    ActivityTabItem selectActivityTabItem = null;
		List<string> showClientEventPanelArgs = mShowArgs as List<string>;
        // Example: opened with null args and 2 claimable VIP quests, the first rebuild presses the
        // VIP tab and sets the flag. A later rebuild in the same show skips this block and uses
        // mLastTabIndex.
        if (!mVipAutoSelected && (showClientEventPanelArgs == null || showClientEventPanelArgs.Count <= 0))
         {
             uint canAwardVipQuestCount = Singleton<QuestMgrEx>.GetInstance().GetCanAwardVIPQuestNB();
             if (canAwardVipQuestCount > 0)
             {
                 for (int i = 0; i < mCloneTabList.GetCount(); i++)
                 {
                     selectActivityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
                     if (selectActivityTabItem != null && selectActivityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientVip)
                     {
                         selectActivityTabItem.uiTab.pressed = true;
                         if (selectActivityTabItem.uiTab.mRelateObj != null)
                         {
                             selectActivityTabItem.uiTab.mRelateObj.SetActive(true);
                         }
                     }
                 }
                 // This choice is made only once per show, so a later rebuild (flush,
                 // event change, VIP level change) falls back to the remembered tab rather than
                 // jumping to VIP each time.
                 mVipAutoSelected = true;
                 mShowArgs = null;
                 return;
             }
         }
		// Example: opened with a list whose first entry is "SelectVipTab", the VIP tab is pressed.
		// Because the args are then cleared, the next rebuild falls through to the remembered
		// slot.
		if (showClientEventPanelArgs != null && showClientEventPanelArgs.Count > 0  && showClientEventPanelArgs[0] == "SelectVipTab")
		{
			for (int i = 0; i < mCloneTabList.GetCount(); i++)
			{
				selectActivityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
				if (selectActivityTabItem != null && selectActivityTabItem.mTActivityTypeEx == TActivityTypeEx.enClientVip)
				{
					selectActivityTabItem.uiTab.pressed = true;
					if (selectActivityTabItem.uiTab.mRelateObj != null)
					{
						selectActivityTabItem.uiTab.mRelateObj.SetActive(true);
					}
				}
			}
			mShowArgs = null;
		}
		else
		{
			// Any other args, including a non-empty list with a different first entry, are left in
			// place, and the remembered slot is pressed.
			DefaultTabSelected(mLastTabIndex);
		}
    }

    /// <summary>
    /// Presses the tab at lastTabIndex, or the first tab when that slot yields no ActivityTabItem,
    /// and activates that tab's related object.
    /// </summary>
    private void DefaultTabSelected(int lastTabIndex)
    {
        if (mCloneTabList == null)return;
        ActivityTabItem firstTabItem = mCloneTabList.GetElmBySlot(lastTabIndex) as ActivityTabItem;
        if (firstTabItem == null)
        {
            firstTabItem = mCloneTabList.GetElmBySlot(0) as ActivityTabItem;
        }

        firstTabItem.uiTab.pressed = true;
        if (firstTabItem.uiTab.mRelateObj != null)
        {
            firstTabItem.uiTab.mRelateObj.SetActive(true);
        }
    }


    /// <summary>
    /// Shows the content for an activity event passed as parameter 0, and ignores a null event or a
    /// null parameter.
    /// </summary>
    void OnPayAwardRefurbish(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        IEventBase payAwwardEvent = eve.GetParameter<IEventBase>(0);
        if (payAwwardEvent == null)
        {
            return;
        }

        HideAwardObj();


        // Records the slot of the first tab with the same activity type so that the next rebuild
        // selects it again. If no tab matches, mLastTabIndex keeps its previous value.
        for (int i = 0; i < mCloneTabList.GetCount(); i++)
        {
            ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
            if (activityTabItem != null && activityTabItem.mTActivityTypeEx == payAwwardEvent.GetActivityType())
            {
                mLastTabIndex = i;
                break;
            }
        }

        // Per-day and sum events get their own panels, and treasure bowl only activates its
        // object. Every other type, including first charge and the each and consume types, goes to
        // the others panel.
        switch (payAwwardEvent.GetActivityType())
        {
            case TActivityTypeEx.enChargePerDay:
                if (mChargePerDayObj != null)
                {
                    mChargePerDayObj.SetActive(true);
                }
                if (mChargePerDayPanel != null)
                {
                    mChargePerDayPanel.ShowInfo(payAwwardEvent);
                }
                break;
            case TActivityTypeEx.enChargeSum:
                if (mChargeSumObj != null)
                {
                    mChargeSumObj.SetActive(true);
                }
                if (mChargeSumPanel != null)
                {
                    mChargeSumPanel.ShowActivityItem(payAwwardEvent);
                }
                break;
            case TActivityTypeEx.enTreasureBowl:
                if (mTreasureBowlObj != null)
                {
                    mTreasureBowlObj.SetActive(true);
                }
                break;
            default:
                if (mOthersObj != null)
                {
                    mOthersObj.SetActive(true);
                }
                if (mOthersActivityPanel != null)
                {
                    mOthersActivityPanel.ShowActivityItem(payAwwardEvent);
                }
                break;
        }
    }

    /// <summary>
    /// Handles tabs identified only by an activity type in parameter 0. An event with no parameters
    /// is ignored.
    /// </summary>
    private void OnPayAwardTypeRefurbish(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        TActivityTypeEx refurbishType = TActivityTypeEx.Unknown;
        eve.GetParameter<TActivityTypeEx>(ref refurbishType, 0);
        for (int i = 0; i < mCloneTabList.GetCount(); i++)
        {
            ActivityTabItem activityTabItem = mCloneTabList.GetElmBySlot(i) as ActivityTabItem;
            if (activityTabItem != null && activityTabItem.mTActivityTypeEx == refurbishType)
            {
                mLastTabIndex = i;
                break;
            }
        }
        ShowActivity(refurbishType);
    }
    /// <summary>
    /// 显示客户端手动添加的活动item
    /// </summary>
    private void ShowActivity(TActivityTypeEx tActivityTypeEx)
    {
        // A type whose numeric value is 2019 or more returns before HideAwardObj, so whatever
        // content is shown stays as it is.
        if ((int)tActivityTypeEx >= 2019)
        {
            return;
        }
        HideAwardObj();
        // A type below that bound with no case here hides every content object and shows none.
        switch (tActivityTypeEx)
        {
            case TActivityTypeEx.enClientFirstCharge:
                if (mChargeFirstObj != null)
                {
                    mChargeFirstObj.SetActive(true);
                }
                if (mChargeFirstPanel != null)
                {
                    mChargeFirstPanel.ShowInfo();
                }
                break;
            case TActivityTypeEx.enClientFavorableAct:
                if (mOthersObj != null)
                {
                    mOthersObj.SetActive(true);
                }
                if (mOthersActivityPanel != null)
                {
                    mOthersActivityPanel.ShowClientTimeLimitedShop();
                }
                break;
            case TActivityTypeEx.enClientVip:
                if (mVipObj != null)
                {
                    mVipObj.SetActive(true);
                }
                if (mVipRewardPanel != null)
                {
                    mVipRewardPanel.ShowInfo(true);
                }
                break;
            case TActivityTypeEx.enTreasureBowl:
                if (mTreasureBowlObj != null)
                {
                    mTreasureBowlObj.SetActive(true);
                }
                break;
            case TActivityTypeEx.enWisdomQuest:
                if (mExchangeObj != null)
                {
                    mExchangeObj.SetActive(true);
                }
                if (mCExchangePanel != null)
                {
                    mCExchangePanel.ShowActivityItem();
                }
                break;
        }
    }

    /// <summary>
    /// Turns off every active content object, leaving all seven hidden. Both refresh handlers call
    /// it first so that only the object they activate afterwards is visible.
    /// </summary>
    private void HideAwardObj()
    {
        if (mChargeFirstObj != null && mChargeFirstObj.activeSelf)
        {
            mChargeFirstObj.SetActive(false);
        }
        if (mChargePerDayObj != null && mChargePerDayObj.activeSelf)
        {
            mChargePerDayObj.SetActive(false);
        }
        if (mChargeSumObj != null && mChargeSumObj.activeSelf)
        {
            mChargeSumObj.SetActive(false);
        }
        if (mOthersObj != null && mOthersObj.activeSelf)
        {
            mOthersObj.SetActive(false);
        }
        if (mVipObj != null && mVipObj.activeSelf)
        {
            mVipObj.SetActive(false);
        }
        if (mTreasureBowlObj != null && mTreasureBowlObj.activeSelf)
        {
            mTreasureBowlObj.SetActive(false);
        }
        if (mExchangeObj != null && mExchangeObj.activeSelf)
        {
            mExchangeObj.SetActive(false);
        }
    }
    #endregion 
}
