/*
 * Drives a tabbed quest window in which each tab stands for one quest category. For the selected
 * category it lists quests from QuestMgrEx and shows one quest's progress text, description, up to
 * four rewards, and track and give-up buttons. Awake binds the widgets and subscribes SetQuest to
 * GERefreshTaskUI, which is the only way the detail area receives a quest. OnShow refreshes the
 * red dots, re-packs the visible tabs, picks a starting tab and subscribes four more refresh
 * events; OnRemove undoes all of this. The static mLastTab carries the chosen tab between panel
 * instances, and mListType tells PlushUIListView which category to load into
 * QuestMgrEx.mCurTabList. The track button turns the quest's state into an E=28 tag string that
 * ClientCommon.parseETag acts on, usually followed by closing the window.
 */
using System.Text;
using UnityEngine;
using System;
using System.Collections.Generic;

using Common;
using ZentaRix;
using T3GameClient;
using LorvoNor;
using BellaZo;
using GalsaTix;

internal class UIQuestPanel : GameUIPanelBase
{
    /// <summary>
    /// Tab identifiers kept in mLastTab. OnShow also casts an integer from its show parameter
    /// straight to this type, so any value without a case in its switch (including 0 and 1024)
    /// selects no tab.
    /// </summary>
    enum TTabMission
    {
        enDefalult = 0,
        enZhuxian = 1,
        enZhixian = 2,
        enDaily = 3,
        enXianmeng = 4,
        enShiMen = 5,
        enBianjing = 6,
        enActive = 7,
        enUnknown = 1024,
    }

    /// <summary>
    /// Number of tabs that UpdateTabPos can hide and re-pack. The saved positions are indexed 0 to
    /// 5. The Zhuxian tab has no slot because UpdateTabPos never moves or hides it.
    /// </summary>
    const int mActiveTabCount = 6;
    /// <summary>
    /// Reward slots under the reward node, found as children named it0 to it3.
    /// </summary>
    const int mItemGridCount = 4;

    /// <summary>
    /// Track button. SetQuest sets its label text from the quest state.
    /// </summary>
    UIButton mButtonTrack;
    UIButton mButtonGiveup;

    ExUITab mTabZhuxian;
    ExUITab mTabDaily;
    ExUITab mTabZhixian;
    ExUITab mTabXianmeng;
    ExUITab mTabShiMen;
    ExUITab mTabBianjing;
    ExUITab mTabActive;

    UIListView mListview;

    /// <summary>
    /// Detail area (node P0). It is hidden when the current tab has no quests.
    /// </summary>
    GameObject mTaskInfoObj;

    GameObject objReward;

    UILabel mButtonTrackLbl;
    ExUIRichLabel mRLabelDesc;
    ExUIRichLabel mLabelProcess;

    /// <summary>
    /// Quest shown in the detail area. SetQuest sets it and ClearQuest clears it, and both button
    /// handlers return early while it is null.
    /// </summary>
    PBQuest mQuest;
    UIGameItemEx2[] mItemGrids = new UIGameItemEx2[mItemGridCount];

    /// <summary>
    /// Shared scratch builder, reset with Length = 0 before each use. It builds the grid child
    /// names in Awake and the tag strings in OnBtnTrackClicked.
    /// </summary>
    StringBuilderEx mStrBuilder = new StringBuilderEx();
    /// <summary>
    /// Category loaded by PlushUIListView. Only the tab click handlers set it, so it stays
    /// MISSION_TYPE_UNKNOWN until a tab handler runs.
    /// </summary>
    enQuestType mListType = enQuestType.MISSION_TYPE_UNKNOWN;

    /// <summary>
    /// Static, so the chosen tab outlives this panel instance. OnShow may overwrite it, and
    /// OnRemove resets it to the daily tab.
    /// </summary>
    static TTabMission mLastTab = TTabMission.enDaily;

    /// <summary>
    /// The "none" placeholder that PlushUIListView shows when the current category has no quests.
    /// </summary>
    GameObject mNull = null;

    /// <summary>
    /// Red-dot ("cue") children of each tab. FlushQuestState lights one when that category has a
    /// quest ready to commit.
    /// </summary>
    GameObject mZhuxianRed = null;
    GameObject mDailyRed = null;
    GameObject mZhixianRed = null;
    GameObject mXianmengRed = null;
    GameObject mShiMenRed = null;
    GameObject mBianjingRed = null;
    GameObject mActiveRed = null;
    /// <summary>
    /// Original local positions of the six movable tabs, stored in the order UpdateTabPos fills
    /// them: daily, Zhixian, ShiMen, Xianmeng, active, Bianjing.
    /// </summary>
    Vector3[] mDefaultPos = new Vector3[mActiveTabCount];

    /// <summary>
    /// Records whether the four events in SetEventListen are currently subscribed, so they are
    /// never added or removed twice in a row.
    /// </summary>
    bool mEveListen = false;

