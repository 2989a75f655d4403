/*
 * Runs a tabbed welfare window built on GameUIPanelBase. Awake finds each child widget once by
 * path, wires the button and tab click handlers, and hides the content pages. OnShow chooses a tab
 * to press: an index given in the show parameter wins, then the first tab with a red dot, then the
 * daily tab. It then subscribes to client events and starts countdowns for the month-card and
 * season-card expiry labels. A tab click goes through OnClickTab, which hides the pages, swaps the
 * background avatar, shows one page and fills it from manager singletons, and later event handlers
 * call those same refresh methods again.
 */
using System.Collections.Generic;

using Common;
using T3GameClient;
using LorvoNor;
using ZentaRix;
using BellaZo;
using GalsaTix;
using UnityEngine;

public class CWelfarePanel :  GameUIPanelBase
{
	#region consts
	/// <summary>
	/// Number of reward slots per card. Awake looks for children "it0" and "it1" under each card,
	/// and any reward-list entries beyond this count are never shown.
	/// </summary>
	const int m_nGameItemRewardUICount=2;
	#endregion

    /// <summary>
    /// Each value is also the index into m_Tabs and m_TabRedDots and the N in the
    /// "bgwindow/rAnchor/TabN" path, so reordering members changes which widget drives which page.
    /// ETabCount sizes both arrays and also serves as the "no tab" result of OnRefreshRedDot.
    /// </summary>
    public enum ETabType
    {
        ERobolet = 0,
        EDaily,
        EAchieve,
        EGrowUp,
        ENewServer,
        EKitchen,
        EActivationCode,
        ETabCount
    }
    #region members
    UISlicedSprite m_AvaterSp;
    UISlicedSprite m_ManAvaterSp;

    /// <summary>
    /// Both arrays are indexed by (int)ETabType. An entry stays null when its child is not found,
    /// so every use checks for null first.
    /// </summary>
    ExUITab[] m_Tabs = new ExUITab[(int)ETabType.ETabCount];
    GameObject[] m_TabRedDots = new GameObject[(int)ETabType.ETabCount];
    /// <summary>
    /// Currently selected tab. OnShow and OnClickTab set it, and ChangeBg reads it to choose which
    /// avatar sprite to show.
    /// </summary>
    ETabType m_LastTab;

    UIButton m_CloseBtn;

    GameObject m_ObjRoboletRoot;

    UIButton m_BtnRololetRenew;
    UIButton m_BtnGainReward;
    UIGameItemEx2[] m_GameitemRewardArray;
    UILabel m_LabRoboletExpiration;

    UILabel m_MonthCardTipOne;
    UILabel m_MonthCardTipTwo;
    UILabel m_MonthCardTipThree;

    UILabel m_SeasonCardTipOne;
    UILabel m_SeasonCardTipTwo;
    UILabel m_SeasonCardTipThree;

    GameObject m_MonthRedPoint;
    GameObject m_SeasonRedPoint;

    /// <summary>
    /// Handle returned by CountDownManager.RegisterCountDown. It is kept so the running countdown
    /// can be cancelled before a new one is registered, and on close.
    /// </summary>
    CountDownManager.CountDonwRegisterInfo m_RoboletCountDownInfo;

    UIButton m_SeasonReNewBtn;
    UIButton m_SeasonGetBtn;
    UIGameItemEx2[] m_SeasonRewardArray;
    UILabel m_SeasonExpiration;

    /// <summary>
    /// Season-card counterpart of m_RoboletCountDownInfo; RegisterSeasonExpirationCountDown
    /// replaces it each time the panel is shown.
    /// </summary>
    CountDownManager.CountDonwRegisterInfo m_SeasonCountDownInfo;

    GameObject m_SignInPage;
    UILabel m_SignInTotleLabel;
    UILabel m_SignInLostLabel;
    UIListView m_SignInViewList;

    GameObject m_LevelUpPage;
    UIListView m_LevelUpListView;
    UILabel mCanLevelUpTipLabel;
    UILabel mCantLevelUpTipLabel;
    GameObject mLevelUpCantGo1;
    GameObject mLevelUpCantGo2;
    GameObject mLevelUpCantGo3;

    GameObject m_AchievementPage;
    UIListView m_AchievementListView;
    UILabel mCanAchiveTipLabel;
    UILabel mCantAchiveTipLabel;
    GameObject mAchiveCantGo1;
    GameObject mAchiveCantGo2;
    GameObject mAchiveCantGo3;

    GameObject m_KitchenPage;
    UIButton m_MealBtn;
    string m_MealSpriteName = string.Empty;
    string m_MealAtlasName = string.Empty;
    UILabel m_KitchenTip0;
    UILabel m_KitchenTip1;
    UILabel m_KitchenTipLabel; 
    UIDynamicEffect m_KitchenDymicEffect;

    GameObject m_ActivationCodePage;
    UIButton m_ConvertBtn;
    UIInput m_InputActivationCode;
    /// <summary>
    /// Guards AddEvent and RemoveEvent. Repeated OnShow calls therefore do not add the handlers
    /// twice, and RemoveEvent only unsubscribes after a matching AddEvent.
    /// </summary>
    bool mIsRegistedEvent = false;


    /// <summary>
    /// Content of the new-server tab, attached in Awake to child "xinfu" and shown by OnClickTab.
    /// </summary>
    SpecialActivityPanel mSpecialActivityPanel;
    #endregion

    #region methods
    /// <summary>
    /// If "Anchor/Window" is missing, Awake logs an error and returns before any button, page or
    /// tab is wired. The tab arrays stay all-null, and the null checks in the other methods let the
    /// panel show with nothing to click.
    /// </summary>
    void Awake()
    {
        GameObject WindowObj = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (WindowObj == null)
        {
            Debug.LogError("Init CWelfarePanel Failed");
            return;
        }

        m_AvaterSp = ObjectCommon.GetChildUISlicedSprite(gameObject, "icon");
        // Both avatar sprites are registered with AvatarManager under the welfare panel id.
        // ChangeBg later decides which one is visible for each tab.
        T3GameClient.Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvaterSp, GameUIManager.welfare_panel, false);

