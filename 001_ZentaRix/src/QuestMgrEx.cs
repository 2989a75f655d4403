/*
 * Keeps the client's cache of quests in step with the server's quest change responses and answers
 * quest questions for the UI, NPC heads and tracking from that cache. Most handlers take a
 * PBQuestChangeResponse and switch on op_type: 0 adds or merges, 1 accepts, 2 deletes and 3
 * changes. They edit mCurAllQuestList, or mOtherQuestList in one case, and then raise
 * ClientEventManager events and often refresh NPC head icons. The query methods scan the shared
 * list in its stored order and filter by quest_type, quest_state and NPC alias. Outgoing requests
 * go through MsgQuest. Init must run before OnOtherQuestResponse, because mOtherQuestList stays
 * null until then.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using LorvoNor;
using Common;
using System.Xml.Serialization;
using UnityEngine;
using Object = UnityEngine.Object;
using CinemaDirector;
using ZentaRix;
using BellaZo;
using TQUEST_CHANGE_TYPE = Common.enQuestOpType;
using AWARD_STATE = ZentaRix.enRewardState;

/// <summary>
/// Single shared instance through Singleton. Some methods below, such as IsHasTask and
/// GetDailyRedDot, reach the cache through Singleton&lt;QuestMgrEx&gt;.GetInstance() and not
/// through this, so they rely on that instance being the one the handlers fill.
/// </summary>
class QuestMgrEx : Singleton<QuestMgrEx>
{
    /// <summary>
    /// Server state of a quest (quest_state) as the task tracker names it, in the numbers of
    /// Common.enQuestState: not accepted yet, accepted (running), completed (to hand in).
    /// </summary>
    public enum EQuestState
    {
        /// <summary>
        /// Each member is cast straight from an enQuestState value, so (uint)EQuestState can be
        /// compared with PBQuest.quest_state, which the handlers store in those same numbers.
        /// </summary>
        NOAVAILABLE = enQuestState.enCanAccept,
        REWARD = enQuestState.enAccepted,
        COMPLETED = enQuestState.enCommitted,
    }

    /// <summary>
    /// Kind of quest (quest_type).
    /// </summary>
    public enum EQuestType
    {
        /// <summary>
        /// QUEST_LIFE_CIRCLE takes the next implicit value, 1.
        /// </summary>
        QUEST_NORMAL = 0,
        QUEST_LIFE_CIRCLE,
    }

    /// <summary>
    /// Why a travel tag leads to a quest NPC; the number goes into the tag.
    /// </summary>
    public enum EQuestPathState
    {
        PATH_ACCEPT = 2,
        PATH_MONSTER_INVASION = 5,
    }

    /// <summary>
    /// The quest the player last picked. SetCurQuestID writes it, and so does OnCacAccQuestResponse
    /// when it starts an accept-plot for the selected NPC.
    /// </summary>
    private uint mCurQuestID = 0;
    /// <summary>
    /// Separate store used only by OnOtherQuestResponse and GetOtherQuestList. It is null until
    /// Init runs, and GetOtherQuestList then returns null.
    /// </summary>
    private List<PBQuest> mOtherQuestList = null;
    /// <summary>
    /// Main cache shared by nearly every handler and query. Entries are PBQuest objects taken from
    /// responses, and merges edit those objects in place, so anyone holding a reference sees the
    /// new goal, state and rewards.
    /// </summary>
    public List<PBQuest> mCurAllQuestList = new List<PBQuest>();
    public delegate void LoadSliderCompleteHandle();
    /// <summary>
    /// Set by SendUseEvent to SendUseItem. Each call replaces the earlier delegate instead of
    /// adding to it.
    /// </summary>
    public LoadSliderCompleteHandle LoadCompleteEvent;
    public TMoveToWorkType OpType;
    /// <summary>
    /// Sheet name read once by SendUseItem and then reset to empty, so each use request fires at
    /// most one item use.
    /// </summary>
    public string mUseSheetName = string.Empty;
    /// <summary>
    /// Paired with mPortalStr. While it is true, the next GEFindLoadTaskEnd event makes OnTeleport
    /// parse mPortalStr and then clear both fields.
    /// </summary>
    public bool mPortalFlag = false;
    public int mCollectTime = 0;
    public EProgressType mProgressType;
    public bool isTickFlag = true;//组队巡航是否执行tick
    /// <summary>
    /// Item sheet name that GetPortal looks for among the bag items.
    /// </summary>
    public string mPortal = "020001015.sitem";//传送卷的配置ID
    /// <summary>
    /// Tag string handed to ClientCommon.parseETag by OnTeleport. It is emptied after one use.
    /// </summary>
    public string mPortalStr = string.Empty;
    public List<PBQuest> mCurTabList = null;
    /// <summary>
    /// 排序任务列表
    /// </summary>
    /// <param name="lhs"></param>
    /// <param name="rhs"></param>
    /// <returns></returns>
    public static int CompareQuest(PBQuest rhs, PBQuest lhs)
    {
        // A null on either side counts as equal, so List.Sort leaves null entries wherever the
        // sort happens to put them.
        if (rhs == null || lhs == null)
        {
            return 0;
        }

        // States rank committed (ready to hand in) first, then accepted, then can-accept. When the
        // two states differ but neither is one of these three, the code falls through to the
        // weight check.
        if (rhs.quest_state != lhs.quest_state)
        {
            if (rhs.quest_state == (uint)enQuestState.enCommitted)
            {
                return -1;
            }
            if (lhs.quest_state == (uint)enQuestState.enCommitted)
            {
                return 1;
            }
            if (rhs.quest_state == (uint)enQuestState.enAccepted)
            {
                return -1;
            }
            if (lhs.quest_state == (uint)enQuestState.enAccepted)
            {
                return 1;
            }
            if (rhs.quest_state == (uint)enQuestState.enCanAccept)
            {
                return -1;
            }
            if (lhs.quest_state == (uint)enQuestState.enCanAccept)
            {
                return 1;
            }
        }

        // At equal rank the higher weight sorts first. For example, weights 5 and 3 give -1 when
        // rhs has 5, so rhs goes ahead.
        if (rhs.weight != lhs.weight)
        {
            if (rhs.weight > lhs.weight)
            {
                return -1;
            }
            else if (rhs.weight < lhs.weight)
            {
                return 1;
            }
        }

        // The last tie-break is ascending quest_id. With ids 10 and 20, rhs=20 returns 1, so 10
        // comes first.
        if (rhs.quest_id > lhs.quest_id)
        {
            return 1;
        }
        else if (rhs.quest_id == lhs.quest_id)
        {
            return 0;
        }
        return -1;
    }
    /// <summary>
    /// 初始化事件
    /// </summary>
    public void Init()
    {
        // Both lists are replaced with fresh empty ones, and OnTeleport is subscribed to
        // GEFindLoadTaskEnd. Clear removes that subscription.
        mOtherQuestList = new List<PBQuest>();
        mCurAllQuestList = new List<PBQuest>();
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFindLoadTaskEnd, OnTeleport);
    }

    public void Clear()
    {
        // The lists are emptied, not set to null, so queries called after Clear still see empty
        // lists.
        if (mOtherQuestList != null)
        {
            mOtherQuestList.Clear();
        }
        if (mCurAllQuestList != null)
        {
            mCurAllQuestList.Clear();
        }
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFindLoadTaskEnd, OnTeleport);

        // Raises GEChangeTrack with a null parameter. Listeners get the same event that accept
        // handlers raise with a quest, so they must accept null.
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
        if (eve != null)
        {
            eve.AddParameter(null);
        }
    }

     private void OnTeleport(ClientEvent eve)
    {
        // This is a one-shot action. The flag is cleared before the tag is parsed, so a second
        // load-end event before mPortalFlag is set again does nothing.
        if (mPortalFlag == true)
        {
            mPortalFlag = false;
            //传送卷可用
            ClientCommon.parseETag(mPortalStr);

            mPortalStr = string.Empty;
        }
    }

    private void OpenEvent(ClientEvent eve)
    {
        // Opens the main interface only when the current map's play type is not eSPT_MainCity.
        PBEScenePlayType type = Singleton<CMapManager>.GetInstance().GetScenePlayType(GameClient.GetInstance().MapID);
        if (type != PBEScenePlayType.eSPT_MainCity)
        {
            OpenMain();
        }
    }

    public void OpenMain()
    {
        // 打开主界面，关闭其他界面
        GameUIManager.instance.ShowWindow("chat_bubble_panel");
        // Shows the chat bubble and main interface windows, then raises GEMainInterfaceChange with
        // true and closes talk_panel through the rollback path.
        GameUIManager.instance.ShowWindow("main_interface_panel");
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMainInterfaceChange);
        if (eve != null)
        {
            eve.AddParameter(true);
        }
        GameUIManager.instance.CloseWindowToRollback("talk_panel");
    }

    public bool GetPortal()
    {
        // Walks the bag's sorted slot list and skips empty slots, missing items and items without
        // a sheet. It returns true at the first item whose sheet name equals mPortal, and false
        // when the bag has none.
        List<INVENTORY.TInvLocation> tlist = PlayerInvManager.GetInstance().GetSortedList(TItemAssemble.enBag);
        for (int i = 0; i < tlist.Count; i++)
        {
            if (tlist[i] == null)
            {
                continue;
            }

            GameItemSlot item = PlayerInvManager.GetInstance().GetItem(tlist[i]);
            if (item == null)
            {
                continue;
            }

            ItemSheet sheet = item.GetSheet();
            if (sheet == null)
            {
                continue;
            }

            if (sheet.sheetID.Name.Equals(mPortal))
            {
                return true;
            }
        }

        return false;
    }
 
    /// <summary>
    /// 主动取消采集
    /// </summary>
    public void InitiativeCancelCollection()
    {
        // The DungeonManager collecting flag is reset only when there is no user entity or the
        // player is not in collect mode. The collect panel is closed either way.
        UserEntity player = EntityManager.GetInstance().GetUserEntity();
        if (player == null || !player.IsCollectMode())
        {
            DungeonManager.GetInstance().mIsCollot = false;
        }
        GameUIManager.instance.CloseWindowToRollback("collect_panel");
    }

    public void OnCacAccQuestResonse(PBQuestChangeResponse pbCanAccResponse)
    {
        // A null response is logged and ignored, and no events are raised.
        if (pbCanAccResponse == null)
        {
            Debug.LogError("null == pbCanAccResponse");
            return;
        }
        // After the switch this handler always raises GEFlushQuestState and refreshes NPC heads,
        // for every op_type including those it does not handle.
        switch (pbCanAccResponse.op_type)
        {
            // Add works as an upsert keyed by quest_id. A known quest gets its goal, state and
            // rewards overwritten, and an unknown one is appended as the response's own object.
            case 0://增加
                for (int i = 0; i < pbCanAccResponse.quest_list.Count; ++i)
                {
                    // The inner loop has no break, so if the cache holds several entries with the
                    // same quest_id, every one of them gets updated.
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            // Rewards are cleared and copied element by element, so the cached
                            // quest keeps its own list object but holds the response's reward
                            // entries.
                            if (mCurAllQuestList[j].quest_id == pbCanAccResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbCanAccResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbCanAccResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbCanAccResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbCanAccResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        // Only a quest_id that matched nothing is appended. Example: the cache
                        // holds ids 1 and 2 and the response brings 2 and 3; entry 2 is updated
                        // and 3 is appended.
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbCanAccResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbCanAccResponse.quest_list[i]);
                    }
                }
                // 判断一下当前NPC是否是接任务NPC  (在剧情中移除了前剧情)
                NPCEntity curNpc = EntityManager.GetInstance().GetSelectNPC();
                // With an NPC selected, the first cached quest that this NPC offers and that is
                // still can-accept starts its accept-plot. Entries with no accept NPC (npc_accept
                // 0) and quest_type 4 are skipped.
                if (curNpc != null)
                {
                    for (int i = 0; i < mCurAllQuestList.Count; ++i)
                    {
                        if (mCurAllQuestList[i] == null || mCurAllQuestList[i].npc_accept == 0 || mCurAllQuestList[i].quest_type == 4)
                        {
                            continue;
                        }

                        // 已经领取任务里面
                        if (mCurAllQuestList[i].npc_accept == curNpc.GetNpcAlias() && mCurAllQuestList[i].quest_state == (int)enQuestState.enCanAccept)
                        {
                            // 抛出播放剧情的消息
                            string questStory = GetQuestPlotID(mCurAllQuestList[i]);
                            // The current quest id is set before the plot event is raised, so
                            // listeners that call GetCurQuestID see this quest. Because the state
                            // is can-accept, GetQuestPlotID returns acc_story_id.
                            SetCurQuestID(mCurAllQuestList[i].quest_id);

                            ClientEvent eventPlot = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.emEvent_Quest_PlotGuide);
                            if (eventPlot != null)
                            {
                                eventPlot.AddParameter(questStory);
                            }
                            break;
                        }
                    }
                }
                break;
            // Delete removes only the first cached entry with each listed quest_id. Ids that are
            // not cached are ignored.
            case 2://删除
                for (int i = 0; i < pbCanAccResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbCanAccResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        //刷新任务状态
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        // 刷新NPC任务状态图标
        Singleton<EntityManager>.GetInstance().UpdateNPCHead();
    }

    public void OnAcceptedQuestResponse(PBQuestChangeResponse pbAcceptedQuestResponse)
    {
        // Null responses are logged and dropped before ret_code is read.
        if (pbAcceptedQuestResponse == null)
        {
            Debug.LogError("null == pbAcceptedQuestResponse");
            return;
        }

        // Any ret_code other than 1 stops the update here, and the cache stays as it was.
        if (pbAcceptedQuestResponse.ret_code != 1)
        {
            // These four team-related codes return silently. Every other failure code is shown to
            // the player through MessageCodeMgr, with the code as its key.
            if (pbAcceptedQuestResponse.ret_code == 30001 ||//组队中不能接取组队任务
                pbAcceptedQuestResponse.ret_code == 30002 ||//未加入组队不能接取组队任务
                pbAcceptedQuestResponse.ret_code == 30003 ||//非队长不能接取组队任务
                pbAcceptedQuestResponse.ret_code == 30012//组队人数不足
                )
            {
                return;
            }
            
            // The numeric ret_code is turned into its decimal string and used as the message key.
            MessageCodeMgr.GetInstance().ShowMessage(pbAcceptedQuestResponse.ret_code.ToString());
            return;
        }

        // Set by op 3 when any changed quest keeps its old state. At the end it suppresses
        // GEFlushQuestState for the whole response.
        bool is_refresh = false;
        switch (pbAcceptedQuestResponse.op_type)
        {
            // Plain append with no quest_id check, unlike the upsert in the can-accept handlers,
            // so a quest_id that is already cached gets a second entry.
            case 0://增加
                for (int i = 0; i < pbAcceptedQuestResponse.quest_list.Count; ++i)
                {
                    mCurAllQuestList.Add(pbAcceptedQuestResponse.quest_list[i]);
                }
                break;
            // Each non-null quest is appended and announced on GEChangeTrack with the quest as
            // parameter. The accept prompt after the loop is shown once per response, even when
            // quest_list is empty.
            case 1://接受
                for (int i = 0; i < pbAcceptedQuestResponse.quest_list.Count; ++i)
                {
                    if (pbAcceptedQuestResponse.quest_list[i] == null)
                    {
                        continue;
                    }
                    
                    // 检测是否有接取动画如果有就播放, 现在只支持美术配置的一些剧情
                    if (pbAcceptedQuestResponse.quest_list[i].acc_cinema_id > 0)
                    {
                        // Plays the accept cutscene before the quest enters the cache, but only
                        // when acc_cinema_id is positive.
                        CCinemaManager.GetInstance().PlayCutscene(ECutsceneType.eCT_Task, pbAcceptedQuestResponse.quest_list[i].acc_cinema_id);
                    }
                    
                    mCurAllQuestList.Add(pbAcceptedQuestResponse.quest_list[i]);
                    ClientEvent  eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                    if (eve != null)
                    {
                        eve.AddParameter(pbAcceptedQuestResponse.quest_list[i]);
                    }
                }
                // Shows the ReceiveMission prompt with the mission-accept sound.
                // EmDonotAffectOthers is passed as the pop type.
                Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("ReceiveMission", "ReceiveMission",
                                                                null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.MISSION_ACCEPT), EmMessagePopType.EmDonotAffectOthers);
                break;
            case 3://改变
                // Each listed quest updates the first cached entry with the same id. Ids that are
                // not cached are skipped without notice.
                for (int i = 0; i < pbAcceptedQuestResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbAcceptedQuestResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList[j].goal = pBQuest.goal;
                            // Example: a response changes quests A and B. A goes from accepted to
                            // committed and B keeps accepted. B sets is_refresh, so no
                            // GEFlushQuestState is raised, even though A's state changed.
                            if (mCurAllQuestList[j].quest_state == pBQuest.quest_state)
                            {
                                is_refresh = true;
                            }
                            mCurAllQuestList[j].quest_state = pBQuest.quest_state;

                            // Moving to committed raises GEQuestCommitNB. The event object is not
                            // given any parameters.
                            if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEQuestCommitNB);
                            }
                            mCurAllQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mCurAllQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            break;
                        }
                    }
                }
                // Raised after every op 3 response, whether or not any id matched.
                ClientEvent eventSelfDaily = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDailyProcess);
                break;
            // The finish cutscene id is read from the cached copy, not from the response, before
            // that copy is removed. Each removed quest also raises GETrackCommit with its id.
            case 2://删除
                for (int i = 0; i < pbAcceptedQuestResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbAcceptedQuestResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            // 在此判断播放出任务动画
                            if (mCurAllQuestList[j].com_cinema_id > 0)
                            {
                                CCinemaManager.GetInstance().PlayCutscene(ECutsceneType.eCT_Task, mCurAllQuestList[j].com_cinema_id);
                            }
                            
                            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETrackCommit);
                            if (eve != null)
                            {
                                eve.AddParameter(questId);
                            }
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                // The FinishMission prompt is shown once per delete response, even when none of
                // the listed ids were cached.
                Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("FinishMission", "Achievement",
                                                                null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.MISSION_COMPLETE), EmMessagePopType.EmDonotAffectOthers);
                break;
            default:
                break;
        }

        // Ops 0, 1, 2 and unknown ops never set is_refresh, so they always flush. Op 3 flushes
        // only when every matched quest changed state. NPC heads are refreshed in all cases.
        if (!is_refresh)
        {
            //刷新任务状态
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        }
        // 刷新NPC任务状态图标
        Singleton<EntityManager>.GetInstance().UpdateNPCHead();
    }

    public void OnDailyResponse(PBQuestChangeResponse pbResponse)
    {
        // Daily handler: the same merge rules as the others, but each completion shows a prompt,
        // and at the end GEDailyChanged is raised instead of GEFlushQuestState.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbResponse");
            return;
        }

        // Controls only the final GEDailyChanged event. Op 3 sets it when a matched quest keeps
        // its state.
        bool is_refresh = false;
        switch (pbResponse.op_type)
        {
            // Upsert by quest_id, the same as the can-accept handlers. All matches are updated,
            // and unmatched quests are appended.
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            if (mCurAllQuestList[j].quest_id == pbResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                    }
                }
                break;
            // Op 3 updates the first cached match per id. It does not touch award_state.
            case 3://改变
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList[j].goal = pBQuest.goal;
                            if (mCurAllQuestList[j].quest_state == pBQuest.quest_state)
                            {
                                is_refresh = true;
                            }
                            mCurAllQuestList[j].quest_state = pBQuest.quest_state;

                            // A daily quest that becomes committed raises GEQuestCommitNB and
                            // shows the FinishMission prompt for that quest, so a response that
                            // completes three quests shows three prompts.
                            if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEQuestCommitNB);
                                
                                Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("FinishMission", "Achievement",
                                                                                                null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.MISSION_COMPLETE), EmMessagePopType.EmDonotAffectOthers);
                            }
                            mCurAllQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mCurAllQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            // For cached quests of quest_type 20, a change also raises
                            // GEFlushQuestState right away. That event is otherwise never raised
                            // by this handler.
                            if (mCurAllQuestList[j].quest_type == 20)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
                            }
                            break;
                        }
                    }
                }
                // Raised once after every op 3 response.
                ClientEvent eventAllDaily = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDailyProcess);

                break;
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            // Deleting a quest_type 20 entry raises GEFlushQuestState before the
                            // entry is removed.
                            if (mCurAllQuestList[j].quest_type == 20)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
                            }
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }
        // Every op except 3 raises GEDailyChanged. Op 3 raises it only when every matched quest
        // changed state.
        if (!is_refresh)
        {
            //任务个数改变
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEDailyChanged);
        }
    }

    public void OnOtherQuestResponse(PBQuestChangeResponse pbResponse)
    {
        // Works only on mOtherQuestList, which is null until Init. This handler never touches
        // mCurAllQuestList.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbResponse");
            return;
        }

        // op_type and the response's list are kept aside so they can travel with
        // GEOtherQuestChanged after the switch.
        uint op_type = pbResponse.op_type;
        List<PBQuest> tb = pbResponse.quest_list;
        switch (op_type)
        {
            // Add appends with no quest_id check.
            case 0://增加

                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    mOtherQuestList.Add(pbResponse.quest_list[i]);
                }
                break;
            // Besides goal, state and rewards, a change also copies award_state.
            // GetOtherQuestCanCommitNB-style counters depend on that field.
            case 3://改变
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mOtherQuestList.Count; ++j)
                    {
                        if (mOtherQuestList[j].quest_id == questId)
                        {
                            mOtherQuestList[j].goal = pBQuest.goal;
                            mOtherQuestList[j].quest_state = pBQuest.quest_state;

                            if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEQuestCommitNB);
                            }
                            mOtherQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mOtherQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            // award_state is copied last, after the commit event and the reward
                            // refresh.
                            mOtherQuestList[j].award_state = pBQuest.award_state;
                            break;
                        }
                    }
                }
                break;
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mOtherQuestList.Count; ++j)
                    {
                        if (mOtherQuestList[j].quest_id == questId)
                        {
                            mOtherQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }
        // Both events are raised for every op_type, including unknown ones.
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GENewServerChange);
        ClientEvent eve_Other = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEOtherQuestChanged);
        // Parameters are attached only when op_type equals QCT_DEL_LIST: first the op type, then
        // the response's quest list itself. For every other op the event carries no parameters.
        if (eve_Other != null && op_type == (uint)(TQUEST_CHANGE_TYPE.QCT_DEL_LIST))
        {
            eve_Other.AddParameter(op_type);
            eve_Other.AddParameter(tb);
        }
    }

    public void OnVIPQuestResponse(PBQuestChangeResponse pbResponse)
    {
        // Edits mCurAllQuestList with plain append, update and delete, then raises
        // GEVIPQuestChange. It does no flush and no NPC head refresh.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbResponse");
            return;
        }

        switch (pbResponse.op_type)
        {
            // Plain append. A repeated quest_id gets a second entry.
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    mCurAllQuestList.Add(pbResponse.quest_list[i]);
                }
                break;
            case 3://改变
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList[j].goal = pBQuest.goal;
                            mCurAllQuestList[j].quest_state = pBQuest.quest_state;
                            mCurAllQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mCurAllQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            // award_state is copied so that GetCanAwardVIPQuestNB can count the
                            // rewards that can be claimed.
                            mCurAllQuestList[j].award_state = pBQuest.award_state;
                            break;
                        }
                    }
                }
                break;
            case 2://删除

                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        // Raised after every response that passed the null check, whatever its op_type.
        ClientEvent eve_VIP = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEVIPQuestChange);
    }

    /// <summary>
    /// 知识问答是否可以交
    /// </summary>
    /// <param name="pbResponse"></param>
    public void OnCanQuestResponse(PBQuestChangeResponse pbResponse)
    {
        // The quest cache is not touched. Only the response code matters here.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbAcceptedQuestResponse");
            return;
        }

        // On ret_code 1 the joystick's easyTouch input is turned back on, provided the custom
        // joystick and its easyTouch exist. Other codes leave it as it was.
        if (pbResponse.ret_code == 1)
        {
            if (CustomManager.GetInstance().CustomJoystickInput != null
                && CustomManager.GetInstance().CustomJoystickInput.easyTouch != null)
            {
                CustomManager.GetInstance().CustomJoystickInput.easyTouch.enable = true;
            }
        }
    }

    public void OnQuestGroupResponse(PBQuestChangeResponse pbResponse)
    {
        // Team quest handler: upsert on add, guarded append on accept, update on change and delete
        // with GETrackCommit. It ends with a conditional GEFlushQuestState and no NPC head
        // refresh.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbAcceptedQuestResponse");
            return;
        }

        bool is_refresh = false;
        switch (pbResponse.op_type)
        {
            // Upsert by quest_id. All cached matches are updated, and unmatched quests are
            // appended.
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            if (mCurAllQuestList[j].quest_id == pbResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                    }
                }
                break;
            // Each quest is appended and announced on GEChangeTrack only when it is not already in
            // the list.
            case 1://接受
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    // List.Contains uses PBQuest's default equality, so unless PBQuest overrides
                    // Equals it checks for the same object, not the same quest_id.
                    if (!mCurAllQuestList.Contains(pbResponse.quest_list[i]))
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                        if (eve != null)
                        {
                            eve.AddParameter(pbResponse.quest_list[i]);
                        }
                    }
                }
                break;
            // Updates the first cached match per id. A quest that keeps its state sets is_refresh.
            case 3://改变
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList[j].goal = pBQuest.goal;
                            if (mCurAllQuestList[j].quest_state == pBQuest.quest_state)
                            {
                                is_refresh = true;
                            }
                            mCurAllQuestList[j].quest_state = pBQuest.quest_state;

                            if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEQuestCommitNB);
                            }
                            mCurAllQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mCurAllQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            break;
                        }
                    }
                }
                // Raised once after each change response.
                ClientEvent eventTeamDaily = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDailyProcess);

                break;
            // Each removed quest raises GETrackCommit with its id. No cutscene or prompt is shown
            // for team quests.
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETrackCommit);
                            if (eve != null)
                            {
                                eve.AddParameter(questId);
                            }
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        // GEFlushQuestState is skipped only when a change response kept some quest's state.
        if (!is_refresh)
        {
            //刷新任务状态
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        }
    }

    public void OnQuestRandResponse(PBQuestChangeResponse pbResponse)
    {
        // Follows the same rules as OnQuestGroupResponse, step for step, for this other kind of
        // response.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbAcceptedQuestResponse");
            return;
        }

        bool is_refresh = false;
        switch (pbResponse.op_type)
        {
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            if (mCurAllQuestList[j].quest_id == pbResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                    }
                }
                break;
            case 1://接受
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    // Same guard as in the team handler: the Contains check uses the element's
                    // equality, and only new quests raise GEChangeTrack.
                    if (!mCurAllQuestList.Contains(pbResponse.quest_list[i]))
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        
                        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                        if (eve != null)
                        {
                            eve.AddParameter(pbResponse.quest_list[i]);
                        }
                    }
                }
                break;
            case 3://改变
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            mCurAllQuestList[j].goal = pBQuest.goal;
                            if (mCurAllQuestList[j].quest_state == pBQuest.quest_state)
                            {
                                is_refresh = true;
                            }
                            mCurAllQuestList[j].quest_state = pBQuest.quest_state;

                            if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                            {
                                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEQuestCommitNB);
                            }
                            mCurAllQuestList[j].rewards.Clear();
                            for (int k = 0; k < pBQuest.rewards.Count; ++k)
                            {
                                mCurAllQuestList[j].rewards.Add(pBQuest.rewards[k]);
                            }
                            break;
                        }
                    }
                }
                ClientEvent eventRandDaily = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDailyProcess);

                break;
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETrackCommit);
                            if (eve != null)
                            {
                                eve.AddParameter(questId);
                            }
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }

        // As in the team handler, a state-preserving change suppresses the flush. No NPC head
        // refresh follows.
        if (!is_refresh)
        {
            //刷新任务状态
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        }
    }

    public void OnGroupCanAccResponse(PBQuestChangeResponse pbResponse)
    {
        // Can-accept handler for team quests. It has no change (op 3) branch, so op 3 only
        // triggers the refreshes at the end.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbCanAccResponse");
            return;
        }
        // The flush and the NPC head refresh after the switch run for every op_type.
        switch (pbResponse.op_type)
        {
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            if (mCurAllQuestList[j].quest_id == pbResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                    }
                }
                break;
            case 1://接受
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (!mCurAllQuestList.Contains(pbResponse.quest_list[i]))
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                        if (eve != null)
                        {
                            eve.AddParameter(pbResponse.quest_list[i]);
                        }
                    }
                }
                break;
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETrackCommit);
                            if (eve != null)
                            {
                                eve.AddParameter(questId);
                            }
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }
        //刷新任务状态
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        // 刷新NPC任务状态图标
        Singleton<EntityManager>.GetInstance().UpdateNPCHead();
    }

    public void OnRandCanAccResponse(PBQuestChangeResponse pbResponse)
    {
        // Works the same as OnGroupCanAccResponse, including the refreshes that always follow and
        // the missing op 3 branch.
        if (pbResponse == null)
        {
            Debug.LogError("null == pbCanAccResponse");
            return;
        }
        switch (pbResponse.op_type)
        {
            case 0://增加
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (mCurAllQuestList.Count > 0)
                    {
                        bool isRefresh = false;
                        for (int j = 0; j < mCurAllQuestList.Count; ++j)
                        {
                            if (mCurAllQuestList[j] == null)
                            {
                                continue;
                            }
                            if (mCurAllQuestList[j].quest_id == pbResponse.quest_list[i].quest_id)
                            {
                                mCurAllQuestList[j].goal = pbResponse.quest_list[i].goal;
                                mCurAllQuestList[j].quest_state = pbResponse.quest_list[i].quest_state;
                                mCurAllQuestList[j].rewards.Clear();
                                for (int k = 0; k < pbResponse.quest_list[i].rewards.Count; ++k)
                                {
                                    mCurAllQuestList[j].rewards.Add(pbResponse.quest_list[i].rewards[k]);
                                }
                                isRefresh = true;
                            }
                        }
                        if (!isRefresh)
                        {
                            mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        }
                    }
                    else
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                    }
                }
                break;
            case 1://接受
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    if (!mCurAllQuestList.Contains(pbResponse.quest_list[i]))
                    {
                        mCurAllQuestList.Add(pbResponse.quest_list[i]);
                        
                        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeTrack);
                        if (eve != null)
                        {
                            eve.AddParameter(pbResponse.quest_list[i]);
                        }
                    }
                }
                break;
            case 2://删除
                for (int i = 0; i < pbResponse.quest_list.Count; ++i)
                {
                    PBQuest pBQuest = pbResponse.quest_list[i];
                    uint questId = pBQuest.quest_id;
                    for (int j = 0; j < mCurAllQuestList.Count; ++j)
                    {
                        if (mCurAllQuestList[j].quest_id == questId)
                        {
                            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETrackCommit);
                            if (eve != null)
                            {
                                eve.AddParameter(questId);
                            }
                            
                            mCurAllQuestList.RemoveAt(j);
                            break;
                        }
                    }
                }
                break;
            default:
                break;
        }
        //刷新任务状态
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushQuestState);
        // 刷新NPC任务状态图标
        Singleton<EntityManager>.GetInstance().UpdateNPCHead();
    }

    public void SendUseEvent()
    {
        // Only sets the delegate. The item is used when LoadCompleteEvent is invoked, and
        // mUseSheetName must be set before then.
        LoadCompleteEvent = new LoadSliderCompleteHandle(SendUseItem);
    }

    private void SendUseItem()
    {
        // An empty name skips the use call. The name is cleared afterwards in either case.
        if (!string.IsNullOrEmpty(mUseSheetName))
        {
            PlayerInvManager.GetInstance().UseItemBySheetName(mUseSheetName);
        }
        mUseSheetName = string.Empty;
    }

   /// <summary>
   /// 接取任务
   /// </summary>
   /// <param name="questId"></param>
    public void AcceptQuest(uint questId)
    {
        // Only sends the request. The cache changes when the server's change response reaches one
        // of the handlers above.
        MsgQuest.SendAcceptQuest(questId);
    }

    /// <summary>
    /// 提交任务
    /// </summary>
    /// <param name="questId"></param>
    public void CommitQuest(uint questId)
    {
        MsgQuest.SendCommitQuest(questId);
    }

    /// <summary>
    /// 放弃任务
    /// </summary>
    /// <param name="questId"></param>
    public void AbandonQuest(uint questId)
    {
        MsgQuest.SendAbandonQuest(questId);
    }

    /// <summary>
    /// 日常任务提交
    /// </summary>
    /// <param name="questId"></param>
    public void CommitDaily(uint questId)
    {
        MsgQuest.SendCommitDaily(questId);
    }

    /// <summary>
    /// 其他任务提交
    /// </summary>
    /// <param name="questId"></param>
    public void CommitOther(uint questId)
    {
        MsgQuest.SendCommitOther(questId);
    }

    /// <summary>
    /// 其他任务领取奖励
    /// </summary>
    /// <param name="questId"></param>
    public void AwardOther(uint questId)
    {
        MsgQuest.SendAwardOther(questId);
    }

    /// <summary>
    /// VIP任务奖励
    /// </summary>
    /// <param name="questId"></param>
    public void AwardVIP(uint questId)
    {
        MsgQuest.SendAwardVIP(questId);
    }

    /// <summary>
    /// 知识问答奖励
    /// </summary>
    /// <param name="questId"></param>
    public void CommitQuestion(uint questId)
    {
        // Sends through SendAwardCan. As with the other senders, no local state changes here.
        MsgQuest.SendAwardCan(questId);
    }

    /// <summary>
    /// 获取其他任务列表
    /// </summary>
    /// <param name="questType"></param>
    /// <returns></returns>
    public List<PBQuest> GetOtherQuestList(enQuestType questType)
    {
        // Returns null, not an empty list, when Init has not run yet.
        if (null == mOtherQuestList)
        {
            return null;
        }
        List<PBQuest> TotherQuestList = new List<PBQuest>();
        for (int i = 0; i < mOtherQuestList.Count; ++i)
        {
            if (mOtherQuestList[i].quest_type == (uint)questType)
            {
                TotherQuestList.Add(mOtherQuestList[i]);
            }
        }
        // The filtered copy is sorted with CompareQuest. mOtherQuestList keeps its own order.
        TotherQuestList.Sort(CompareQuest);
        return TotherQuestList;
    }

    /// <summary>
    /// 根据类型获取列表
    /// </summary>
    /// <param name="questType">类型枚举</param>
    /// <returns></returns>
    public List<PBQuest> GetQuestListByType(enQuestType questType)
    {
        PBQuest info = null;
        List<PBQuest> TQuestList = new List<PBQuest>();
        // Builds a new list from mCurAllQuestList, so callers can sort or change it without
        // affecting the cache. It is never null.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; i++)
            {
                info = mCurAllQuestList[i];
                if (info == null || info.quest_type != (uint)questType)
                {
                    // 箭阵突袭的任务也显示在军团列表中
                    if (info != null && questType == enQuestType.MISSION_TYPE_JUNTUAN)
                    {
                        // For the JUNTUAN type, quests of type 16 and 17 are also included,
                        // besides exact type matches.
                        if (info.quest_type == 16 || info.quest_type == 17)
                        {
                            TQuestList.Add(info);
                        }
                    }
                    // For the BIANJING type, quests of type 20 are also included.
                    if (info != null && questType == enQuestType.MISSION_TYPE_BIANJING && info.quest_type == 20)
                    {
                        TQuestList.Add(info);
                    }

                    continue;
                }
                TQuestList.Add(info);
            }
        }
        if (TQuestList != null)
        {
            // The result is ordered by CompareQuest: committed, then accepted, then can-accept,
            // then higher weight, then lower id.
            TQuestList.Sort(CompareQuest);
        }
        return TQuestList;
    }

    /// <summary>
    /// 根据类型获取列表(特殊：日常)
    /// </summary>
    /// <param name="questType">类型枚举</param>
    /// <returns></returns>
    public List<PBQuest> GetSpeQuestListByType(enQuestType questType)
    {
        PBQuest info = null;
        List<PBQuest> TQuestList = new List<PBQuest>();
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; i++)
            {
                info = mCurAllQuestList[i];
                // Only exact type matches get past this check, so both branches below add the same
                // quests. No extra types are merged in.
                if (info == null || info.quest_type != (uint)questType)
                {
                    continue;
                }

                if (questType == enQuestType.MISSION_TYPE_DAILY && info.quest_type == 9)
                {
                    TQuestList.Add(info);
                }
                else
                {
                    TQuestList.Add(info);
                }
            }
        }
        // Unlike GetQuestListByType, this list is not sorted and keeps the cache's order.
        // GetCanAwardVIPQuestNB depends on that order.
        return TQuestList;
    }

    /// <summary>
    /// 找当前主线任务
    /// </summary>
    /// <returns></returns>
    public PBQuest GetZhuxianQust()
    {
        if (mCurAllQuestList == null)
        {
            return null;
        }
        // Returns the first quest_type 0 entry in cache order, or null when there is none.
        for (int i = 0; i < mCurAllQuestList.Count; i++)
        {
            PBQuest info = mCurAllQuestList[i];
            if (info.quest_type == 0)
            {
                return info;
            }
        }
        return null;
    }


    /// <summary>
    ///  根据任务ID获取是否提交,据此判断该显示的任务的提交后的ID
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public bool GetShowAcceptedQuestById(uint questId)
    {
        // True when the id is cached in any state, including can-accept.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_id == questId)
                {
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// 通过任务ID取任务
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public PBQuest GetQuestById(uint questId)
    {
        // First cached entry with the id, or null.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_id == questId)
                {
                    return pBQuest;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据任务ID取任务
    /// </summary>
    /// <param name="questId"></param>
    /// <returns></returns>
    public PBQuest GetShowQuestById(uint questId)
    {
        // Gives the same result as GetQuestById. GetQuestPlotID(uint) uses this one.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_id == questId)
                {
                    return pBQuest;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 获取可交付任务
    /// type:1,对话可提交；type：2对话可接取；
    /// </summary>
    /// <param name="npcAlias"></param>
    /// <returns></returns>
    public PBQuest GetShowQuest(uint npcAlias, string sheetId)
    {
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                // Priority 1: a quest this NPC takes in that is ready to hand in.
                if (pBQuest != null && pBQuest.npc_commit == npcAlias && pBQuest.quest_state == (uint)enQuestState.enCommitted)
                {
                    return pBQuest;
                }
            }

            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                // Priority 2: any quest this NPC gives out that is not yet committed. Accepted
                // quests count too, not only can-accept ones.
                if (pBQuest != null && pBQuest.npc_accept == npcAlias && pBQuest.quest_state != (uint)enQuestState.enCommitted)
                {
                    return pBQuest;
                }
            }

            // Priority 3 runs only when the client Setting exists and sheetId is not empty. It
            // looks for a quest_type 20 quest that is accepted.
            if (xyjClient.Setting != null)
            {

                // 添加判断是否是走修罗王的守护(我献祭)
                if (string.IsNullOrEmpty(sheetId))
                {
                    return null;
                }
                // The ".creature" suffix is stripped so the sheet id can be compared with the text
                // of Setting.NpcPry.
                sheetId = sheetId.Replace(".creature", string.Empty);

                for (int i = 0; i < mCurAllQuestList.Count; ++i)
                {
                    PBQuest pBQuest = mCurAllQuestList[i];
                    // The NpcPry check does not depend on the quest, so for a non-matching NPC no
                    // quest qualifies and the method returns null.
                    if (pBQuest != null && xyjClient.Setting.NpcPry.ToString().Equals(sheetId) && pBQuest.quest_type == 20 && pBQuest.quest_state == (uint)enQuestState.enAccepted)
                    {
                        int campId = 0;
                        // The camp id is read from the ninth string parameter, index 8, only when
                        // that parameter exists and is not empty. Otherwise it stays 0.
                        // Convert.ToInt32 is not wrapped in a try, so a parameter that is not a
                        // number throws out of this method.
                        if (pBQuest.goal != null 
                            && pBQuest.goal.dyn_str != null
                            && pBQuest.goal.dyn_str.str_params != null 
                            && pBQuest.goal.dyn_str.str_params.Count > 8 
                            && !string.IsNullOrEmpty(pBQuest.goal.dyn_str.str_params[8].param_str))
                        {
                            campId = Convert.ToInt32(pBQuest.goal.dyn_str.str_params[8].param_str);
                        }
                        // Camp 0, or the player's own camp, returns the quest. Any other camp
                        // returns null at once, and later quests are not checked.
                        if (campId == AIController.GetInstance().GetCurPlayrCamp() || campId == 0)
                        {
                            return pBQuest;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 配置变化之后的错误的ID，该ID不支持显示
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool CheckNeedShow(uint id)
    {
        // Without client settings no id is shown.
        if (xyjClient.Setting == null )
        {
            return false;
        }
        // When no exception list is set, this returns true, which shows every id. Otherwise an id
        // is shown only when it is not in the list.
        if (string.IsNullOrEmpty(xyjClient.Setting.ExceptionQuestId))
        {
            return true;
        }

        // 添加了屏蔽过滤
        string[] idStrings = xyjClient.Setting.ExceptionQuestId.Split(',');
        // Example: with ExceptionQuestId "101,abc,202" and id 202, the entry "abc" fails to
        // convert, is logged and skipped, and then 202 matches, so the result is false.
        for (int i = 0; i < idStrings.Length; i++)
        {
            try
            {
                uint value = Convert.ToUInt32(idStrings[i]);
                if (value == id)
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // A bad entry only logs a warning. The loop goes on to the rest of the list.
                Debug.LogWarning("CheckNeedShow::ConvertQuestID Error tell Chenmo" + ex);
            }
        }

        return true;
    }

    /// <summary>
    /// 获取已经完成的任务
    /// </summary>
    /// <returns></returns>
    public bool IsHaveFinishQuest()
    {
        if (mCurAllQuestList != null)
        {
            // True as soon as any non-null cached quest is in the committed state.
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest == null)
                {
                    continue;
                }
                if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// 环队追踪任务
    /// </summary>
    /// <returns></returns>
    public PBQuest GetTrackQuest()
    {
        // Fallback order: the first committed quest not of type 4, then the first of type 0, then
        // type 1, then type 9. Each pass scans the whole cache in stored order.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_state == (uint)enQuestState.enCommitted && pBQuest.quest_type != 4)
                {
                    return pBQuest;
                }
            }
        }

        // Only reached when no quest outside type 4 is committed.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_type == 0)
                {
                    return pBQuest;
                }
            }
        }

        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_type == 1)
                {
                    return pBQuest;
                }
            }
        }

        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest.quest_type == 9)
                {
                    return pBQuest;
                }
            }
        }

        
        return null;
    }

    /// <summary>
    /// 获取npc头顶任务状态
    /// </summary>
    /// <param name="npcAlias"></param>
    /// <returns></returns>
    public enQuestState GetNPCIconState(uint npcAlias)
    {
        // The icon is picked in priority order. Example: an NPC with one accepted quest to hand in
        // gets enCannotCommit. Once that quest becomes committed, enCanCommit wins. With no quest
        // touching the NPC, the result is enCannotAcc.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest == null)
                {
                    continue;
                }
                if (pBQuest.npc_commit != npcAlias)
                {
                    continue;
                }
                if (pBQuest.quest_state == (uint)enQuestState.enCommitted)
                {
                    return enQuestState.enCanCommit;
                }
            }
        }

        // A can-accept quest offered by this NPC is reported as enCanAcc, but only when nothing
        // here is ready to hand in.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest == null)
                {
                    continue;
                }
                if (pBQuest.npc_accept != npcAlias)
                {
                    continue;
                }
                if (pBQuest.quest_state == (uint)enQuestState.enCanAccept)
                {
                    return enQuestState.enCanAcc;
                }
            }
        }

        // Any remaining quest that this NPC takes in, whatever its state, reports enCannotCommit.
        if (mCurAllQuestList != null)
        {
            for (int i = 0; i < mCurAllQuestList.Count; ++i)
            {
                PBQuest pBQuest = mCurAllQuestList[i];
                if (pBQuest == null)
                {
                    continue;
                }
                if (pBQuest.npc_commit != npcAlias)
                {
                    continue;
                }
                return enQuestState.enCannotCommit;
            }
        }
        return enQuestState.enCannotAcc;
    }

    /// <summary>
    /// 获得日常任务可交付的数量
    /// </summary>
    /// <returns></returns>
    public int GetCanCommitDaily()
    {
        if (null == mCurAllQuestList) return 0;

        int canCommitNum = 0;
        // Counts quests of quest_type 4 in the committed state. Entries are not null-checked.
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i].quest_type == 4 && mCurAllQuestList[i].quest_state == (uint)enQuestState.enCommitted)
            {
                ++canCommitNum;
            }
        }
        return canCommitNum;
    }

    /// <summary>
    /// 根据任务类型，获取其他任务可交付红点数量
    /// </summary>
    /// <param name="questType"></param>
    /// <returns></returns>
    public int GetOtherQuestCanCommitNB(enQuestType questType)
    {
        if (null == mCurAllQuestList) return 0;

        int total = 0;
        // Counts entries of the given type in mCurAllQuestList whose award_state is CAS_CAN_GET.
        // It does not look at mOtherQuestList.
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (null == mCurAllQuestList[i]||mCurAllQuestList[i].quest_type != (uint)questType)
            {
                continue;
            }

            if (mCurAllQuestList[i].award_state == (uint)AWARD_STATE.CAS_CAN_GET)
            {
                ++total;
            }
        }
        return total;
    }

    /// <summary>
    /// 获取可领取VIP任务红点数量
    /// </summary>
    /// <returns></returns>
    public uint GetCanAwardVIPQuestNB()
    {
        // The VIP list keeps the cache's order. Null or empty gives 0.
        List<PBQuest> vipList = GetSpeQuestListByType(enQuestType.MISSION_TYPE_VIP);

        if (null == vipList||vipList.Count<1) return 0;

        uint total = 0;

        // Only the first min(list size, max VIP level) entries are counted. Example: with max
        // level 10 and 12 VIP quests, the first 10 are counted; with 5 quests, all 5 are counted.
        int maxvip = VipManager.GetInstance().GetVipMaxLevel();
        if (vipList.Count >= maxvip)
        {
            for (int i = 0; i < maxvip && i < vipList.Count; ++i)
            {
                if (null == vipList[i]) continue;

                if (vipList[i].award_state == (uint)AWARD_STATE.CAS_CAN_GET)//可领取
                {
                    ++total;
                }
            }
        }
        else
        {
            for (int i = 0; i < vipList.Count; ++i)
            {
                if (null == vipList[i]) continue;

                if (vipList[i].award_state == (uint)AWARD_STATE.CAS_CAN_GET)//可领取
                {
                    ++total;
                }
            }
        }
        return total;
    }

    public int GetCanCommitNormalQuestNB(enQuestType questType)
    {
        if (null == mCurAllQuestList) return 0;

        int total = 0;
        // Counts committed quests of exactly this type. Unlike GetQuestListByType, it does not
        // merge in extra types.
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i].quest_state == (uint)enQuestState.enCommitted && mCurAllQuestList[i].quest_type == (uint)questType)
            {
                ++total;
            }
        }
        return total;
    }

    public int GetCanCommitNormalQuestListNB(List<PBQuest> mlist)
    {
        // Counts committed entries in the list the caller passes in. A null list gives 0.
        if (null == mlist) return 0;

        int total = 0;
        for (int i = 0; i < mlist.Count; ++i)
        {
            if (mlist[i].quest_state == (uint)enQuestState.enCommitted)
            {
                ++total;
            }
        }
        return total;
    }
    /// <summary>
    /// 按照索引获取其他任务
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public PBQuest GetVIPQuestByIndex(int index)
    {
        if (mCurAllQuestList == null)
        {
            return null;
        }

        // VipQuestID in the settings is a comma-separated id list, and index picks its position.
        // Example: with "11,12,13", index 1 looks for quest 12.
        if (xyjClient.Setting == null || string.IsNullOrEmpty(xyjClient.Setting.VipQuestID))
        {
            return null;
        }
        // An index outside the list, negative ones included, gives null.
        string[] vipQuestIDStirng = xyjClient.Setting.VipQuestID.Split(',');
        if (index >= 0 && index < vipQuestIDStirng.Length)
        {
            try
            {
                uint vipQuestID = Convert.ToUInt32(vipQuestIDStirng[index]);
                for (int i = 0; i < mCurAllQuestList.Count; ++i)
                {
                    // Only entries of quest_type 6 with the converted id match.
                    if (mCurAllQuestList[i] != null && mCurAllQuestList[i].quest_type == 6 && mCurAllQuestList[i].quest_id == vipQuestID)
                    {
                        return mCurAllQuestList[i];
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A failed conversion is logged, and the method returns null.
                DebugLog.LogException("GetVIPQuestByIndex::ConvertQuestID Error tell Zhouyu" + ex.Message);
            }
        }

        return null;
    }

    /// <summary>
    /// 根据任务ID获取剧情ID
    /// </summary>
    /// <param name="questID"></param>
    /// <returns></returns>
    public string GetQuestPlotID(uint questID)
    {
        string questStory = string.Empty;
        // Looks the quest up through GetShowQuestById. An unknown id gives an empty string.
        PBQuest pBQuest = GetShowQuestById(questID);
        questStory = GetQuestPlotID(pBQuest);
        return questStory;
    }

    /// <summary>
    /// 根据任务获取剧情ID
    /// </summary>
    /// <param name="quest"></param>
    /// <returns></returns>
    public string GetQuestPlotID(PBQuest quest)
    {
        string questStory = string.Empty;
        if (quest == null)
        {
            return questStory;
        }
        // Committed quests use their completion story and can-accept quests their accept story.
        // Any other state, such as accepted, gives an empty string.
        if (quest.quest_state == (uint)enQuestState.enCommitted)
        {
            questStory = quest.com_story_id;
        }
        else if (quest.quest_state == (uint)enQuestState.enCanAccept)
        {
            questStory = quest.acc_story_id;
        }

        return questStory;
    }


    /// <summary>
    ///  设置当前点击的任务ID
    /// </summary>
    public void SetCurQuestID(uint questID)
    {
        // Plain setter with no checks. Any id is stored, including 0.
        mCurQuestID = questID;
    }

    /// <summary>
    ///  获取当前点击的任务ID
    /// </summary>
    public uint GetCurQuestID()
    {
        return mCurQuestID;
    }

    /// <summary>
    /// 根据NPC获取任务
    /// </summary>
    /// <param name="NPCID"></param>
    /// <returns></returns>
    public PBQuest GetCanCommitByName(uint NPCID)
    {
        // Returns the first quest this NPC takes in whose state is enCannotAccept or enCommitted.
        // It reads mCurAllQuestList without a null check.
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            if (mCurAllQuestList[i].npc_commit == NPCID)
            {
                if (mCurAllQuestList[i].quest_state == (uint)enQuestState.enCannotAccept || mCurAllQuestList[i].quest_state == (uint)enQuestState.enCommitted)
                {
                    return mCurAllQuestList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据NPC获取任务
    /// </summary>
    /// <param name="NPCID"></param>
    /// <returns></returns>
    public PBQuest GetCanAccByName(uint NPCID)
    {
        // Returns the first can-accept quest offered by this NPC, or null.
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            if (mCurAllQuestList[i].npc_accept == NPCID)
            {
                if (mCurAllQuestList[i].quest_state == (uint)enQuestState.enCanAccept)
                {
                    return mCurAllQuestList[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 获取状态1==可提交；2=进行中 
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public uint GetQuestInfoBySheetId(uint sheetId)
    {
        // The sheet id is mapped to an NPC alias first. The result is the state of the first quest
        // that this NPC gives out or takes in, and 0 when there is none.
        uint npcAlias = NPCManager.GetInstance().GetNPCAliasBySheetId(sheetId);
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            // The first match in cache order wins. For the NPC's highest state, use
            // GetQuestInfoBySheetIdNpc.
            if (mCurAllQuestList[i].npc_accept == npcAlias || mCurAllQuestList[i].npc_commit == npcAlias)
            {
                return mCurAllQuestList[i].quest_state;
            }
        }
        return 0;
    }

    /// <summary>
    /// 获取状态1==可提交；2=进行中 
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public uint GetQuestInfoBySheetIdNpc(uint sheetId)
    {
        uint npcAlias = NPCManager.GetInstance().GetNPCAliasBySheetId(sheetId);
        uint maxstate = 0;
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            if (mCurAllQuestList[i].npc_accept == npcAlias || mCurAllQuestList[i].npc_commit == npcAlias)
            {
                // Keeps the numerically largest state among the quests that touch the NPC.
                // Example: states 1 and 3 give 3. With no match the result is 0.
                if (mCurAllQuestList[i].quest_state > maxstate)
                {
                    maxstate = mCurAllQuestList[i].quest_state;
                }
            }
        }
        return maxstate;
    }

    /// <summary>
    /// 返回是否有该类型的任务
    /// </summary>
    /// <param name="questType"></param>
    /// <returns></returns>
    public bool IsHasTask(enQuestType questType)
    {
        // Goes through GetQuestListByType, so the extra types merged for JUNTUAN and BIANJING
        // count too.
        List<PBQuest> list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(questType);

        for (int i = 0; i < list.Count; ++i)
        {
            if (null == list[i]) 
            { 
                continue; 
            }
            // True when any listed quest is in a state other than enCannotAccept.
            if (list[i].quest_state !=(int)enQuestState.enCannotAccept)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获取正转赤子船小红点数量
    /// </summary>
    /// <returns></returns>
    public int GetDailyRedDot()
    {
        // Adds up the committed quests in seven type lists. Each list comes from
        // GetQuestListByType, so JUNTUAN includes types 16 and 17 and BIANJING includes type 20.
        List<PBQuest> list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHENGZHUAN);

        int zhengzhuan = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);
        bool isDailyOpen = UIController.GetInstance().IsWindowOpened(Window.QuestDaily);
        int dailyfeichuan = 0;
        // The daily list is counted only while the QuestDaily window is open. Otherwise it adds 0.
        if (isDailyOpen)
        {
            list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_DAILY);
            dailyfeichuan = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);
        }
        list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_ZHIXIAN);
        int zhixian = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);

        list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_JUNTUAN);
        int juntuan = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);

        list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_SHIMEN);
        int shimen = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);

        list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_BIANJING);
        int bianjin = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);

        list = Singleton<QuestMgrEx>.GetInstance().GetQuestListByType(enQuestType.MISSION_TYPE_HUODONG);
        int huodon = Singleton<QuestMgrEx>.GetInstance().GetCanCommitNormalQuestListNB(list);

        return zhengzhuan + dailyfeichuan + zhixian + juntuan + shimen + bianjin + huodon;
    }

    /// <summary>
    /// 任务排序
    /// </summary>
    /// <param name="questList"></param>
    /// <returns></returns>
    public List<PBQuest> TSortList(List<PBQuest> questList)
    {
        // 任务排序
        if (questList == null)
        {
            return null;
        }

        PBQuest info = null;
        int iCount = questList.Count;
        // In-place bubble sort by descending quest_state. The same list is returned. Example:
        // states [1,3,2] become [3,2,1].
        for (int i = 0; i < iCount; ++i)
        {
            for (int j = 0; j < iCount - i; ++j)
            {
                if (j + 1 < iCount)
                {
                    // Pairs with a null member are not compared, so a null entry can keep its
                    // neighbours from moving past it.
                    if (questList[j] == null || questList[j + 1] == null)
                    {
                        continue;
                    }

                    if (questList[j].quest_state < questList[j + 1].quest_state)
                    {
                        info = questList[j];
                        questList[j] = questList[j + 1];
                        questList[j + 1] = info;
                    }
                }
            }
        }
        return questList;
    }

    public List<PBQuest> SortList(List<PBQuest> questList)
    {
        // 任务排序
        if (questList == null)
        {
            return null;
        }

        PBQuest info = null;
        int iCount = questList.Count;
        // First pass: the same descending-state bubble sort as TSortList, done in place.
        for (int i = 0; i < iCount; ++i)
        {
            for (int j = 0; j < iCount - i; ++j)
            {
                if (j + 1 >= iCount)
                {
                    continue;
                }

                if (questList[j] == null || questList[j + 1] == null)
                {
                    continue;
                }

                if (questList[j].quest_state < questList[j + 1].quest_state)
                {
                    info = questList[j];
                    questList[j] = questList[j + 1];
                    questList[j + 1] = info;
                }
            }
        }


        // Second pass. Because && binds tighter than ||, a pair swaps when the left has the larger
        // type and both states are equal, or when the right is type 0 and the left's state is
        // below 3. Example: types (2,0) with states (1,5) swap, which moves the type 0 quest ahead
        // even though its state is lower.
        for (int i = 0; i < iCount; ++i)
        {
            for (int j = 0; j < iCount - i; ++j)
            {
                if (j + 1 >= iCount)
                {
                    continue;
                }

                if (questList[j] == null || questList[j + 1] == null)
                {
                    continue;
                }
                // 这里当优先级相同另外判断 主线的判定必须优先级最高
                if (questList[j].quest_type > questList[j + 1].quest_type && questList[j].quest_state == questList[j + 1].quest_state
                    || (questList[j+1].quest_type == 0 && questList[j].quest_state < 3))
                {
                    info = questList[j];
                    questList[j] = questList[j + 1];
                    questList[j + 1] = info;
                }

                // 对于双方品质都同意的，我们将主角任务倒序排列 ， 这样最小的等级的放在最上面
                if (questList[j].quest_type == questList[j + 1].quest_type && questList[j].quest_state == questList[j + 1].quest_state && questList[j].quest_type == 1)
                {
                    // This check runs after any swap at the same j, on the pair as it now stands.
                    // For two type 1 quests in the same state, the one with the higher min_level
                    // moves forward.
                    if (questList[j].min_level < questList[j + 1].min_level)
                    {
                        info = questList[j];
                        questList[j] = questList[j + 1];
                        questList[j + 1] = info;
                    }
                }
            }
        }
        return questList;
    }

    /// <summary>
    /// 根据场景中的NPC角色，从当前的List的任务中判断是否收集任务
    /// </summary>
    /// <returns></returns>
    public bool IsCanPick(NPCEntity node)
    {
        // A null NPC gives false.
        if (node == null)
        {
            return false;
        }

        // 从当前接取的任务列表中找收集类任务
        PBQuest info = null;
        string entityName = string.Empty;
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            // Quest types 6 and 10 are never treated as pick targets.
            if (mCurAllQuestList[i].quest_type == 6 || mCurAllQuestList[i].quest_type == 10)
            {
                continue;
            }
            info = mCurAllQuestList[i];
            // Only click-entity quests are checked. Their target name comes from the goal
            // parameter at NPC_CHARACTORID, read only when that index exists.
            if (mCurAllQuestList[i].event_type == (uint)QuestEventType.QCT_CLICK_ENTITY)
            {
                if (info.goal != null
                && info.goal.dyn_str != null
                && info.goal.dyn_str.str_params != null
                && (int)QuestParamPos.NPC_CHARACTORID < info.goal.dyn_str.str_params.Count
                && info.goal.dyn_str.str_params[(int)QuestParamPos.NPC_CHARACTORID] != null)
                {
                    // The stored name uses "creature_name", which GetNPCEntityStr rewrites to
                    // "creature" so it can match GetEntitySheetName.
                    entityName = GetNPCEntityStr(info.goal.dyn_str.str_params[(int)QuestParamPos.NPC_CHARACTORID].param_str);
                }

                // The first matching quest decides. Before committed it gives true, and from
                // committed on it gives false, without checking the auto-collect list.
                if (!string.IsNullOrEmpty(entityName) && entityName.Equals(node.GetEntitySheetName()))
                {
                    //找到了
                    if (info.quest_state < (uint)enQuestState.enCommitted)
                    {
                        return true;
                    }
                    else//任务已提交
                    {
                        return false;
                    }
                }
            }
        }

        // 这里新增了特殊的需要自动对话和自动采集的NPC (非任务)
        return IsAutoCollectNpc(node);
    }

    /// <summary>
    /// 是否是自动采集的特殊NPC
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public bool IsAutoCollectNpc(NPCEntity node)
    {
        // Returns false when there is no NPC or the auto-collect setting is empty.
        if (node == null || string.IsNullOrEmpty(xyjClient.Setting.AutoCollectNpcSheetName))
        {
            return false;
        }

        string nameStr = node.GetEntitySheetName();
        if (string.IsNullOrEmpty(nameStr))
        {
            return false;
        }

        // string.Contains does a substring test on the setting text. Example: a setting of
        // "stoneA,stoneB" matches nameStr "stoneB", and also any shorter name found inside that
        // text.
        if (xyjClient.Setting.AutoCollectNpcSheetName.Contains(nameStr))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 将enity字符替换成creature以便处理
    /// </summary>
    /// <param name="orginalStr"></param>
    /// <returns></returns>
    private string GetNPCEntityStr(string orginalStr)
    {
        // Null or empty input gives an empty string. Otherwise every "creature_name" becomes
        // "creature".
        if (string.IsNullOrEmpty(orginalStr))
        {
            return string.Empty;
        }
        else
        {
            // 转换
            orginalStr = orginalStr.Replace("creature_name", "creature");
        }
        return orginalStr;
    }


    /// <summary>
    /// 该NPC是否能被提交任务
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public bool IsQuestCanCommit(NPCEntity node)
    {
        if (node == null)
        {
            return false;
        }

        // Stays enCannotAcc when the loop finds no quest outside the filtered types, so the method
        // then returns false.
        enQuestState state = enQuestState.enCannotAcc;
        PBQuest info = null;
        string entityName = string.Empty;
        for (int i = 0; i < mCurAllQuestList.Count; ++i)
        {
            if (mCurAllQuestList[i] == null)
            {
                continue;
            }
            // 过滤特定类型的任务
            if (mCurAllQuestList[i].quest_type == 6 || mCurAllQuestList[i].quest_type == 10 || mCurAllQuestList[i].quest_type == 4)
            {
                // The first quest that passes this filter ends the loop, so the loop only checks
                // that at least one such quest exists.
                continue;
            }
            info = mCurAllQuestList[i];
            if (node.GetEntitySheet() != null)
            {
                // The answer comes from the highest state among the quests tied to this NPC's
                // sheet, not from info. It is cast to enQuestState and compared with enCanCommit.
                state = (enQuestState)GetQuestInfoBySheetIdNpc(node.GetEntitySheet().sheetID.ID);
            }

            if (state == enQuestState.enCanCommit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return false;
    }

    /// <summary>
    /// 根据数值获取几个/几个
    /// </summary>
    /// <param name="process"></param>
    /// <returns></returns>
    public string GetQuestProcess(int process)
    {
        // The low 16 bits hold the current count and the rest, shifted down, the total. Example:
        // 0x00050002 gives current 2, total 5 and the text "(2/5)". A negative value gives a
        // negative total because the shift keeps the sign.
        int currentProcess = process & 0x0000FFFF;
        int totolProcess = process >> 16;
        return string.Format("({0}/{1})", currentProcess.ToString(), totolProcess.ToString());
    }
}