    /// <summary>
    /// Finds widgets by hierarchy path and wires their handlers. Every lookup is null-checked, so a
    /// missing child only leaves its field null. Red dots start hidden.
    /// </summary>
    void Awake()
    {
        UIButton CloseBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (null != CloseBtn)
        {
            EventDelegate.Set(CloseBtn.onClick, OnButtonCloseClicked);
        }

        mTabZhuxian = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab0");
        if (mTabZhuxian != null)
        {
            mTabZhuxian.OnClickHandler = OnTabZhuxianClicked;

            mZhuxianRed = ObjectCommon.GetChild(mTabZhuxian.gameObject, "cue", false);
            if (null != mZhuxianRed )
            {
                mZhuxianRed.SetActive(false);
            }
        }

        mTabDaily = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab1");
        if (mTabDaily != null)
        {
            mTabDaily.OnClickHandler = OnTabDailyClicked;
            mDailyRed = ObjectCommon.GetChild(mTabDaily.gameObject, "cue", false);
            if (null != mDailyRed)
            {
                mDailyRed.SetActive(false);
            }

            // Each movable tab stores its start position in the slot that matches its place in
            // UpdateTabPos's order, not its Tab number. For example, Tab4 (ShiMen) uses slot 2 and
            // Tab6 (active) uses slot 4.
            mDefaultPos[0] = mTabDaily.gameObject.transform.localPosition;
        }

        mTabZhixian = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab2");
        if (mTabZhixian != null)
        {
            mTabZhixian.OnClickHandler = OnTabZhixianClicked;
            mZhixianRed = ObjectCommon.GetChild(mTabZhixian.gameObject, "cue", false);
            if (null != mZhixianRed)
            {
                mZhixianRed.SetActive(false);
            }

            mDefaultPos[1] = mTabZhixian.gameObject.transform.localPosition;
        }

        mTabXianmeng = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab3");
        if (mTabXianmeng != null)
        {
            mTabXianmeng.OnClickHandler = OnTabXianmengClicked;
            mXianmengRed = ObjectCommon.GetChild(mTabXianmeng.gameObject, "cue", false);
            if (null != mXianmengRed)
            {
                mXianmengRed.SetActive(false);
            }
            mDefaultPos[3] = mTabXianmeng.gameObject.transform.localPosition;
        }

        mTabShiMen = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab4");
        if (mTabShiMen != null)
        {
            mTabShiMen.OnClickHandler = OnTabShiMenClicked;
            mShiMenRed = ObjectCommon.GetChild(mTabShiMen.gameObject, "cue", false);
            if (null != mShiMenRed)
            {
                mShiMenRed.SetActive(false);
            }

            mDefaultPos[2] = mTabShiMen.gameObject.transform.localPosition;
        }

        mTabBianjing = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab5");
        if (mTabBianjing != null)
        {
            mTabBianjing.OnClickHandler = OnTabBianjingClicked;
            mBianjingRed = ObjectCommon.GetChild(mTabBianjing.gameObject, "cue", false);
            if (null != mBianjingRed)
            {
                mBianjingRed.SetActive(false);
            }

            mDefaultPos[5] = mTabBianjing.gameObject.transform.localPosition;
        }

        mTabActive = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab6");
        if (mTabActive != null)
        {
            mTabActive.OnClickHandler = OnTabActiveClicked;
            mActiveRed = ObjectCommon.GetChild(mTabActive.gameObject, "cue", false);
            if (null != mActiveRed)
            {
                mActiveRed.SetActive(false);
            }

            mDefaultPos[4] = mTabActive.gameObject.transform.localPosition;
        }

        GameObject cAnchor = ObjectCommon.GetChild(gameObject, "cAnchor", false);
        if (null == cAnchor)
        {
            // Without cAnchor the method returns here. The list, the detail area and the "none"
            // node then stay null, and SetQuest is never subscribed to GERefreshTaskUI.
            return;
        }

        mListview = ObjectCommon.GetChildComponent<UIListView>(cAnchor, "List/sv/ListView");
        
        mTaskInfoObj = ObjectCommon.GetChild(cAnchor, "P0", false);

        if (mTaskInfoObj != null)
        {
             objReward = ObjectCommon.GetChild(mTaskInfoObj, "reward", false);
             if (objReward != null)
             {
                 for (int i = 0; i < mItemGridCount; ++i)
                 {
                     // Builds the names it0 to it3 and attaches a UIGameItemEx2 to each of those
                     // children. Clicking a slot opens that item's tooltip through OnItemClick.
                     mStrBuilder.Length = 0;
                     mStrBuilder.AppendFormat("it{0}", i.ToString());
                     mItemGrids[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(objReward, mStrBuilder.ToString());
                     if (mItemGrids[i] != null)
                     {
                         mItemGrids[i].SetOnClicked(OnItemClick);
                     }
                 }
             }

             mButtonTrack = ObjectCommon.GetChildUIButton(mTaskInfoObj, "Btn0");
             if (null != mButtonTrack)
             {
                 EventDelegate.Set(mButtonTrack.onClick, OnBtnTrackClicked);
                 mButtonTrackLbl = ObjectCommon.GetChildComponent<UILabel>(mButtonTrack.gameObject, "Label");
             }

             mButtonGiveup = ObjectCommon.GetChildUIButton(mTaskInfoObj, "Btn1");
             if (null != mButtonGiveup)
             {
                 EventDelegate.Set(mButtonGiveup.onClick, OnBtnGiveupClicked);
             }

            mLabelProcess = ObjectCommon.GetChildRichLabel(mTaskInfoObj, "rl0");
            if (mLabelProcess != null)
            {
                GameObject objNodes = ObjectCommon.GetChild(mLabelProcess.gameObject, "Nodes",false);
                if (null != objNodes)
                {
                    // Clicking the Nodes child of the progress label runs the label's own text
                    // through parseETag, via OnClickTag.
                    UIEventListener.Get(objNodes).onClick = OnClickTag;
                }
            }

            mRLabelDesc = ObjectCommon.GetChildRichLabel(mTaskInfoObj, "rl1");
        }

        mNull = ObjectCommon.GetChild(cAnchor, "none", false);
        if(null != mNull )
        {
            mNull.SetActive(false);
        }
        // Subscribed here rather than in SetEventListen, so SetQuest stays registered from Awake
        // until OnRemove, whether or not the panel is shown.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshTaskUI, SetQuest);
    }

    /// <summary>
    /// Tear-down path. It drops widget references, clears the reward grids, resets the remembered
    /// tab, and removes the subscriptions made by Awake and OnShow.
    /// </summary>
    public override void OnRemove()
    {
        mTabActive = null;
        mActiveRed = null;
        mBianjingRed = null;
        mTabBianjing = null;
        mButtonTrack = null;
        mButtonGiveup = null;

        mTabZhuxian = null;
        mTabDaily = null;
        mTabZhixian = null;
        mTabXianmeng = null;

        mListview = null;
        mRLabelDesc = null;
        mStrBuilder = null;
        mLabelProcess = null;
        mQuest = null;

        mButtonTrackLbl = null;

        mNull = null;

        mZhuxianRed = null;
        mDailyRed = null;
        mZhixianRed = null;
        mXianmengRed = null;
        mShiMenRed = null;

        for (int i = 0; i < mItemGridCount; ++i)
        {
            if (mItemGrids[i] == null)
            {
                continue;
            }
            mItemGrids[i].Clear();
        }

        // Runs after each grid's own Clear. Once the array is emptied, later null checks skip
        // every slot.
        Array.Clear(mItemGrids, 0, mItemGridCount);

        // Resets the static tab, so the next panel instance starts from the daily tab unless
        // OnShow picks another.
        mLastTab = TTabMission.enDaily;
        SetEventListen(false);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshTaskUI, SetQuest);
    }