        m_ManAvaterSp = ObjectCommon.GetChildUISlicedSprite(gameObject, "man");
        T3GameClient.Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_ManAvaterSp, GameUIManager.welfare_panel, false);

        m_CloseBtn =  ObjectCommon.GetChildUIButton(WindowObj, "bgwindow/trAnchor/Btn0");
        if (m_CloseBtn != null)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnCloseClicked);
        }

        m_ObjRoboletRoot = ObjectCommon.GetChild(WindowObj, "yueka", false);
        // The month card ("yueka") and the season card ("jika") under m_ObjRoboletRoot share one
        // child layout: labels l1 to l4, renew button btn1, claim button btn2, a redpoint, and
        // reward slots it0 and up. l3 holds the expiry text.
        GameObject month = ObjectCommon.GetChild(m_ObjRoboletRoot, "yueka", false);
        m_LabRoboletExpiration = ObjectCommon.GetChildUILabel(month, "l3");

        m_MonthCardTipOne = ObjectCommon.GetChildUILabel(month, "l2");
        m_MonthCardTipTwo = ObjectCommon.GetChildUILabel(month, "l4");
        m_MonthCardTipThree = ObjectCommon.GetChildUILabel(month, "l1");

        m_BtnRololetRenew = ObjectCommon.GetChildUIButton(month, "btn1");
        // Red points start hidden. The expiry-label refreshers turn one on only when that card is
        // active and still has an unclaimed gift.
        m_MonthRedPoint = ObjectCommon.GetChild(month, "redpoint", false);
        if (m_MonthRedPoint != null)
        {
            m_MonthRedPoint.SetActive(false);
        }
        if (m_BtnRololetRenew != null)
        {
            EventDelegate.Set(m_BtnRololetRenew.onClick, OnReNewRololet);
        }
        m_BtnGainReward = ObjectCommon.GetChildUIButton(month, "btn2");

        if (m_BtnGainReward != null)
        {
            EventDelegate.Set(m_BtnGainReward.onClick, OnGainRoboletReward);
        }

        // A missing "itN" child leaves a null slot in the array. The fill loops in UpdateRobolet
        // and UpdateSeason skip null slots, so a shorter prefab just shows fewer rewards.
        m_GameitemRewardArray = new UIGameItemEx2[m_nGameItemRewardUICount];
        for (int i = 0; i < m_nGameItemRewardUICount; ++i)
        {
            GameObject gameitem = ObjectCommon.GetChild(month, string.Format("it{0}",i), false);
			if (gameitem == null)
			{
				continue;
			}

            // The slot component is added at runtime rather than looked up, so the prefab child
            // does not need to carry it already.
            UIGameItemEx2 gameitemUI = gameitem.AddComponent<UIGameItemEx2>();
            m_GameitemRewardArray[i] = gameitemUI;
        }

        GameObject season = ObjectCommon.GetChild(m_ObjRoboletRoot, "jika", false);
        m_SeasonExpiration = ObjectCommon.GetChildUILabel(season, "l3");
        m_SeasonReNewBtn = ObjectCommon.GetChildUIButton(season, "btn1");
        m_SeasonCardTipOne = ObjectCommon.GetChildUILabel(season, "l2");
        m_SeasonCardTipTwo = ObjectCommon.GetChildUILabel(season, "l4");
        m_SeasonCardTipThree = ObjectCommon.GetChildUILabel(season, "l1");
        m_SeasonRedPoint = ObjectCommon.GetChild(season, "redpoint", false);
        if (m_SeasonRedPoint != null)
        {
            m_SeasonRedPoint.SetActive(false);
        }
        if (m_SeasonReNewBtn != null)
        {
            EventDelegate.Set(m_SeasonReNewBtn.onClick, OnReNewSeason);
        }
        m_SeasonGetBtn = ObjectCommon.GetChildUIButton(season, "btn2");

        if (m_SeasonGetBtn != null)
        {
            EventDelegate.Set(m_SeasonGetBtn.onClick, OnGainSeasonReward);
        }

        m_SeasonRewardArray = new UIGameItemEx2[m_nGameItemRewardUICount];
        for (int i = 0; i < m_nGameItemRewardUICount; ++i)
        {
            GameObject gameitem = ObjectCommon.GetChild(season, string.Format("it{0}", i), false);
			if (gameitem == null)
			{
				continue;
			}

            UIGameItemEx2 gameitemUI = gameitem.AddComponent<UIGameItemEx2>();
            m_SeasonRewardArray[i] = gameitemUI;
        }

        // SetGoTo in OnClickTab selects what this panel shows when the new-server tab opens.
        mSpecialActivityPanel = ObjectCommon.AddChildComponent<SpecialActivityPanel>(WindowObj, "xinfu");

        m_SignInPage = ObjectCommon.GetChild(WindowObj, "qiandao", false);
        if (m_SignInPage != null)
        {
            m_SignInTotleLabel = ObjectCommon.GetChildUILabel(m_SignInPage, "l2value");
            m_SignInLostLabel = ObjectCommon.GetChildUILabel(m_SignInPage, "l3value");
            m_SignInViewList = ObjectCommon.GetChildUIListView(m_SignInPage, "List");
            // Each content page starts inactive and becomes visible only through OnClickTab. The
            // Update* refreshers check activeSelf, so events that arrive while a page is hidden do
            // nothing for that page.
            m_SignInPage.SetActive(false);
        }

        m_LevelUpPage = ObjectCommon.GetChild(WindowObj, "shengji", false);
        // These tip labels and the three background objects are looked up by full path from
        // WindowObj, so they resolve even when m_LevelUpPage is missing. UpdateLevelUpData shows
        // the first label for a non-empty list and the other four for an empty one.
        mCanLevelUpTipLabel = ObjectCommon.GetChildUILabel(WindowObj, "shengji/l1");
        mCantLevelUpTipLabel = ObjectCommon.GetChildUILabel(WindowObj, "shengji/l2");
        mLevelUpCantGo1 = ObjectCommon.GetChild(WindowObj, "shengji/bg");
        mLevelUpCantGo2 = ObjectCommon.GetChild(WindowObj, "shengji/img0");
        mLevelUpCantGo3 = ObjectCommon.GetChild(WindowObj, "shengji/img1");
        if ( m_LevelUpPage != null)
        {
            GameObject viewList = ObjectCommon.GetChild(m_LevelUpPage, "ListView");
            if (viewList != null)
            {
                m_LevelUpListView = viewList.GetComponent<UIListView>();
            }
            m_LevelUpPage.SetActive(false);
        }

        m_AchievementPage = ObjectCommon.GetChild(WindowObj, "chengjiu", false);
        // Same layout and lookup as the level-up tips above; UpdateAchivementData toggles these on
        // whether the achievement list is empty.
        mCanAchiveTipLabel = ObjectCommon.GetChildUILabel(WindowObj, "chengjiu/l1");
        mCantAchiveTipLabel = ObjectCommon.GetChildUILabel(WindowObj, "chengjiu/l2");
        mAchiveCantGo1 = ObjectCommon.GetChild(WindowObj, "chengjiu/bg");
        mAchiveCantGo2 = ObjectCommon.GetChild(WindowObj, "chengjiu/img0");
        mAchiveCantGo3 = ObjectCommon.GetChild(WindowObj, "chengjiu/img1");
        if(m_AchievementPage != null)
        {
            GameObject viewList = ObjectCommon.GetChild(m_AchievementPage, "ListView");
            if (viewList != null)
            {
                m_AchievementListView = viewList.GetComponent<UIListView>();
            }
            m_AchievementPage.SetActive(false);
        }

        m_KitchenPage = ObjectCommon.GetChild(WindowObj, "tili", false);
        if(m_KitchenPage != null)
        {
            m_MealBtn = ObjectCommon.GetChildUIButton(m_KitchenPage,"btn");
            if( null != m_MealBtn)
            {
                m_KitchenDymicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(m_MealBtn.gameObject, "effect");
                // EventDelegate.Add appends OnMealClick to onClick, whereas the EventDelegate.Set
                // calls above replace whatever delegates the button already had.
                EventDelegate.Add(m_MealBtn.onClick, OnMealClick);
            }

            m_KitchenTip0 = ObjectCommon.GetChildUILabel(m_KitchenPage, "l0value");
            if (m_KitchenTip0 != null)
            {
                // The two value labels start blank and keep that text until UpdateKitchen finds
                // matching entries in WelfareManager's energy list.
                m_KitchenTip0.text = string.Empty;
            }
            m_KitchenTip1 = ObjectCommon.GetChildUILabel(m_KitchenPage, "l1value");
            if (m_KitchenTip1 != null)
            {
                m_KitchenTip1.text = string.Empty;
            }
            m_KitchenTipLabel = ObjectCommon.GetChildUILabel(m_KitchenPage, "l2");
            m_KitchenPage.SetActive(false);
        }

        m_ActivationCodePage = ObjectCommon.GetChild(WindowObj, "duihuan", false);
        if(m_KitchenPage != null)
        {
            m_ConvertBtn = ObjectCommon.GetChildUIButton(m_ActivationCodePage, "b1");
            if( null != m_ConvertBtn)
            {
                EventDelegate.Add(m_ConvertBtn.onClick, OnSendActivationCode);
            }

            m_InputActivationCode = ObjectCommon.GetChildUIInput(m_ActivationCodePage, "Input");
        }

        // ETabCount is 7, so this loop looks up Tab0 through Tab6, one per ETabType member.
        string TabStr = string.Empty;
        for (int i = 0; i < (int)ETabType.ETabCount; i++)
        {
            TabStr = string.Format("bgwindow/rAnchor/Tab{0}", i);
            m_Tabs[i] = ObjectCommon.GetChildExUITab(WindowObj, TabStr);
            if (null != m_Tabs[i])
            {
                // When ServiceManager's CloseFunction flag is set, the month-card, new-server and
                // activation-code tabs are hidden. OnShow applies the same rule so that none of
                // these three can be preselected.
                if (ETabType.ERobolet == (ETabType)i || ETabType.EActivationCode == (ETabType)i || ETabType.ENewServer == (ETabType)i)
                {
                    if (ServiceManager.GetInstance().CloseFunction)
                    {
                        m_Tabs[i].gameObject.SetActive(false);
                    }
                }

                // The "cue" child of each tab is its red dot. It starts hidden and OnRefreshRedDot
                // drives it afterwards.
                GameObject redDot = ObjectCommon.GetChild(m_Tabs[i].gameObject, "cue");
                m_TabRedDots[i] = redDot;
                if (redDot != null)
                {
                    redDot.SetActive(false);
                }

                // Storing the index in data lets the shared OnClickTab handler recover the pressed
                // tab by casting sender.data back to ETabType.
                m_Tabs[i].data = i;
                m_Tabs[i].OnClickHandler = OnClickTab;
            }
        }

    }

    /// <summary>
    /// The red-dot result is taken first and a numeric first show parameter overrides it. For
    /// example, {"5"} selects EKitchen whatever the dots say. With no parameter and only the
    /// achievement dot lit, the result is EAchieve. With neither, ETabCount is returned and the
    /// code falls back to EDaily.
    /// </summary>
    public override void OnShow(System.Object showParam)
    {
        //tab
        m_LastTab = OnRefreshRedDot();
        List<string> paramList = showParam as List<string>;
        if (paramList != null && paramList.Count > 0)
        {
            int nType = 0;
            if (int.TryParse(paramList[0],out nType))
            {
                m_LastTab = (ETabType)nType;
            }
        }
        if (m_LastTab == ETabType.ETabCount)
        {
            m_LastTab = ETabType.EDaily;
        }

        // This check runs after the parameter override, so a caller asking for a tab that Awake
        // hid under CloseFunction lands on EDaily instead.
        if (ServiceManager.GetInstance().CloseFunction)
        {
            if (ETabType.ERobolet == m_LastTab || ETabType.EActivationCode == m_LastTab || ETabType.ENewServer == m_LastTab)
            {
                m_LastTab = ETabType.EDaily;
            }
        }
        AddEvent();
        // A parsed index above ETabCount fails the bounds test, so OnShow presses no tab. Setting
        // pressed is the only selection OnShow makes; no page refresh is called directly from
        // here.
        if (null != m_Tabs && (int)m_LastTab < (int)ETabType.ETabCount && m_Tabs.Length >= (int)ETabType.ETabCount )
        {
            m_Tabs[(int)m_LastTab].pressed = true;
        }

        // Both countdowns restart on every show. Each Register method cancels its previous handle
        // first, so repeated shows do not pile up timers.
        RegisterRoboletExpirationCountDown();
        RegisterSeasonExpirationCountDown();

        // The new-server red dot in OnRefreshRedDot also consults
        // NewComerFoundationManager.IsNeedRedPoint.
        NewComerFoundationManager.GetInstance().SendNewComerFoundationStatus();
    }

    /// <summary>
    /// Each reward slot and list view is cleared before its reference is dropped. The shared list
    /// data on the three list-view data singletons is also reset.
    /// </summary>
    public override void OnRemove()
    {
        m_AvaterSp = null;
        m_ManAvaterSp = null;
        m_Tabs = null;
        m_TabRedDots = null;
        m_CloseBtn = null;

        m_ObjRoboletRoot = null;

        m_BtnRololetRenew = null;
        m_BtnGainReward = null;
        if (m_GameitemRewardArray != null)
		{
            for (int i = 0; i < m_GameitemRewardArray.Length; ++i)
	        {
		        if (null == m_GameitemRewardArray[i])
			        continue;

		        m_GameitemRewardArray[i].Clear();
		        m_GameitemRewardArray[i] = null;
	        }
		}
        m_GameitemRewardArray = null;
        m_LabRoboletExpiration = null;

        m_MonthCardTipOne = null;
        m_MonthCardTipTwo = null;
        m_MonthCardTipThree = null;
        m_SeasonCardTipOne = null;
        m_SeasonCardTipTwo = null;
        m_SeasonCardTipThree = null;

        m_MonthRedPoint = null;
        m_SeasonRedPoint = null;

        m_SeasonReNewBtn = null;
        m_SeasonGetBtn = null;
        if (m_SeasonRewardArray != null)
		{
            for (int i = 0; i < m_SeasonRewardArray.Length; ++i)
	        {
		        if (null == m_SeasonRewardArray[i])
			        continue;

		        m_SeasonRewardArray[i].Clear();
		        m_SeasonRewardArray[i] = null;
	        }
		}
        m_SeasonRewardArray = null;
        m_SeasonExpiration = null;

        m_SignInPage = null;
        m_SignInTotleLabel = null;
        m_SignInLostLabel = null;
        if (null != m_SignInViewList)
        {
            m_SignInViewList.Clear();
            m_SignInViewList = null;
        }

        m_LevelUpPage = null;
        if(null != m_LevelUpListView)
        {
            m_LevelUpListView.Clear();
            m_LevelUpListView = null;
        }
        mCanLevelUpTipLabel = null;
        mCantLevelUpTipLabel = null;
        
        m_AchievementPage = null;
        if(null != m_AchievementListView)
        {
            m_AchievementListView.Clear();
            m_AchievementListView = null;
        }
        mCanAchiveTipLabel = null;
        mCantAchiveTipLabel = null;

        m_KitchenPage = null;
        m_MealBtn = null;
        m_KitchenTip0 = null;
        m_KitchenTip1 = null;
        m_MealSpriteName = null;
        m_MealAtlasName = null;

        m_KitchenTipLabel = null;

        m_ActivationCodePage = null;
        m_ConvertBtn = null;
        m_InputActivationCode = null;

        // These reset the m_ListViewDataList values that UpdateSignInData, FlushSignIn,
        // UpdateLevelUpData and UpdateAchivementData assign while the panel is open.
        SignInItemListViewDataManager.GetInstance().m_ListViewDataList = null;
        LevelUpListViewDataManager.GetInstance().m_ListViewDataList = null;
        AchievementListViewDataManager.GetInstance().m_ListViewDataList = null;
    } 
    
    /// <summary>
    /// Clears AvatarManager's npc and item state and cancels the month-card countdown. RemoveEvent
    /// then undoes OnShow's AddEvent, and the mIsRegistedEvent flag makes a second close harmless.
    /// </summary>
    public override void OnClose()
    {
        Singleton<AvatarManager>.GetInstance().ClearNpc();
        if (null != m_RoboletCountDownInfo)
        {
            T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref m_RoboletCountDownInfo);
            m_RoboletCountDownInfo = null;
        }
        Singleton<AvatarManager>.GetInstance().ClearItem();

        RemoveEvent();
    }

    void OnCloseClicked()
    {
        // Closing goes through GameUIManager with this panel's id rather than deactivating the
        // object here, so the manager's window stack rolls back.
        GameUIManager.instance.CloseWindowToRollback(GameUIManager.welfare_panel);
    }

    /// <summary>
    /// Fills the three month-card and three season-card tip labels from StringManagerParser static
    /// strings, skipping any label Awake did not find.
    /// </summary>
    void FlushTip()
    {
        if (m_MonthCardTipOne != null)
        {
            m_MonthCardTipOne.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MonthCardTip1");
        }
        if (m_MonthCardTipTwo != null)
        {
            m_MonthCardTipTwo.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MonthCardTip2");
        }
        if (m_MonthCardTipThree != null)
        {
            m_MonthCardTipThree.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MonthCardTip3");
        }
        if (m_SeasonCardTipOne != null)
        {
            m_SeasonCardTipOne.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SeasonCardTip1");
        }
        if (m_SeasonCardTipTwo != null)
        {
            m_SeasonCardTipTwo.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SeasonCardTip2");
        }
        if (m_SeasonCardTipThree != null)
        {
            m_SeasonCardTipThree.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SeasonCardTip3");
        }
    }
    /// <summary>
    /// Opens the mall window through GameUIManager. The string list is passed as its show
    /// parameter, in the same form this panel's OnShow accepts.
    /// </summary>
    void OnReNewRololet()
    {
        //打开商城vip-月卡
        GameUIManager.instance.ShowWindow(GameUIManager.mall_panel, true, new System.Collections.Generic.List<string> { "2", "0" });
    }
    void OnReNewSeason()
    {
        //打开商城vip-季卡
        GameUIManager.instance.ShowWindow(GameUIManager.mall_panel, true, new System.Collections.Generic.List<string> { "2", "0" });
    }
    /// <summary>
    /// The claim goes straight to the server message helper. This panel refreshes the card only
    /// when GEVipCardChange is raised, which calls OnRefreshRobolet.
    /// </summary>
    void OnGainRoboletReward()
    {
        MsgActivity.GetVipCardGift();
    }
    void OnGainSeasonReward()
    {
        MsgWelfare.OnQuarterCardGiftRequest();
    }

    /// <summary>
    /// The local delegate pairs slots with reward_list by index. With two slots and a one-item
    /// list, slot 0 shows the item and slot 1 is cleared; a null list clears both. With no robolet
    /// info in VipManager, the method returns before touching slots or labels.
    /// </summary>
    void UpdateRobolet()
    {
        System.Action<List<PBMsgItemQuantity>> FlushRoboletGameItem = delegate(List<PBMsgItemQuantity> itemList)
        {
            if (m_GameitemRewardArray == null)
            {
                return;
            }
            int nTotalGridCount = m_GameitemRewardArray.Length;
            int nCount = itemList == null ?  0 : itemList.Count;
            for (int i = 0; i < nTotalGridCount; ++i)
            {
                UIGameItemEx2 itemgrid = m_GameitemRewardArray[i];
                if (null == itemgrid)
                {
                    continue;
                }

                if (i >= nCount )
                {
                    itemgrid.Clear();
                    continue;
                }

                PBMsgItemQuantity pItemQua = itemList[i];
                if (null == pItemQua)
                {
                    itemgrid.Clear();
                    continue;
                }

                // The sheet lookup is cast with as, so an id that does not map to an ItemSheet
                // reaches SetSheet as null.
                ItemSheet cDataSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(pItemQua.sheet_id) as ItemSheet;
                itemgrid.SetSheet(cDataSheet, pItemQua.count, true);
            }
        };

        PBMsgRoboletInfo roboletInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetRoboletInfo();
        if (roboletInfo == null )
        {
            return;
        }

    // The label refresh runs after the slots and reads VipManager again for the active state, red
    // point and claim button.
    FlushRoboletGameItem(roboletInfo.reward_list);
    FlushRoboletExpirationLable();
    }

    /// <summary>
    /// Same index pairing as UpdateRobolet, but it also controls slot visibility. Filled slots are
    /// activated. A one-item list with two slots clears slot 1 in the first loop and deactivates it
    /// in the second. A null entry within range is cleared but left active.
    /// </summary>
    void UpdateSeason()
    {
        System.Action<List<PBMsgItemQuantity>> FlushSeasonGameItem = delegate (List<PBMsgItemQuantity> itemList)
        {
            if (m_SeasonRewardArray == null)
            {
                return;
            }

            int nTotalGridCount = m_SeasonRewardArray.Length;
            int nCount = itemList == null ? 0 : itemList.Count;
            for (int i = 0; i < nTotalGridCount; ++i)
            {
                UIGameItemEx2 itemgrid = m_SeasonRewardArray[i];
                if (null == itemgrid)
                {
                    continue;
                }

                if (i >= nCount)
                {
                    itemgrid.Clear();
                    continue;
                }

                PBMsgItemQuantity pItemQua = itemList[i];
                if (null == pItemQua)
                {
                    itemgrid.Clear();
                    continue;
                }

                ItemSheet cDataSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(pItemQua.sheet_id) as ItemSheet;
                itemgrid.SetSheet(cDataSheet, pItemQua.count, true);
                itemgrid.gameObject.SetActive(true);
            }

            // The second pass starts at nCount, so only slots past the end of the list are hidden.
            // Month-card slots have no such pass and are only cleared.
            for (int i = nCount; i < nTotalGridCount; ++i)
            {
                UIGameItemEx2 gameItem = m_SeasonRewardArray[i];
                if (null == gameItem)
                {
                    continue;
                }
                gameItem.gameObject.SetActive(false);
            }
        };


        PBMsgQuarterCardNotice seasonInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetSeasonInfo();
        if (seasonInfo == null)
        {
            return;
        }

        FlushSeasonGameItem(seasonInfo.reward_list);
        FlushSeasonExpirationLable();
    }

    /// <summary>
    /// Setting isEnabled greys out the claim button and stops clicks when there is nothing to
    /// claim.
    /// </summary>
    void FlushRoboletGetBtnStatus(bool boo)
    {
        if(null != m_BtnGainReward)
        {
            m_BtnGainReward.isEnabled = boo;
    }
        }

    void FlushSeasonGetBtnStatus(bool boo)
    {
        if (null != m_SeasonGetBtn)
        {
            m_SeasonGetBtn.isEnabled = boo;
        }
    }

    /// <summary>
    /// Also used as the per-second countdown callback. A card counts as active when its flag is set
    /// and expiration is at or after server time. The red point and claim button both follow
    /// bCanGetReward. For example, expiration 1000 and now 940 gives an active card and the label
    /// GetTimeStr(60).
    /// </summary>
    void FlushRoboletExpirationLable()
    {
        bool BOOLTRUE = true;

        PBMsgRoboletInfo roboletInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetRoboletInfo();
        if (roboletInfo == null)
        {
            return;
        }

        uint nowTime = ClientCommon.GetServerCurTime();
        // The >= test keeps the card active at the exact expiry instant, when the remaining time
        // is 0.
        bool bActive = roboletInfo.active && (roboletInfo.expiration >= nowTime);
        bool bCanGetReward = bActive && roboletInfo.has_gift == BOOLTRUE;

        if (null != m_MonthRedPoint)
        {
            m_MonthRedPoint.SetActive(bCanGetReward);
        }
        
        FlushRoboletGetBtnStatus(bCanGetReward);

        if (m_LabRoboletExpiration == null)
            return;

        if (bActive)
        {
            // The subtraction runs only when bActive holds, so expiration is at least nowTime and
            // the unsigned difference cannot wrap.
            m_LabRoboletExpiration.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetTimeStr((float)(roboletInfo.expiration - nowTime));
        }
        else
        {
            m_LabRoboletExpiration.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnActive");
        }
    }

    /// <summary>
    /// Season counterpart of FlushRoboletExpirationLable. It reads GetSeasonInfo and drives
    /// m_SeasonRedPoint, m_SeasonGetBtn and m_SeasonExpiration with the same active and claimable
    /// rules.
    /// </summary>
    void FlushSeasonExpirationLable()
    {
        bool BOOLTRUE = true;

        PBMsgQuarterCardNotice seasonInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetSeasonInfo();
        if (seasonInfo == null)
        {
            return;
        }

        uint nowTime = ClientCommon.GetServerCurTime();
        bool bActive = seasonInfo.active && (seasonInfo.expiration >= nowTime);
        bool bCanGetReward = bActive && seasonInfo.has_gift == BOOLTRUE;

        if (null != m_SeasonRedPoint)
        {
            m_SeasonRedPoint.SetActive(bCanGetReward);
        }

        FlushSeasonGetBtnStatus(bCanGetReward);

        if (m_SeasonExpiration == null)
            return;

        if (bActive)
        {
            m_SeasonExpiration.text = T3GameClient.Singleton<CountDownManager>.GetInstance().GetTimeStr((float)(seasonInfo.expiration - nowTime));
        }
        else
        {
            m_SeasonExpiration.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnActive");
        }
    }

    /// <summary>
    /// Cancels any previous countdown, then registers a new one only for an active, unexpired card.
    /// With missing, inactive or expired info, no countdown runs and the label keeps whatever was
    /// last written. The countdown counts down leftTime on Unity time and calls
    /// FlushRoboletExpirationLable every second.
    /// </summary>
    void RegisterRoboletExpirationCountDown()
    {
        if (null != m_RoboletCountDownInfo)
        {
            Singleton<CountDownManager>.GetInstance().CancleCountDown(ref m_RoboletCountDownInfo);
            m_RoboletCountDownInfo = null;
        }
        PBMsgRoboletInfo roboletInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetRoboletInfo();
        uint nowTime = Singleton<CountDownManager>.GetInstance().GetTimeNow();
        if (roboletInfo == null ||
            !roboletInfo.active ||
            roboletInfo.expiration < nowTime)
            return;
        // The return above guarantees expiration >= nowTime, so this unsigned difference cannot
        // wrap. For example, expiration 5000 and now 4400 leaves 600.
        uint leftTime = roboletInfo.expiration - nowTime;

        m_RoboletCountDownInfo = Singleton<CountDownManager>.GetInstance().RegisterCountDown(
            leftTime,
            null,
            FlushRoboletExpirationLable,
            CountDownManager.TimeChangeType.Second,
            0,
            CountDownManager.TimeType.UnityEngineTime,
            CountDownManager.TimeTrendType.Down);
    }

    /// <summary>
    /// Season counterpart of RegisterRoboletExpirationCountDown, storing its handle in
    /// m_SeasonCountDownInfo and ticking FlushSeasonExpirationLable.
    /// </summary>
    void RegisterSeasonExpirationCountDown()
    {
        if (null != m_SeasonCountDownInfo)
        {
            Singleton<CountDownManager>.GetInstance().CancleCountDown(ref m_SeasonCountDownInfo);
            m_SeasonCountDownInfo = null;
        }
        PBMsgQuarterCardNotice seasonInfo = T3GameClient.Singleton<VipManager>.GetInstance().GetSeasonInfo();
        uint nowTime = Singleton<CountDownManager>.GetInstance().GetTimeNow();
        if (seasonInfo == null ||
            !seasonInfo.active ||
            seasonInfo.expiration < nowTime)
            return;
        uint leftTime = seasonInfo.expiration - nowTime;

        m_SeasonCountDownInfo = Singleton<CountDownManager>.GetInstance().RegisterCountDown(
            leftTime,
            null,
            FlushSeasonExpirationLable,
            CountDownManager.TimeChangeType.Second,
            0,
            CountDownManager.TimeType.UnityEngineTime,
            CountDownManager.TimeTrendType.Down);
    }


    /// <summary>
    /// Two different events, welfare red-dot notice and new-server red-point notice, both route to
    /// OnRefreshRedDot. RemoveEvent must list the same pairs for the unsubscription to match.
    /// </summary>
    private void AddEvent()
    {
        if (mIsRegistedEvent)
        {
            return;
        }
        mIsRegistedEvent = true;
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshSignIn, OnRefreshSignIn);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshLevelUp, OnRefreshLevelUp);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEOtherQuestChanged, OnRefreshAchievement);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GERefreshKitchenStatus, OnRefreshKitchen);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEWelefareRedDotNotice, OnRefreshRedDot);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEVipCardChange, OnRefreshRobolet);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewServerRedPointNotice, OnRefreshRedDot);
    }

    private void RemoveEvent()
    {
        if (!mIsRegistedEvent)
        {
            return;
        }
        mIsRegistedEvent = false;
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshSignIn, OnRefreshSignIn);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshLevelUp, OnRefreshLevelUp);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEOtherQuestChanged, OnRefreshAchievement);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GERefreshKitchenStatus, OnRefreshKitchen);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEWelefareRedDotNotice, OnRefreshRedDot);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEVipCardChange, OnRefreshRobolet);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewServerRedPointNotice, OnRefreshRedDot);
    }

    /// <summary>
    /// Deactivates the special-activity panel and the five pages found in Awake, so OnClickTab can
    /// then show exactly the one it picks.
    /// </summary>
    private void CloseAllPage()
    {
        if(null != mSpecialActivityPanel)
        {
            mSpecialActivityPanel.gameObject.SetActive(false);    
        }

        if(null != m_SignInPage)
        {
            m_SignInPage.SetActive(false);
        }
        if(null != m_LevelUpPage)
        {
            m_LevelUpPage.SetActive(false);
        }
        if(null != m_AchievementPage)
        {
            m_AchievementPage.SetActive(false);
        }
        if(null != m_KitchenPage)
        {
            m_KitchenPage.SetActive(false);
        }
        if(null != m_ActivationCodePage)
        {
            m_ActivationCodePage.SetActive(false);
        }
    }

    private void OnRefreshSignIn(ClientEvent evt)
    {
        UpdateSignInData();
    }

    private void OnRefreshLevelUp(ClientEvent evt)
    {
        UpdateLevelUpData();
    }

    /// <summary>
    /// Recomputes WelfareManager's red-dot counts first, then rebuilds the achievement list if that
    /// page is showing.
    /// </summary>
    private void OnRefreshAchievement(ClientEvent evt)
    {
        WelfareManager.GetInstance().RefreshAllRedDot();
        UpdateAchivementData();
    }


    private void OnRefreshKitchen(ClientEvent evt)
    {
        UpdateKitchen();
    }

    /// <summary>
    /// Passes the input's current value to ActivationCodeManager.InitInfo, then calls sendRequire.
    /// The value is not trimmed or checked here.
    /// </summary>
    private void OnSendActivationCode()
    {
        if(null == m_InputActivationCode)
        {
            return;
        }
        T3GameClient.Singleton<ActivationCodeManager>.GetInstance().InitInfo(m_InputActivationCode.value);
        T3GameClient.Singleton<ActivationCodeManager>.GetInstance().sendRequire();
    }

    private void OnMealClick()
    {
        MsgWelfare.SendOnMealClick();
    }

    /// <summary>
    /// Returns at once unless the kitchen page is active. Value label 0 takes the first entry of
    /// m_AddEnergyDataList and label 1 the second. A one-entry list fills label 0 and leaves label
    /// 1 as it was, blank from Awake if never set. The effect is deactivated and then OnPlay(-1) is
    /// called on it.
    /// </summary>
    private void UpdateKitchen()
    {
    
        if(null == m_KitchenPage || !m_KitchenPage.activeSelf)
        {
            return;
        }
        // state is false while m_KitchenStatus is null. Until status data exists, the meal button
        // stays disabled and the "KitchenNotStart" text shows.
        bool state = WelfareManager.GetInstance().m_KitchenStatus != null && WelfareManager.GetInstance().m_KitchenStatus.can_get == true ? true:false;

        if(null != m_KitchenTip0 && null != WelfareManager.GetInstance().m_AddEnergyDataList && WelfareManager.GetInstance().m_AddEnergyDataList.Count >0 && null != WelfareManager.GetInstance().m_AddEnergyDataList[0])
        {
            m_KitchenTip0.text = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(WelfareManager.GetInstance().m_AddEnergyDataList[0].label_text);
        }

        if(null != m_KitchenTip1 && null != WelfareManager.GetInstance().m_AddEnergyDataList && WelfareManager.GetInstance().m_AddEnergyDataList.Count > 1 && null != WelfareManager.GetInstance().m_AddEnergyDataList[1])
        {
            m_KitchenTip1.text = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(WelfareManager.GetInstance().m_AddEnergyDataList[1].label_text);
        }

        if(null != m_KitchenTipLabel)
        {
            m_KitchenTipLabel.text = state ? GalsaTix.StringManagerParser.instance().GetStaticStringVal("KitchenStart"): GalsaTix.StringManagerParser.instance().GetStaticStringVal("KitchenNotStart");
        }

        if(null != m_MealBtn)
        {
            m_MealBtn.isEnabled = state;
        }

        if(null != m_KitchenDymicEffect)
        {
            m_KitchenDymicEffect.gameObject.SetActive(false);
            m_KitchenDymicEffect.OnPlay(-1);
        }
    }

    /// <summary>
    /// Returns unless the achievement page is active. Achievement quests from QuestMgrEx are stored
    /// in AchievementListViewDataManager before FlushAchievement creates the rows. A non-empty list
    /// shows the first tip label. A null or empty list shows the second label and the three
    /// background objects instead.
    /// </summary>
    private void UpdateAchivementData()
    {
        if(null == m_AchievementPage || !m_AchievementPage.activeSelf)
        {
            return;
        }
	    List<PBQuest> dataList = QuestMgrEx.GetInstance().GetOtherQuestList(enQuestType.MISSION_TYPE_ACHIEVE);
        AchievementListViewDataManager.GetInstance().m_ListViewDataList = dataList;

        if (null != mCanAchiveTipLabel)
        {
            mCanAchiveTipLabel.gameObject.SetActive(dataList != null && dataList.Count > 0);
        }
        bool bEmpty = dataList == null || dataList.Count <= 0;

        if (null != mCantAchiveTipLabel)
        {
            mCantAchiveTipLabel.gameObject.SetActive(bEmpty);
        }
        if (mAchiveCantGo1 != null)
        {
            mAchiveCantGo1.gameObject.SetActive(bEmpty);
        }
        if (mAchiveCantGo2 != null)
        {
            mAchiveCantGo2.gameObject.SetActive(bEmpty);
        }
        if (mAchiveCantGo3 != null)
        {
            mAchiveCantGo3.gameObject.SetActive(bEmpty);
        }

        // With a null list, FlushAchievement returns without clearing, so rows from an earlier
        // fill stay in the view.
        FlushAchievement(dataList);
    }


    /// <summary>
    /// Rebuilds the list from scratch: Clear, then AddItem creates one AchievementItem per quest,
    /// then the view scrolls to the index kept in AchievementListViewDataManager. A count of 0
    /// leaves an empty list.
    /// </summary>
    void FlushAchievement(List<PBQuest> list)
    {
        if ((null == m_AchievementListView) || (null == list))
            return;

        if (m_AchievementListView == null)
        {
            return;
        }

        m_AchievementListView.Clear();
        int listCount = list.Count;
        m_AchievementListView.AddItem<AchievementItem>(listCount);
        m_AchievementListView.MoveTo(AchievementListViewDataManager.GetInstance().m_Index);
    }

    /// <summary>
    /// Same pattern as UpdateAchivementData, but the data comes from
    /// WelfareManager.GetLevelUpNewData and goes to LevelUpListViewDataManager.
    /// </summary>
    private void UpdateLevelUpData()
    {
        if(null == m_LevelUpPage || !m_LevelUpPage.activeSelf)
        {
            return;
        }
        List<PBLevelRewardList> dataList = WelfareManager.GetInstance().GetLevelUpNewData();
        LevelUpListViewDataManager.GetInstance().m_ListViewDataList = dataList;

        if (null != mCanLevelUpTipLabel)
        {
            mCanLevelUpTipLabel.gameObject.SetActive(dataList != null && dataList.Count > 0);
        }
        bool bEmpty = dataList == null || dataList.Count <= 0;

        if (null != mCantLevelUpTipLabel)
        {

            mCantLevelUpTipLabel.gameObject.SetActive(bEmpty);
        }
        if (mLevelUpCantGo1 != null)
        {
            mLevelUpCantGo1.SetActive(bEmpty);
        }
        if (mLevelUpCantGo2 != null)
        {
            mLevelUpCantGo2.SetActive(bEmpty);
        }
        if (mLevelUpCantGo3 != null)
        {
            mLevelUpCantGo3.SetActive(bEmpty);
        }

        FlushLevelUp(dataList);
    }

    /// <summary>
    /// Creates one LevelUpItem per reward entry after clearing, then scrolls to
    /// LevelUpListViewDataManager's m_Index. It returns without changes when the page, the list or
    /// the list view is null.
    /// </summary>
    void FlushLevelUp(List<PBLevelRewardList> list)
    {
        if ((null == m_LevelUpPage) || (null == list))
            return;

        if (m_LevelUpListView == null)
            return;

        m_LevelUpListView.Clear();
        int listCount = list.Count;
        m_LevelUpListView.AddItem<LevelUpItem>(listCount);
        m_LevelUpListView.MoveTo(LevelUpListViewDataManager.GetInstance().m_Index);
    }

    /// <summary>
    /// Lighter refresh used by the GERefreshSignIn event. It updates the two day counters and the
    /// shared data, then ChangeAllItem redraws the existing rows without re-creating them. The row
    /// count set by FlushSignIn therefore stays as it was.
    /// </summary>
    private void UpdateSignInData()
    {
        if(null == m_SignInViewList ||  null == m_SignInPage || !m_SignInPage.activeSelf)
        {
            return;
        }

        if (m_SignInTotleLabel != null)
        {
            m_SignInTotleLabel.text = WelfareManager.GetInstance().GetDailySignedDays().ToString();
        }
        if (m_SignInLostLabel != null)
        {
            m_SignInLostLabel.text =WelfareManager.GetInstance().GetDailySignLostDays().ToString();
        }

        List<PBMonthsignReward> _isgnViewList = WelfareManager.GetInstance().m_DailySignDataList;
        SignInItemListViewDataManager.GetInstance().m_ListViewDataList = _isgnViewList;
        m_SignInViewList.ChangeAllItem();
    }

    /// <summary>
    /// Full rebuild used when the daily tab is opened. The row count comes from
    /// m_DailySignDaysCount, not from the data list length. The scroll target is
    /// GetDailySignCurrent, falling back to SignInItemListViewDataManager.mIndex when it is
    /// negative. For example, current -1 and mIndex 3 gives MoveTo(3).
    /// </summary>
    void FlushSignIn()
	{
        List<PBMonthsignReward> _isgnViewList = WelfareManager.GetInstance().m_DailySignDataList;
        if (m_SignInPage == null || _isgnViewList == null || m_SignInViewList == null)
			return;

        if (m_SignInTotleLabel != null)
        {
            m_SignInTotleLabel.text = WelfareManager.GetInstance().GetDailySignedDays().ToString();
        }
        if (m_SignInLostLabel != null)
        {
            m_SignInLostLabel.text = WelfareManager.GetInstance().GetDailySignLostDays().ToString();
        }

        SignInItemListViewDataManager.GetInstance().m_ListViewDataList = _isgnViewList;

        m_SignInViewList.Clear();
        int _isgnItemCount = (int)WelfareManager.GetInstance().m_DailySignDaysCount;
        m_SignInViewList.AddItem<SignInItem>(_isgnItemCount);

        int _currentIsgn = WelfareManager.GetInstance().GetDailySignCurrent();
        if (_currentIsgn < 0)
        {
            _currentIsgn = SignInItemListViewDataManager.GetInstance().mIndex;
        }

        m_SignInViewList.MoveTo(_currentIsgn);
        
    }
    #region btnClicked

    /// <summary>
    /// Every tab click passes through here: hide all pages, record the tab, swap the background,
    /// then show and fill the one page. The month-card branch both activates its root and refreshes
    /// both cards.
    /// </summary>
    void OnClickTab(ExUIWidget sender)
    {
        if (null == sender)
        {
            return;
        }
        CloseAllPage();
        m_LastTab = (ETabType)sender.data;
        // ChangeBg reads m_LastTab, so it must run after the assignment above.
        ChangeBg();
        switch (m_LastTab)
        {
            case ETabType.ERobolet:
                if (m_ObjRoboletRoot != null)
                {
                    m_ObjRoboletRoot.SetActive(true);
                }
                UpdateRobolet();
                UpdateSeason();
                break;
            case ETabType.EDaily:
                if (m_SignInPage != null)
                {
                    m_SignInPage.SetActive(true);
			    }
                FlushSignIn();
                break;
            case ETabType.EAchieve:
                if (m_AchievementPage != null)
                {
                    m_AchievementPage.SetActive(true);
                }
                UpdateAchivementData();
                break;
            case ETabType.EGrowUp:
                if ( m_LevelUpPage != null)
                {
                    m_LevelUpPage.SetActive(true);
                }
                UpdateLevelUpData();
                break;
            case ETabType.ENewServer:
                if(null != mSpecialActivityPanel)
                {
                    mSpecialActivityPanel.gameObject.SetActive(true);
                    // Opens the special-activity panel on its newer sign-in entry within the task
                    // activity type.
                    mSpecialActivityPanel.SetGoTo(SpecialActivityPanel.EDailyType.NewerSign, SpecialActivityPanel.EActivityType.ETaskActivity);                    
                }
                break;
            case ETabType.EKitchen:
                if(null != m_KitchenPage)
                {
                    m_KitchenPage.SetActive(true);
                    UpdateKitchen();
                }
                // The kitchen page is first filled from cached WelfareManager data, then a fresh
                // status is requested. When GERefreshKitchenStatus arrives, OnRefreshKitchen
                // repeats the fill.
                MsgWelfare.SendRequestKitchen();
                break;
            case ETabType.EActivationCode:
                if (null != m_ActivationCodePage)
                {
                    m_ActivationCodePage.SetActive(true);
                }
                if (null != m_InputActivationCode)
                {
                    // The activation-code input is emptied each time the tab opens, so an earlier
                    // code is not shown again.
                    m_InputActivationCode.value = string.Empty;
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// ENewServer and ERobolet hide both avatar sprites, and EKitchen shows m_ManAvaterSp only.
    /// Every other tab shows m_AvaterSp only. The visible sprite is passed to
    /// NpcAvaterManager.SetAvaterUI together with the tab index.
    /// </summary>
    void ChangeBg()
    {
        if (m_LastTab == ETabType.ENewServer)
        {
            if (null != m_ManAvaterSp && null != m_ManAvaterSp.gameObject)
            {
                m_ManAvaterSp.gameObject.SetActive(false);
            }
            if (null != m_AvaterSp && null != m_AvaterSp.gameObject)
            {
                m_AvaterSp.gameObject.SetActive(false);
            }
        }
        else if ( m_LastTab == ETabType.EKitchen)
        {
            if (null != m_ManAvaterSp && null != m_ManAvaterSp.gameObject)
            {
                m_ManAvaterSp.gameObject.SetActive(true);
            }
            if (null != m_AvaterSp && null != m_AvaterSp.gameObject)
            {
                m_AvaterSp.gameObject.SetActive(false);
            }
            Singleton<NpcAvaterManager>.GetInstance().SetAvaterUI(m_ManAvaterSp, GameUIManager.welfare_panel, (int)m_LastTab);
        }
        else if (ETabType.ERobolet == m_LastTab)
        {
            if (null != m_ManAvaterSp && null != m_ManAvaterSp.gameObject)
            {
                m_ManAvaterSp.gameObject.SetActive(false);
            }
            if (null != m_AvaterSp && null != m_AvaterSp.gameObject)
            {
                m_AvaterSp.gameObject.SetActive(false);
            }
        }else
        {
            if (null != m_ManAvaterSp && null != m_ManAvaterSp.gameObject)
            {
                m_ManAvaterSp.gameObject.SetActive(false);
            }
            if (null != m_AvaterSp && null != m_AvaterSp.gameObject)
            {
                m_AvaterSp.gameObject.SetActive(true);
            }
            Singleton<NpcAvaterManager>.GetInstance().SetAvaterUI(m_AvaterSp, GameUIManager.welfare_panel, (int)m_LastTab);
        }
    }

    #endregion btnClicked


    /// <summary>
    /// Bound to GEVipCardChange. It refreshes both cards without checking whether the month-card
    /// page is visible.
    /// </summary>
    void OnRefreshRobolet(ClientEvent evt)
    {
        UpdateRobolet();
        UpdateSeason();
    }


    #region redDot

    /// <summary>
    /// Sets each tab's dot and returns the first tab in enum order with a pending dot, or ETabCount
    /// when there is none. For example, month-card 0, sign-in 2 and achievement 1 returns EDaily.
    /// </summary>
    ETabType OnRefreshRedDot()
    {
        ETabType outNewestTab = ETabType.ETabCount;
        if (null == m_TabRedDots)
        {
            return outNewestTab;
        }
        if (m_TabRedDots[(int)ETabType.ERobolet] != null)
        {
            m_TabRedDots[(int)ETabType.ERobolet].SetActive(WelfareManager.GetInstance().mMonthCardDotNum != 0);
            if (ETabType.ETabCount == outNewestTab && WelfareManager.GetInstance().mMonthCardDotNum > 0)
            {
                outNewestTab = ETabType.ERobolet;
            }
        }
        if (m_TabRedDots[(int)ETabType.EDaily] != null)
        {
            m_TabRedDots[(int)ETabType.EDaily].SetActive(WelfareManager.GetInstance().mSignInDotNum != 0);
            if (ETabType.ETabCount == outNewestTab && WelfareManager.GetInstance().mSignInDotNum > 0)
            {
                outNewestTab = ETabType.EDaily;
            }
        }
        if (m_TabRedDots[(int)ETabType.EAchieve] != null)
        {
            m_TabRedDots[(int)ETabType.EAchieve].SetActive(WelfareManager.GetInstance().mAchiveDotNum != 0);
            if (ETabType.ETabCount == outNewestTab && WelfareManager.GetInstance().mAchiveDotNum > 0)
            {
                outNewestTab = ETabType.EAchieve;
            }
        }
        if (m_TabRedDots[(int)ETabType.EGrowUp] != null)
        {
            m_TabRedDots[(int)ETabType.EGrowUp].SetActive(WelfareManager.GetInstance().mLevelUpDotNum != 0);
            if (ETabType.ETabCount == outNewestTab && WelfareManager.GetInstance().mLevelUpDotNum > 0)
            {
                outNewestTab = ETabType.EGrowUp;
            }
        }
        if (m_TabRedDots[(int)ETabType.ENewServer] != null)
        {
            // The new-server dot is lit when any of three sources reports something:
            // WelfareManager's newer-sign count, Activity7DaysManager's count, or
            // NewComerFoundationManager.IsNeedRedPoint.
            bool hasDot = false;
            uint dot1 = WelfareManager.GetInstance().mNewerSignDotNum;

            uint dot2 = T3GameClient.Singleton<Activity7DaysManager>.GetInstance().GetNewServerActivityDotNum();
            if (dot1 > 0 || dot2 > 0 || NewComerFoundationManager.GetInstance().IsNeedRedPoint())
            {
                hasDot = true;
            }
            m_TabRedDots[(int)ETabType.ENewServer].SetActive(hasDot);
            if (ETabType.ETabCount == outNewestTab && hasDot)
            {
                outNewestTab = ETabType.ENewServer;
            }
        }
        if (m_TabRedDots[(int)ETabType.EKitchen] != null)
        {
            m_TabRedDots[(int)ETabType.EKitchen].SetActive(WelfareManager.GetInstance().mEnergyDotNum != 0);
            if (ETabType.ETabCount == outNewestTab && WelfareManager.GetInstance().mEnergyDotNum > 0)
            {
                outNewestTab = ETabType.EKitchen;
            }
        }
        if (m_TabRedDots[(int)ETabType.EActivationCode] != null)
        {
            // The activation-code tab never shows a dot and is never returned as the newest tab.
            m_TabRedDots[(int)ETabType.EActivationCode].SetActive(false);
        }
        return outNewestTab;
    }

    /// <summary>
    /// Event wrapper that discards the returned tab. Only the dots change, and the selected tab
    /// stays as it is.
    /// </summary>
    void OnRefreshRedDot(ClientEvent evt)
    {
        OnRefreshRedDot();
    }
    #endregion redDot

    #endregion
};
