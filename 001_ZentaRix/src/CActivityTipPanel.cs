/*
 * Shows the details of one activity, chosen by the sheet name passed to OnShow, and lets the
 * player pick a difficulty and start, team up for or match into it. Awake finds the child widgets
 * by path and wires their click handlers. OnShow subscribes to the match-refresh event, then
 * FlushUI loads the ActivityEntrySheet, builds the difficulty buttons, selects an initial
 * difficulty through OnDifficultyClick, and fills title, description, time, experience, cost and
 * reward slots. It shows either a single OK button or a three-button group, depending on
 * GetBtnNum. The selected difficulty index and dungeon sheet id are shared state that the click
 * handlers and FlushMatchingBtn read. OnClose unsubscribes the event, and OnRemove clears the item
 * widgets and drops the references.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using T3GameClient;
using Common;
using BellaZo;
using static xyjClient;

public class CActivityTipPanel : GameUIPanelBase
{
    UILabel m_TitleLabel = null;
    /// <summary>
    /// The four difficulty lists are filled together in Awake, one entry per button found. They
    /// stay aligned by index even when a label or background lookup returns null, because those
    /// entries are added anyway.
    /// </summary>
    List<UIButton> m_DifficultiesBtns = new List<UIButton>();
    List<UILabel> m_DifficultiesLabels = new List<UILabel>();
    List<GameObject> m_DifficultiesBgNormals = new List<GameObject>();
    List<GameObject> m_DifficultiesBgSelects = new List<GameObject>();
    UILabel m_CostItemNum = null;
    UILabel m_MatchingLabel = null;
    UILabel m_OneBtnMatchingLabel = null;

    UIButton m_OkBtn = null;
    GameObject m_ThreeBtnGo = null;
    UIButton mBtnFriend1 = null;
    UIButton mBtnFight1 = null;
    UIButton mBtnMatch1 = null;
    GameObject m_CostItemGo = null;

    ExUIRichLabel m_DescLabel = null; //活动描述

    UILabel m_OpenTimeLabel = null;//活动开启时间
    GameObject m_ExpGo = null;
    UIGameItemEx2 m_ExpGameItem = null;
    UILabel m_ExpLabel = null;

    List<UIGameItemEx2> m_AwardItems = new List<UIGameItemEx2>();
    UIGameItemEx2 m_CostItem = null;//参与的物品消耗

    /// <summary>
    /// Set by OnShow only when a parameter is given, so a later OnShow without a parameter reloads
    /// the last activity.
    /// </summary>
    string m_SheetName = null;
    /// <summary>
    /// -1 means no difficulty is selected; FlushAward then falls back to the activity's own award
    /// list.
    /// </summary>
    int m_DifficultyIndex = -1;
    int m_InitItemIndex = 0;
    ActivityEntrySheet m_CurrentActivitySheet = null;
    /// <summary>
    /// Required player level for each difficulty button. Only ShowThreeBtnsUI fills it, for
    /// dungeon-counter activities, and OnDifficultyClick compares against it.
    /// </summary>
    List<int> m_OpenLevelList = new List<int>();
    /// <summary>
    /// Tracks whether FlushMatchingBtn is currently registered, so SetEventListen adds or removes
    /// it at most once.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// 0 means no dungeon is selected; FlushMatchingBtn returns early in that case.
    /// </summary>
    uint m_CurSelDungeonSheetID = 0u;
    /// <summary>
    /// Set by ShowActCostInfo and read by BeginApplay to decide between applying and opening the
    /// mall.
    /// </summary>
    bool m_CostEnough = false;

    void Awake()
    {
        // Every lookup is relative to "Anchor/Window" and then "lv1". If either is missing, Awake
        // returns early with the later fields left null, and the null checks elsewhere keep the
        // panel from throwing.
        GameObject containerGo = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (containerGo == null)
        {
            return;
        }

        //close ui button
        UIButton closeBtn = ObjectCommon.GetChildUIButton(containerGo, "Btn0");
        if (closeBtn != null)
            EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
     

        UIEventListener bgBtn = ObjectCommon.GetChildComponent<UIEventListener>(containerGo, "bg");
        if (bgBtn != null)
        {
            bgBtn.onClick = OnClickBgBtn;
        }

        GameObject levelGo = ObjectCommon.GetChild(containerGo, "lv1");
        if (levelGo == null)
        {
            return;
        }
  
        //get data
        GameObject containerInGo = ObjectCommon.GetChild(levelGo, "p_info");
        if (containerInGo != null)
        {
            //init button
            GameObject p_blv = ObjectCommon.GetChild(containerInGo, "b_lv");

            if (m_DifficultiesBtns != null)
            {
                for (int i = 0; i < 4;++i )
                {
                    // A for-loop variable is a single variable shared by all iterations, so each
                    // lambda needs its own copy; otherwise every button would report index 4.
                    int index = i;
                    UIButton btn = ObjectCommon.GetChildUIButton(p_blv, "Btn" + i);
                    if (btn == null)
                        continue;

                    // A missing "BtnN" is skipped, so list positions follow the order in which
                    // buttons were found, not the number in the child name.
                    m_DifficultiesBtns.Add(btn);
                    m_DifficultiesLabels.Add(ObjectCommon.GetChildUILabel(btn.gameObject, "lvlabel"));

                    m_DifficultiesBgNormals.Add(ObjectCommon.GetChild(btn.gameObject, "Background"));
                    m_DifficultiesBgSelects.Add(ObjectCommon.GetChild(btn.gameObject, "Backgroundselect"));

                    EventDelegate.Set(btn.onClick, () => { OnDifficultyClick(index); });
                }
            }
           
            m_OpenTimeLabel = ObjectCommon.GetChildUILabel(containerInGo, "l_time");
            m_DescLabel = ObjectCommon.GetChildRichLabel(containerInGo, "rl_desc");
            m_ExpGo = ObjectCommon.GetChild(containerInGo, "p_exp_info");
            if (m_ExpGo != null)
            {
                m_ExpGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_ExpGo, "it");
                m_ExpLabel = ObjectCommon.GetChildUILabel(containerInGo, "l_exp_info");
            }
        }

        //get data
       
        m_TitleLabel = ObjectCommon.GetChildUILabel(levelGo, "title");
        GameObject rewardContainer = ObjectCommon.GetChild(levelGo, "p_reward");
        // Up to three reward slots, "it0" to "it2", so m_AwardItems ends up with 0 to 3 entries.
        // The "ss_get" marker in each slot is hidden.
        for (int i = 0; i < 3; i++)
        {
            GameObject itemGO = ObjectCommon.GetChild(rewardContainer, "it" + i);
            if (itemGO == null)
                continue;

            m_AwardItems.Add(itemGO.AddComponent<UIGameItemEx2>());

            GameObject mySelf = ObjectCommon.GetChild(itemGO, "ss_get");
            if (mySelf != null)
                mySelf.SetActive(false);
        }

        //get data
        m_CostItemGo = ObjectCommon.GetChild(levelGo, "p_cost");
        if (m_CostItemGo != null)
        {
            // The cost display is the "it3" child of "p_cost"; its count label sits under that
            // item.
            m_CostItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_CostItemGo, "it3");
            if (m_CostItem != null)
            {
                m_CostItemNum = ObjectCommon.GetChildUILabel(m_CostItem.gameObject, "l_num");
            }
        }

        //get data
        //3个按钮的button容器
        m_ThreeBtnGo = ObjectCommon.GetChild(levelGo, "ThreeBtn");
        if (m_ThreeBtnGo != null)
        {
            mBtnFriend1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn0");
            mBtnFight1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn1");
            mBtnMatch1 = ObjectCommon.GetChildUIButton(m_ThreeBtnGo, "Btn2");

            // The three action buttons start hidden here, and their handlers are bound once.
            if (mBtnFriend1 != null)
            {
                mBtnFriend1.gameObject.SetActive(false);
                EventDelegate.Set(mBtnFriend1.onClick, OnBtnFriend);
            }
            if (mBtnFight1 != null)
            {
                mBtnFight1.gameObject.SetActive(false);
                EventDelegate.Set(mBtnFight1.onClick, OnBtnFight);
            }
            if (mBtnMatch1 != null)
            {
                mBtnMatch1.gameObject.SetActive(false);
                EventDelegate.Set(mBtnMatch1.onClick, OnBtnMatch);
                m_MatchingLabel = ObjectCommon.GetChildUILabel(mBtnMatch1.gameObject, "$l1");
            }
        }

        // This "Btn0" is looked up under "lv1". It is not the close button "Btn0" under the window
        // or the one under "ThreeBtn", because each lookup uses a different parent.
        m_OkBtn = ObjectCommon.GetChildUIButton(levelGo, "Btn0");
        if (m_OkBtn != null)
        {
            m_OneBtnMatchingLabel = ObjectCommon.GetChildUILabel(m_OkBtn.gameObject, "$l1");
        }

        if (m_OkBtn != null)
                EventDelegate.Set(m_OkBtn.onClick, OnBtnOK2);
                
    }

    public override void OnShow(object showParam = null)
    {
        // Subscribing first lets match-state changes update the labels while the panel is open;
        // FlushUI must run before FlushMatchingBtn so the dungeon id and sheet are set.
        SetEventListen(true);

        if (showParam != null)
        {
            // The parameter must be a string; any other type throws InvalidCastException on this
            // cast.
            m_SheetName = (string)showParam;

        }

        FlushUI();
        FlushMatchingBtn(null);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }
    /// <summary>
    /// Clears each UIGameItemEx2 before dropping it, and sets m_DifficultiesBtns and m_AwardItems
    /// to null, which the null guards in the handlers rely on.
    /// </summary>
    public override void OnRemove()
    {
        m_TitleLabel = null;
        m_DifficultiesBtns = null;
        m_DescLabel = null;
        m_OpenTimeLabel = null;
        m_CostItemNum = null;
        m_MatchingLabel = null;
        m_OkBtn = null;
        m_ThreeBtnGo = null;
        mBtnFriend1 = null;
        mBtnFight1 = null;
        mBtnMatch1 = null;
        if (m_ExpGameItem != null)
        {
            m_ExpGameItem.Clear();
            m_ExpGameItem = null;
        }
        if (m_AwardItems != null)
        {
            for (int i = 0;i < m_AwardItems.Count;++i )
            {
                if (m_AwardItems[i] == null)
                    continue;

                m_AwardItems[i].Clear();
                m_AwardItems[i] = null;
            }
        }
        m_AwardItems = null;
        if (m_CostItem != null)
        {
            m_CostItem.Clear();
            m_CostItem = null;
        }
    }

    void SetEventListen(bool bListen)
    {
        // Repeated calls with the same value do nothing, which prevents a duplicate registration
        // of FlushMatchingBtn.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshMacth, FlushMatchingBtn);
        }
        mEveListen = bListen;
    }

    /////////////////////////// event

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("activity_tips_panel");
    }
    void OnClickBgBtn(GameObject obj)
    {
        OnClickCloseBtn();
    }

    /// <summary>
    /// Order matters: the index is stored first because the dungeon id, matching labels and awards
    /// below all read it. Example: index 2, m_OpenLevelList {20,40,60}, player level 45, gives 45
    /// &gt;= 60 false, so the three buttons are disabled.
    /// </summary>
    void OnDifficultyClick(int index)
    {
        if (m_DifficultiesBtns == null || index < 0 || index >= m_DifficultiesBtns.Count)
            return;

        m_DifficultyIndex = index;
        SetDifficultyBtnBg(m_DifficultyIndex, true);

        // Only dungeon activities fill m_OpenLevelList, so for other activities the enable state
        // is left to FlushUI.
        if (m_OpenLevelList != null && index < m_OpenLevelList.Count && EntityManager.Instance.GetUserEntity() != null)
            SetThreeBtnEnable(EntityManager.Instance.GetUserEntity().GetLevelValue() >= m_OpenLevelList[index] ? true : false);

        m_CurSelDungeonSheetID = ActivityManager.GetInstance().GetDungeonSheetId(m_CurrentActivitySheet, m_DifficultyIndex);
        FlushMatchingBtn(null);
        FlushAward(m_CurrentActivitySheet, m_DifficultyIndex);
    }

    void OnBtnFriend()
    {
        if (m_CurrentActivitySheet == null)
        {
            return;
        }
        // Sends the selected dungeon id, the activity's counter type and its display name.
        TeamManager.GetInstance().SendFriend(m_CurSelDungeonSheetID, (uint)m_CurrentActivitySheet.GetCounterType(),m_CurrentActivitySheet.GetName());
    }

    void OnBtnFight()
    {
        ActivityManager.GetInstance().TryBeginBattle(m_CurrentActivitySheet, m_DifficultyIndex);
    }

    void OnBtnMatch()
    {
        // For dungeon activities, the chosen dungeon is stored under the activity name. FlushUI
        // reads it back with GetRecordActive under the same name to pick the initial difficulty
        // next time.
        if (m_CurrentActivitySheet != null && m_CurrentActivitySheet.sheetID != null && m_CurrentActivitySheet.GetCounterType() == (uint)ECounterType.CT_Dungeon)
        {
            ActivityManager.GetInstance().SetRecordActive(m_CurrentActivitySheet.sheetID.Name, m_CurSelDungeonSheetID);
        }
        ActivityManager.GetInstance().MatchTeam(m_CurrentActivitySheet, m_CurSelDungeonSheetID, m_CurrentActivitySheet.GetName(),m_DifficultyIndex,true);
    }

    void OnBtnOK2()
    {
        if (m_CurrentActivitySheet == null)
        {
            return;
        }

        // The activity is started before the panel closes, and m_OpenOtherUI is set only after the
        // close call.
        ActivityManager.GetInstance().BeginActivity(m_CurrentActivitySheet, m_CurSelDungeonSheetID,m_DifficultyIndex);
        OnClickCloseBtn();

        ActivityManager.GetInstance().m_OpenOtherUI = true;
    }
    /// <summary>
    /// If the cost is not covered, opens "mall_panel" with parameters "1" and "0" instead of
    /// applying; otherwise forwards the selection to BeginApply.
    /// </summary>
    private void BeginApplay()
    {
        if (m_CostEnough == false)
        {
            List<string> param = new List<string>();
            param.Add("1");//可否点击唤出主界面
            param.Add("0");
            GameUIManager.instance.ShowWindow("mall_panel", true, param);
            return;
        }
        else
        {
            ActivityManager.GetInstance().BeginApply(m_CurrentActivitySheet, m_CurSelDungeonSheetID,m_DifficultyIndex);
        }
    }

    void SetDifficultyBtnBg(int index, bool lvOK)
    {
        if (m_DifficultiesBtns == null || m_DifficultiesBgSelects == null || m_DifficultiesBgNormals == null)
            return;

        // Shows the select background for the button at index and the normal one for all others;
        // index -1 leaves every button showing normal. Entries with a missing background are
        // skipped.
        for (int i = 0; i < m_DifficultiesBtns.Count; ++i)
        {
                if (m_DifficultiesBtns[i] == null || i >= m_DifficultiesBgSelects.Count || i >= m_DifficultiesBgNormals.Count ||
                    m_DifficultiesBgNormals[i] == null || m_DifficultiesBgSelects[i] == null)
                    continue;

                m_DifficultiesBgSelects[i].gameObject.SetActive(i == index ? true : false);
                m_DifficultiesBgNormals[i].gameObject.SetActive(i == index ? false : true);
        }
    }
    
    void FlushUI()
    {
        // The sheet is looked up again on every show. If it or its sheetID is null, nothing below
        // runs and the widgets keep their previous contents.
        m_CurrentActivitySheet = SheetManager.GetInstance().GetActivityEntrySheet(m_SheetName);
        if (m_CurrentActivitySheet == null || m_CurrentActivitySheet.sheetID == null)
        {
            return;
        }

        // The activity-wide open level drives the single label and the enable state for activities
        // that are not dungeons.
        int openLevel = ActivityManager.GetInstance().GetActiveOpenLevel(m_CurrentActivitySheet.sheetID.ID);

        //填充界面
        int initIndex = 0;
        // Dungeon activities start on the recorded dungeon's difficulty and get one level per
        // difficulty. Other activities get a one-entry list, so only the first difficulty button
        // stays visible.
        if (m_CurrentActivitySheet.GetCounterType() == (uint)T3GameClient.ECounterType.CT_Dungeon)
        {
            uint DungeonSheetId = ActivityManager.GetInstance().GetRecordActive(m_CurrentActivitySheet.sheetID.Name);
            initIndex = ActivityManager.GetInstance().GetDifIndexByDungeonDif(m_CurrentActivitySheet.sheetID.Name, DungeonSheetId);

            ShowThreeBtnsUI();
        }
        else
        {
            m_DifficultyIndex = -1;

            List<int> openLevelList = new List<int>();
            openLevelList.Add(openLevel);
            SetDifBtnsLabelValue(openLevelList);
        }

        // Selecting the initial difficulty here also sets the backgrounds, the dungeon id and the
        // award slots.
        OnDifficultyClick(initIndex);
        
        // The experience section is hidden first and shown again only when the sheet name matches
        // Setting.ActivityShowExpSheetName, so it never lingers from a previous activity.
        if (m_ExpGo != null)
        {
            m_ExpGo.SetActive(false);
        }

        if (m_CurrentActivitySheet.sheetID.Name == Setting.ActivityShowExpSheetName)
        {
            if (m_ExpGo != null)
            {
                m_ExpGo.SetActive(true);
            }

            if (m_ExpGameItem != null)
            {
                ItemSheet expItemSheet = SheetManager.GetInstance().GetItemSheet(Setting.ActivityShowExpItemSheetName);
                int expItemCount = PlayerInvManager.GetInstance().GetItemCount(Setting.ActivityShowExpItemSheetName, TItemAssemble.enBagEquip);
                m_ExpGameItem.SetSheet(expItemSheet, expItemCount);
            }

            if (m_ExpLabel != null)
            {
                // The "ExpDouble" format string receives Setting.ActivityShowExpDouble as its {0}
                // argument.
                m_ExpLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ExpDouble"), Setting.ActivityShowExpDouble);
            }
        }
      
        if (m_TitleLabel != null)
        {
            // The [b]...[/b] tags are NGUI bold markup around the activity name.
            m_TitleLabel.text = string.Format("[b]{0}[/b]",m_CurrentActivitySheet.GetName());
        }
        
        if (m_DescLabel != null)
        {
            m_DescLabel.text = m_CurrentActivitySheet.GetDescription();
        }
        if (m_OpenTimeLabel != null)
        {
            m_OpenTimeLabel.text = ActivityManager.GetInstance().GetActivityOpenTime(m_CurrentActivitySheet);
        }

        // Recomputed from the current index; the one-button branch below checks it for 0.
        m_CurSelDungeonSheetID = ActivityManager.GetInstance().GetDungeonSheetId(m_CurrentActivitySheet, m_DifficultyIndex);

        // If either button container is missing, the method returns here and skips ShowActCostInfo
        // as well.
        if (m_OkBtn == null || m_ThreeBtnGo == null)
        {
            return;
        }

        // A button count of 1 shows only the OK button, and 3 shows only the three-button group.
        // Any other value leaves both as they were.
        if (m_CurrentActivitySheet.GetBtnNum() == 1)
        {
            if (m_OkBtn != null)
            {
                m_OkBtn.gameObject.SetActive(true);
            }
            if (m_ThreeBtnGo != null)
            {
                m_ThreeBtnGo.SetActive(false);
            }
            SetOneBtnEnable(EntityManager.Instance.GetUserEntity().GetLevelValue() >= openLevel ? true : false);

            // With no dungeon id, FlushMatchingBtn returns early without touching this label, so
            // its text is set here instead.
            if(m_OneBtnMatchingLabel != null && m_CurSelDungeonSheetID == 0u)
                m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BeginApply");

            FlushMatchingBtn(null);
        }
        else if (m_CurrentActivitySheet.GetBtnNum() == 3)
        {
            if (m_OkBtn != null)
            {
                m_OkBtn.gameObject.SetActive(false);
            }
            if (m_ThreeBtnGo != null)
            {
                m_ThreeBtnGo.SetActive(true);
            }

            SetThreeBtnEnable(EntityManager.Instance.GetUserEntity().GetLevelValue() >= openLevel ? true : false);

            FlushMatchingBtn(null);
        }

        ShowActCostInfo();
    }

    void ShowActCostInfo()
    {
        if (m_CurrentActivitySheet == null)
        {
            if(m_CostItemGo != null)
                m_CostItemGo.SetActive(false);
            return;
        }

        ItemSheet costItemInfo = null;
        int needCostNum = 0;
        int myHaveNum = 0;

        // Fills the cost item sheet, the required amount and the held amount through the ref
        // parameters. A null item means the activity has no cost, and the cost panel is hidden.
        ActivityManager.GetInstance().GetActivityCostItem(m_CurrentActivitySheet, m_DifficultyIndex, ref costItemInfo, ref needCostNum, ref myHaveNum);
        if (m_CostItemGo == null)
            return;

        if (costItemInfo == null)
        {
            m_CostItemGo.SetActive(false);
            return;
        }

        // For bound yuanbao, the held amount is replaced by the player's bound-yuanbao money
        // balance.
        if (costItemInfo.m_ItemType == TItemType.BoundYuanbao)
        {
            myHaveNum = MoneyManger.GetInstance().GetMoneyValue(Common.TConsumeType.BoundYuanBao);
        }

        
        m_CostItemGo.SetActive(true);
        if (m_CostItemNum != null)
        {
            m_CostItemNum.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("EveryCost");
            
        }

        // Example: need 10, have 7, gives 7 >= 10 false, so BeginApplay would open the mall.
        m_CostEnough = myHaveNum >= needCostNum ? true : false;

        if (m_CostItem != null)
        {
            m_CostItem.SetSheet(costItemInfo, myHaveNum, needCostNum);
        }
    }

    void SetThreeBtnEnable(bool enable)
    {
        // If any of the three buttons is missing, none of them is changed.
        if (mBtnFriend1 == null || mBtnFight1 == null || mBtnMatch1 == null)
        {
            return;
        }

        mBtnFriend1.isEnabled = enable;
        mBtnFight1.isEnabled = enable;
        mBtnMatch1.isEnabled = enable;
    }

    void SetOneBtnEnable(bool enable)
    {
        if (m_OkBtn != null)
        {
            m_OkBtn.isEnabled = enable;
        }
    }

    void ShowThreeBtnsUI()
    {
        if (m_CurrentActivitySheet == null || m_DifficultiesBtns == null)
            return;

        //活动的副本id
        string dgTimeId = m_CurrentActivitySheet.GetCounterParam();

        DgShareTimeSheet dgTimeSheet = SheetManager.GetInstance().GetDgShareTimeSheet(dgTimeId);
        if (dgTimeSheet == null)
            return;

        DfnDgWithDifficulty[] dfns = dgTimeSheet.DungeonList;
        if (dfns == null)
            return;

        // At most one level per button. Example: 5 dungeons and 4 buttons gives 4 entries. Null or
        // unknown dungeons are skipped and add no entry.
        int minNum = Mathf.Min(dfns.Length, m_DifficultiesBtns.Count);
        m_OpenLevelList.Clear();

        for (int i = 0; i < minNum; ++i)
        {
            if (dfns[i] == null)
                continue;

            DungeonSheet dungeonSheet = SheetManager.GetInstance().GetDungeonSheet(dfns[i].DungeonName);
            if (dungeonSheet == null)
                continue;

            int levelValue = dungeonSheet.LevelValue;
            m_OpenLevelList.Add(levelValue);
        }

        SetDifBtnsLabelValue(m_OpenLevelList);
    }

    /// <summary>
    /// First loop: each button with a level is shown, labelled with that level, and coloured
    /// PkgSetting.MainTitle if the player meets it or red if not. Second loop: the buttons past the
    /// end of the list are hidden. Example: levels {30} with 4 buttons shows button 0 and hides
    /// buttons 1 to 3.
    /// </summary>
    void SetDifBtnsLabelValue(List<int> levelValues)
    {
        if (m_DifficultiesBtns == null || m_DifficultiesLabels == null)
            return;

        UserEntity myEntity = EntityManager.Instance.GetUserEntity();
        if (myEntity == null)
            return;
        int myLevel = myEntity.GetLevelValue();

        bool levelOk = false;
        int i = 0;
        for (; i < levelValues.Count; ++i)
        {
            if (i >= m_DifficultiesBtns.Count || m_DifficultiesBtns[i] == null || i >= m_DifficultiesLabels.Count || m_DifficultiesLabels[i] == null)
                continue;

            levelOk = myLevel >= levelValues[i] ? true : false;

            m_DifficultiesLabels[i].color = levelOk ? PkgSetting.MainTitle : Color.red;
            m_DifficultiesLabels[i].text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("needLevel"), levelValues[i]);
            m_DifficultiesBtns[i].gameObject.SetActive(true);
        }
        // i continues from levelValues.Count, so only the buttons beyond the list are hidden.
        for (; i < m_DifficultiesBtns.Count; ++i)
        {
            if (m_DifficultiesBtns[i] == null)
                continue;

            m_DifficultiesBtns[i].gameObject.SetActive(false);
        }
    }

    void FlushAward(ActivityEntrySheet entrySheet, int difIndex)
    {
        if (m_AwardItems == null || entrySheet == null)
            return;

        List<string> rewardItemNames = new List<string>();

        // Dungeon activities with a selected difficulty show that dungeon's reward-show items; all
        // other cases use the activity sheet's award names.
        if (entrySheet.GetCounterType() == (uint)ECounterType.CT_Dungeon && difIndex != -1)
        {
            //获得副本表中的数据项
            DgShareTimeSheet dgTimeSheet = SheetManager.GetInstance().GetDgShareTimeSheet(entrySheet.GetCounterParam());
            if (dgTimeSheet != null && dgTimeSheet.DungeonList != null && difIndex < (dgTimeSheet.DungeonList).Length && dgTimeSheet.DungeonList[difIndex] != null)
            {
                DungeonSheet dgSheet = SheetManager.GetInstance().GetDungeonSheet(dgTimeSheet.DungeonList[difIndex].DungeonName);
                if (dgSheet != null)
                {
                    // The list is the dungeon sheet's own instance and is only read below.
                    rewardItemNames = dgSheet.mRewardShowItemsSheetName;
                }
            }
        }
        else
        {
            if (entrySheet.GetAwardSheetNames() != null)
            {
                for (int i = 0; i < entrySheet.GetAwardSheetNames().Length; ++i)
                {
                    rewardItemNames.Add(entrySheet.GetAwardSheetNames()[i]);
                }
            }
        }

        // b is shared between both loops, so the second loop hides every slot after the last one
        // filled. Example: 2 names and 3 slots shows slots 0 and 1 and hides slot 2.
        int b = 0;
        if (rewardItemNames != null)
        {
            for (int minNum = Mathf.Min(rewardItemNames.Count, m_AwardItems.Count); b < minNum; ++b)
            {
                if (string.IsNullOrEmpty(rewardItemNames[b]))
                    continue;
  
                ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(rewardItemNames[b]);
                if (m_AwardItems[b] != null)
                {
                    m_AwardItems[b].gameObject.SetActive(true);
                    m_AwardItems[b].SetSheet(itemSheet, false);
                }
            }
        }

        for (; b < m_AwardItems.Count; ++b)
        {
            if (m_AwardItems[b] == null)
                continue;

            m_AwardItems[b].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs both as the GERefreshMacth handler and by direct call; the event argument is not read.
    /// Both labels, a selected dungeon id and a loaded sheet are required.
    /// </summary>
    void FlushMatchingBtn(ClientEvent eve)
    {
        if (m_MatchingLabel == null || m_CurSelDungeonSheetID == 0 || m_CurrentActivitySheet == null || m_OneBtnMatchingLabel == null)
            return;

        // While matching is in progress for this dungeon and counter type, both labels show their
        // cancel texts.
        if (TeamManager.GetInstance().IsMatching(m_CurSelDungeonSheetID, (ECounterType)m_CurrentActivitySheet.GetCounterType()))
        {
            m_MatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_cancle_join");
            m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_cancel");
        }
        else
        {
            m_MatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pve_join");

            // The join parameter is split on ':'. It needs at least three parts, with the second
            // part equal to the numeric value of UI_OpenDungeonManorPanel, for the dungeon-entry
            // label to be used.
            string[] strs = m_CurrentActivitySheet.GetJoinParam().Split(':');
            if (strs != null && strs.Length > 2 && strs[1] == ((int)EUIEventTypes.UI_OpenDungeonManorPanel).ToString())
            {              
                m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("DungeonEntry");
            }
            else
            {
                // Otherwise, an activity form value of 6 selects the "WildBossBtnLabel" text, and
                // every other form uses "BeginApply".
                if (m_CurrentActivitySheet.GetActForm() == 6)
                {
                    m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("WildBossBtnLabel");
                }
                else
                {
                    m_OneBtnMatchingLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BeginApply");
                }
            }
        }
    }
}