    /// <summary>
    /// Runs each time the panel is shown. Red dots and tab layout are refreshed first, then the
    /// starting tab is chosen, then the refresh events are subscribed.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        FlushQuestState();
        UpdateTabPos();
        var lstTabStr = showParam as List<string>;
        // With no tab requested, GetQuestTabState picks the first category that has a commit-ready
        // quest. If no category has one, mLastTab keeps its previous value.
        if (lstTabStr == null || lstTabStr.Count<=0)
            GetQuestTabState(ref mLastTab);
        else
        {
            try
            {
                // Only the first string is used. Convert.ToInt32 throws on non-numeric or
                // out-of-range text such as "abc", which falls back to GetQuestTabState. A numeric
                // value is cast without any range check.
                mLastTab = (TTabMission)Convert.ToInt32(lstTabStr[0]);
            }
            catch (Exception ex)
            {
                GetQuestTabState(ref mLastTab);
                DebugLog.LogException(ex.Message);
            }

            lstTabStr = null;
        }

        // This switch only sets the tab widget's pressed flag. mListType and the list contents are
        // changed only by the OnTab...Clicked handlers.
        switch (mLastTab)
        {
            case TTabMission.enZhuxian:
                {
                    if (mTabZhuxian != null)
                        mTabZhuxian.pressed = true;
                    break;
                }
            case TTabMission.enZhixian:
                {
                    if (mTabZhixian != null)
                        mTabZhixian.pressed = true;
                    break;
                }
            case TTabMission.enDaily:
                {
                    // The daily tab is hidden while the QuestDaily window is not opened (see
                    // UpdateTabPos), so the Zhuxian tab is pressed instead. mLastTab is not
                    // changed by this fallback.
                    if (Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestDaily))
                    {
                        if (mTabDaily != null)
                        {
                            mTabDaily.pressed = true;
                        }
                    }
                    else
                    {
                        if (mTabZhuxian != null)
                        {
                            mTabZhuxian.pressed = true;
                        }
                    }


                    break;
                }
            case TTabMission.enXianmeng:
                {
                    if (mTabXianmeng != null)
                        mTabXianmeng.pressed = true;
                    break;
                }
            case TTabMission.enShiMen:
                {
                    if (mTabShiMen != null)
                        mTabShiMen.pressed = true;
                    break;
                }
            case TTabMission.enBianjing:
                {
                    if (mTabBianjing != null)
                        mTabBianjing.pressed = true;
                    break;
                }
            case TTabMission.enActive:
                {
                    if (mTabActive != null)
                        mTabActive.pressed = true;
                    break;
                }
            default:
                {
                    break;
                }
        }

        // Subscribes after the tab is chosen. SetEventListen ignores the call when already
        // listening, so repeated OnShow calls add no duplicate handlers.
        SetEventListen(true);
    }

    /// <summary>
    /// Nothing is unsubscribed on close. The refresh events stay live until OnRemove.
    /// </summary>
    public override void OnClose()
    {
    }

    /// <summary>
    /// Adds or removes the four refresh handlers as one set. mEveListen records the current state
    /// so that each direction runs at most once in a row.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen) return;
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEDailyChanged, this.OnQuestDailyChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushQuestState, this.OnQuestChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEWindowStateChange, this.OnTabStateChanged);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshDailyProcess, this.OnDailyChanged);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushQuestState, this.OnQuestChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEDailyChanged, this.OnQuestDailyChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEWindowStateChange, this.OnTabStateChanged);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshDailyProcess, this.OnDailyChanged);
        }
        mEveListen = bListen;
    }

    void OnClickTag(GameObject go)
    {
        // The progress label's text is treated as tag markup. Empty or missing text does nothing.
        if (mLabelProcess != null && !string.IsNullOrEmpty(mLabelProcess.text))
        {
            ClientCommon.parseETag(mLabelProcess.text);
        }
    }

    /// <summary>
    /// Shows the tooltip for the clicked reward slot's sheet. A slot without a sheet shows nothing.
    /// </summary>
    void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }

        ItemSheet itemsheet = obj.GetSheet();
        if (null != itemsheet)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemsheet, ShowTipsType.STT_ItemSheet);
        }
    }

    void OnQuestDailyChanged(ClientEvent eve)
    {
        // Daily data changes matter only for the daily, active and Bianjing tabs. Other tabs skip
        // both the red-dot refresh and the list rebuild.
        if (mLastTab == TTabMission.enDaily || mLastTab == TTabMission.enActive || mLastTab == TTabMission.enBianjing)
        {
            FlushQuestState();
            PlushUIListView();
        }
        
    }

    /// <summary>
    /// Any quest state change refreshes the red dots and rebuilds the current tab's list. A
    /// non-empty list then selects its first entry.
    /// </summary>
    void OnQuestChanged(ClientEvent eve)
    {
        FlushQuestState();
        PlushUIListView();
    }
    /// <summary>
    /// Refreshes the existing list items in place through ChangeAllItem, without clearing them or
    /// changing their count.
    /// </summary>
    void OnDailyChanged(ClientEvent eve)
    {
        if (mListview == null)
        {
            return;
        }
        mListview.ChangeAllItem();
    }
    /// <summary>
    /// Window open states decide which tabs are visible, so any window state change re-packs the
    /// tabs.
    /// </summary>
    void OnTabStateChanged(ClientEvent eve)
    {
        UpdateTabPos();
    }

    /// <summary>
    /// Shows each movable tab only if its window is opened, and packs the visible tabs into the
    /// saved slots from slot 0 in a fixed order. Example: daily closed, Zhixian and ShiMen open
    /// gives Zhixian slot 0 (daily's original spot) and ShiMen slot 1. Hidden tabs keep their last
    /// position.
    /// </summary>
    void UpdateTabPos()
    {
        if (mDefaultPos == null)
        {
            return;
        }
        // Next free slot. Only six tabs can increment it, so it never passes the end of
        // mDefaultPos.
        int nCount = 0;

        if (mTabDaily != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestDaily);
            mTabDaily.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabDaily.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }

        if (mTabZhixian != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestZhixian);
            mTabZhixian.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabZhixian.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }
        
        if (mTabShiMen != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestShiMen);
            mTabShiMen.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabShiMen.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }

        if (mTabXianmeng != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestActivity);
            mTabXianmeng.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabXianmeng.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }

        if (mTabActive != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestFestival);
            mTabActive.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabActive.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }

        if (mTabBianjing != null)
        {
            bool bOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Window.QuestBianDaily);
            mTabBianjing.gameObject.SetActive(bOpen);
            if (bOpen)
            {
                mTabBianjing.gameObject.transform.localPosition = mDefaultPos[nCount];
                nCount++;
            }
        }
    }

    void OnButtonCloseClicked()
    {
		// Closes through the UI manager's rollback path using the window name "task_panel". Most
		// track actions below end with the same call.
		GameUIManager.instance.CloseWindowToRollback("task_panel");
    }

    void OnButtonHelpClicked (GameObject button)
    {

    }

    /// <summary>
    /// Turns the selected quest into an action based on its state. New quests route to the
    /// accepting NPC. Commit-ready quests route to the committing NPC, except daily kinds, which
    /// commit at once. Quests in any other state go by event type. Most paths finish by passing
    /// mStrBuilder to parseETag and closing the window.
    /// </summary>
    void OnBtnTrackClicked()
    {
        if (mQuest == null)
        {
            return;
        }

        if (mQuest.quest_state == (uint)QuestState.QS_New)
        {
            mStrBuilder.Length = 0;
            PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mQuest.npc_accept);
            if (npcInfo != null)
            {
                // Tag fields are map, x, y, quest id, scene type and accepting NPC alias, with the
                // localized "quest_goto_accept" text as the link body. If the NPC is not found,
                // the builder holds only that text and no tag.
                mStrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>", "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, mQuest.quest_id, (int)ETAGSCENE.TundraType, mQuest.npc_accept, StringManagerParser.instance().GetStaticStringVal("quest_goto_accept"));
            }
            else
            {
                mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("quest_goto_accept"));
            }
        }
        else if (mQuest.quest_state == (uint)QuestState.QS_CanBeSumbit)
        {
            // Daily and Bianjing daily quests are committed directly, and the panel stays open.
            if(mQuest.quest_type == (uint)DataCommon.QuestType.EveryDayActive ||mQuest.quest_type == (uint)DataCommon.QuestType.BianjingDaily)
            {
                Singleton<QuestMgrEx>.GetInstance().CommitDaily(mQuest.quest_id);
                return;
            }
            mStrBuilder.Length = 0;
            PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mQuest.npc_commit);
            if (npcInfo != null)
            {
                // Same tag layout as the accept case, plus three trailing fields: the NPC name
                // key, the quest camp and the commit NPC's camp. Argument {7}, the localized NPC
                // name, is the link body.
                mStrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6},{8},{9},{10}>{7}</E>", "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, mQuest.quest_id, (int)ETAGSCENE.TundraType, mQuest.npc_commit, Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.npc_name), npcInfo.npc_name, mQuest.camp.ToString(), mQuest.npc_commit_camp.ToString());
            }
            else
            {
                mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
            }
        }
        else
        {
            // Screenshot quests open the photo panel and send an award request. Nothing is parsed,
            // and this method does not close the task panel.
            if (mQuest.event_type == (uint)EGameEventTypes.SCREENSHOT)
            {
                GameUIManager.instance.ShowWindow("photograph_panel", true);
                MsgQuest.SendAwardCan(mQuest.quest_id);
                return; 
            }

            // Script quests only record the current quest id, then continue into the normal
            // navigation path below.
            if (mQuest.event_type == (uint)EGameEventTypes.SCRIPT)
            {
                if (null == mQuest)
                    return;

                Singleton<QuestMgrEx>.GetInstance().SetCurQuestID(mQuest.quest_id);
            }

            // Conversation quests build a ConversationType tag from goal.dyn_str.str_params,
            // reading entries 0 to 4, and return after parsing it.
            if (mQuest.event_type == (uint)EGameEventTypes.CONVERSATION)
            {
                // conversation based delivery
                if (null == mQuest || null == mQuest.goal || null == mQuest.goal.dyn_str || null == mQuest.goal.dyn_str.str_params)
                    return;

                mStrBuilder.Length = 0;
                // Field order is params 0, 1 and 2, then param 4, the scene type, the commit NPC,
                // and param 3 with creature_name turned into creature. Localized param 3 is the
                // link body, and no leading text comes before the newline.
                mStrBuilder.AppendFormat("\n<E=28,{0},{1},{2},{3},{4},{5},{6}>{7}</E>", mQuest.goal.dyn_str.str_params[0].param_str,
                       mQuest.goal.dyn_str.str_params[1].param_str, mQuest.goal.dyn_str.str_params[2].param_str,
                        mQuest.goal.dyn_str.str_params[4].param_str, (int)ETAGSCENE.ConversationType, mQuest.npc_commit, GetNPCEntityStr(mQuest.goal.dyn_str.str_params[3].param_str),
                        Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.goal.dyn_str.str_params[3].param_str)
                        );

                ClientCommon.parseETag(mStrBuilder.ToString());
                Singleton<QuestMgrEx>.GetInstance().SetCurQuestID(mQuest.quest_id);
                GameUIManager.instance.CloseWindowToRollback("task_panel");
                return;
            }

            // normal nav-able quests
            if ((mQuest.quest_type != (uint)DataCommon.QuestType.EveryDayActive)&&(mQuest.quest_type != (uint)DataCommon.QuestType.BianjingDaily))
            {
                // Quest types other than the two daily kinds raise GEChangeTrack carrying the
                // quest.
                ClientEvent ecMapChange = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                if (ecMapChange != null)
                {
                    ecMapChange.AddParameter(mQuest);
                }
            }

            // If the localized quest description parses as a tag, that handles the action and the
            // window closes. Otherwise a target string is built below.
            if (ClientCommon.parseETag(Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.quest_desc)))
            {
                GameUIManager.instance.CloseWindowToRollback("task_panel");
                return;
            }
            
            // Item-commit quests route to the committing NPC. All other event types use the
            // localized goal text as the tag source.
            if (mQuest.event_type == (uint)EGameEventTypes.COMMIT_ITEM)
            {
                mStrBuilder.Length = 0;
                PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mQuest.npc_commit);
                if (npcInfo != null)
                {
                    mStrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>", "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, mQuest.quest_id, (int)ETAGSCENE.TundraType, mQuest.npc_commit, Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.npc_name));
                }
                else
                {
                    mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
                }
            }
            else
            {
                mStrBuilder.Length = 0;
                mStrBuilder.Append(Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.goal.dyn_str));
            }
        }

        // Parses whatever the chosen branch left in the builder, then closes the panel.
        ClientCommon.parseETag(mStrBuilder.ToString());
        GameUIManager.instance.CloseWindowToRollback("task_panel");
    }

    /// <summary>
    /// New quests and quests with may_giveup false cannot be abandoned here. Otherwise QuestMgrEx
    /// performs the abandon.
    /// </summary>
    void OnBtnGiveupClicked()
    {
        if (mQuest == null)
        {
            return;
        }

        if (mQuest.quest_state == (uint)QuestState.QS_New)
        {
            return;
        }
        else
        {
            if (!mQuest.may_giveup)
            {
                return;
            }

            Singleton<QuestMgrEx>.GetInstance().AbandonQuest(mQuest.quest_id);
        }
    }

    /// <summary>
    /// Each tab handler clears the detail area, records its tab and quest category, and reloads the
    /// list. This tab loads MISSION_TYPE_HUODONG.
    /// </summary>
    void OnTabActiveClicked(ExUIWidget sender)
    {
        ClearQuest();
        // 设置Tab切换状态
        mLastTab = TTabMission.enActive;
        mListType = enQuestType.MISSION_TYPE_HUODONG;
        PlushUIListView();
    }

    void OnTabBianjingClicked(ExUIWidget sender)
    {
        ClearQuest();
        mLastTab = TTabMission.enBianjing;
        mListType = enQuestType.MISSION_TYPE_BIANJING;
        PlushUIListView();
    }

    void OnTabShiMenClicked(ExUIWidget sender)
    {
        ClearQuest();
        mLastTab = TTabMission.enShiMen;
        mListType = enQuestType.MISSION_TYPE_SHIMEN;
        PlushUIListView();
    }

    /// <summary>
    /// Zhuxian tab, which loads MISSION_TYPE_ZHENGZHUAN. OnShow also presses it as a fallback when
    /// the daily window is not opened.
    /// </summary>
    void OnTabZhuxianClicked(ExUIWidget sender)
    {
        ClearQuest();
        // 设置Tab切换状态
        mLastTab = TTabMission.enZhuxian;
        mListType = enQuestType.MISSION_TYPE_ZHENGZHUAN;
        PlushUIListView();
    }

    void OnTabZhixianClicked(ExUIWidget sender)
    {
        ClearQuest();
        // 设置Tab切换状态
        mLastTab = TTabMission.enZhixian;
        mListType = enQuestType.MISSION_TYPE_ZHIXIAN;
        PlushUIListView();
    }

    void OnTabXianmengClicked(ExUIWidget sender)
    {
        ClearQuest();
        // 设置Tab切换状态
        mLastTab = TTabMission.enXianmeng;
        mListType = enQuestType.MISSION_TYPE_JUNTUAN;
        PlushUIListView();
    }

    void OnTabDailyClicked(ExUIWidget sender)
    {
        ClearQuest();
        // 设置Tab切换状态
        mLastTab = TTabMission.enDaily;
        mListType = enQuestType.MISSION_TYPE_DAILY;

        PlushUIListView();
    }

    /// <summary>
    /// Reloads the list for mListType. The fetched list is stored on QuestMgrEx as mCurTabList
    /// rather than locally, and only its count is passed to AddItem, so the quests themselves stay
    /// in that shared field.
    /// </summary>
    void PlushUIListView()
    {
        if (mListview == null)
        {
            return;
        }

        mListview.Clear();

        Singleton<QuestMgrEx>.GetInstance().mCurTabList = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(mListType);

        // A null or empty list shows the "none" placeholder, hides the detail area and leaves the
        // list empty. The detail labels are not cleared here; the tab handlers call ClearQuest
        // first.
        if (Singleton<QuestMgrEx>.GetInstance().mCurTabList == null || Singleton<QuestMgrEx>.GetInstance().mCurTabList.Count == 0)
        {
            //创建提示panel
            if(null != mNull )
            {
                mNull.SetActive(true);
            }
            if(null != mTaskInfoObj )
            {
                mTaskInfoObj.SetActive(false);
            }
            mListview.Clear();
            return;
        }

        if (null != mNull)
        {
            mNull.SetActive(false);
        }

        if (mTaskInfoObj != null)
        {
            mTaskInfoObj.SetActive(true);
        }
        // 加载UIShortQuest
        mListview.AddItem<UIShortQuest>(Singleton<QuestMgrEx>.GetInstance().mCurTabList.Count);

        // Selects the first entry. The details are filled when a GERefreshTaskUI event reaches
        // SetQuest.
        mListview.SetSelectByIndex(0);
    }

    /// <summary>
    /// Handler for GERefreshTaskUI. It takes a PBQuest from parameter 0 and fills the detail area.
    /// A missing or unreadable parameter is logged, and the details are cleared instead.
    /// </summary>
    void SetQuest(ClientEvent eve)
    {
        PBQuest quest = null;
        try
        {
            eve.GetParameter<PBQuest>(ref quest, 0);
        }
        catch (Exception ex)
        {
            DebugLog.LogException(ex.Message);
        }

        if (quest == null)
        {
            ClearQuest();
            return;
        }

        mQuest = quest;

        if (mLabelProcess != null)
        {
            if (mQuest.event_type == (uint)EGameEventTypes.CONVERSATION)
            {
                // For conversation quests every "$" is removed from the goal text before display.
                // Other kinds show the localized goal text unchanged.
                string _str = Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.goal.dyn_str);
                if(_str.Contains("$"))
                {
                    _str = _str.Replace("$", string.Empty);
                }
                mLabelProcess.text = _str;
            }
            else
                mLabelProcess.text = Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.goal.dyn_str);
        }

        if (mRLabelDesc != null)
        {
            // The description passes through GetDescStr, which swaps one monster or NPC
            // placeholder for a localized name.
            mRLabelDesc.text = GetDescStr(Singleton<StrMgrEx>.GetInstance().GetStr(mQuest.quest_desc));
        }

        // nIndex is the next free grid and i is the reward index. A reward whose sheet is not
        // found uses no grid, so the next reward fills that grid. Example: with rewards A (no
        // sheet) and B, i=0 skips, i=1 puts B in grid 0, and nIndex becomes 1. The loop covers all
        // four grids; past the last reward, grid nIndex gets SetSheet(null).
        int nIndex = 0;
        for (int i = 0; i < mItemGrids.Length; i++)
        {
            UIGameItemEx2 reward = mItemGrids[nIndex];
            if (null == reward)
            {
                continue;
            }


            if (mQuest.rewards == null || i >= mQuest.rewards.Count)
            {
                reward.SetSheet(null);
                continue;
            }

            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(mQuest.rewards[i].sheet_id) as ItemSheet;
            if (itemSheet == null)
            {
                continue;
            }

            reward.SetSheet(itemSheet, mQuest.rewards[i].quantity);
            nIndex++;
        }

        // Hides every grid from the first unused one onward. For example, two rewards shown leave
        // grids 2 and 3 hidden.
        for (int nIdx = nIndex; nIdx < mItemGrids.Length; ++nIdx)
        {
            if (mItemGrids[nIdx] == null)
            {
                continue;
            }
            mItemGrids[nIdx].gameObject.SetActive(false);
        }

        if (mButtonGiveup != null)
        {
            mButtonGiveup.gameObject.SetActive(!(mQuest.quest_state == (uint)QuestState.QS_New));
            // The second SetActive call wins, so visibility follows may_giveup alone. The state
            // check in OnBtnGiveupClicked still blocks giving up new quests.
            mButtonGiveup.gameObject.SetActive(mQuest.may_giveup);
        }

        // 追踪按钮
        if (mButtonTrackLbl != null)
        {
            // The label follows the quest state with the accept, track or commit text key. Any
            // other state leaves the previous text in place.
            switch (mQuest.quest_state)
            {
                case (uint)QuestState.QS_New:
                    mButtonTrackLbl.text = Singleton<StrMgrEx>.GetInstance().GetStr("mis_accept");
                    break;
                case (uint)QuestState.QS_Processing:
                    mButtonTrackLbl.text = Singleton<StrMgrEx>.GetInstance().GetStr("mis_track");
                    break;
                case (uint)QuestState.QS_CanBeSumbit:
                    mButtonTrackLbl.text = Singleton<StrMgrEx>.GetInstance().GetStr("mis_commit");
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Drops the selected quest, so track and give-up clicks do nothing, and empties both labels
    /// and all reward grids.
    /// </summary>
    void ClearQuest()
    {
        mQuest = null;

        if (mRLabelDesc != null)
        {
            mRLabelDesc.text = string.Empty;
        }

        if (mLabelProcess != null)
        {
            mLabelProcess.text = string.Empty;
        }

        for (int i = 0; i < mItemGrids.Length; i++)
        {
            UIGameItemEx2 reward = mItemGrids[i];
            if (null == reward)
            {
                continue;
            }
            reward.Clear();
        }
    }

    /// <summary>
    /// Replaces the first %path_2_monster placeholder with the localized "&lt;id&gt;.creature_name"
    /// text. Strings without that marker go to GetDescNpcStr, so a string with both markers gets
    /// only the monster swap.
    /// </summary>
    string GetDescStr(string orginalStr)
    {
        if (orginalStr == null)
            return null;
        int indexOfMonsterStr = orginalStr.IndexOf("%path_2_monster");
        if (indexOfMonsterStr == -1)
        {
            return GetDescNpcStr(orginalStr);
        }

        try
        {
            int quo2 = orginalStr.IndexOf("'", indexOfMonsterStr);
            string pre = orginalStr.Substring(0, indexOfMonsterStr);
            // Offset 16 skips the 15-character marker plus one following character. The id runs to
            // the first quote after the marker, and the tail starts after the next "}". Example:
            // "Kill %path_2_monster:wolf'}now" gives "Kill " + localized "wolf.creature_name" +
            // "now".
            string monStr = orginalStr.Substring(indexOfMonsterStr + 16, quo2 - indexOfMonsterStr - 16);
            int indexLast = orginalStr.IndexOf("}", quo2);
            string last = orginalStr.Substring(indexLast + 1, orginalStr.Length - indexLast - 1);
            return pre + Singleton<StrMgrEx>.GetInstance().GetStr(monStr + ".creature_name") + last;
        }
        catch
        {
            // Any index or length error, such as a missing quote, returns the input unchanged.
            return orginalStr;
        }
    }


    string GetDescNpcStr(string orginalStr)
    {
        if (orginalStr == null)
            return null;
        int indexOfMonsterStr = orginalStr.IndexOf("%path_2_npc");
        if (indexOfMonsterStr == -1)
        {
            return orginalStr;
        }

        try
        {
            int quo2 = orginalStr.IndexOf("'", indexOfMonsterStr);
            string pre = orginalStr.Substring(0, indexOfMonsterStr);
            // Same parsing for %path_2_npc. Offset 12 is its 11-character marker plus one, and the
            // id is localized as is, with no suffix.
            string monStr = orginalStr.Substring(indexOfMonsterStr + 12, quo2 - indexOfMonsterStr - 12);
            int indexLast = orginalStr.IndexOf("}", quo2);
            string last = orginalStr.Substring(indexLast + 1, orginalStr.Length - indexLast - 1);
            return pre + Singleton<StrMgrEx>.GetInstance().GetStr(monStr) + last;
        }
        catch
        {
            return orginalStr;
        }
    }


	/// <summary>
	/// Turns a creature_name key into its creature key by replacing every occurrence. Null or empty
	/// input gives an empty string.
	/// </summary>
	string GetNPCEntityStr(string orginalStr)
	{
        if (string.IsNullOrEmpty(orginalStr))
        {
            return string.Empty;
        }

		orginalStr = orginalStr.Replace("creature_name", "creature");
		
		return orginalStr;
	}
	
	/// <summary>
	/// Lights each tab's red dot when GetCanCommitNormalQuestListNB counts at least one
	/// commit-ready quest in its category. It only reads QuestMgrEx and changes neither the
	/// selection nor the list.
	/// </summary>
	void FlushQuestState()
	{
        List<PBQuest> lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHENGZHUAN);
        int nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mZhuxianRed)
        {
            mZhuxianRed.SetActive(nCanCommitCout > 0);
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_DAILY);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mDailyRed)
        {
            mDailyRed.SetActive(nCanCommitCout > 0);
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHIXIAN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);

        if (null != mZhixianRed)
        {
            mZhixianRed.SetActive(nCanCommitCout>0 );
        }

        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_JUNTUAN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mXianmengRed)
        {
            mXianmengRed.SetActive(nCanCommitCout > 0);
        }

        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_SHIMEN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mShiMenRed)
        {
            mShiMenRed.SetActive(nCanCommitCout > 0);
        }

        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_BIANJING);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mBianjingRed)
        {
            mBianjingRed.SetActive(nCanCommitCout > 0);
        }

        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_HUODONG);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (null != mActiveRed)
        {
            mActiveRed.SetActive(nCanCommitCout > 0);
        }
    }
    /// <summary>
    /// Picks the first category with a commit-ready quest, in this priority: Zhuxian, daily,
    /// Zhixian, ShiMen, Xianmeng, active, Bianjing. When none has one, tabType is left as passed
    /// in.
    /// </summary>
    void GetQuestTabState(ref TTabMission tabType)
    {
        List<PBQuest> lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHENGZHUAN);
        int nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enZhuxian;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_DAILY);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enDaily;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHIXIAN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);

        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enZhixian;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_SHIMEN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);

        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enShiMen;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_JUNTUAN);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enXianmeng;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_HUODONG);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enActive;
            return;
        }
        lstQuest = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_BIANJING);
        nCanCommitCout = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(lstQuest);
        if (nCanCommitCout > 0)
        {
            tabType = TTabMission.enBianjing;
            return;
        }
    }
}
