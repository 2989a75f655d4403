/*
 * Routes the client's dungeon-related network traffic. Incoming messages are bound to handlers
 * either by a string header name or by an EDalrotecMessageId, and static Send methods build the
 * outgoing requests. Name-keyed handlers read raw fields from a BitMemStream in the exact order
 * the server writes them. Dalrotec handlers parse one protobuf object with ReadPB and drop the
 * message when that object is null. Handlers mostly update DungeonManager or another singleton
 * manager and then queue ClientEventManager events, so the UI reacts to events rather than to
 * messages. Many responses carry a ret_code: 1 lets the handler continue, and other values are
 * passed to MessageCodeMgr for display.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZenraLix;
using Common;
using ZentaRix;
using T3GameClient;

namespace LorvoNor
{
    /// <summary>
    /// Declares no fields, so all state it reads or writes lives in singleton managers. Among the
    /// handlers, only the wild boss ones and the respawn one are instance methods; they are bound
    /// to this object when RegisterMessageHandler builds the delegates.
    /// </summary>
    class MsgDungeon : MsgSuperFather
    {
        #region Functions
        /// <summary>
        /// Does no setup: no handler is attached until RegisterMessageHandler runs.
        /// </summary>
        public MsgDungeon()
        {
        }

        /// <summary>
        /// register the message handle
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // Name-keyed registrations. Each string is a message header, and the paired handler
            // decodes that message's body field by field. The handler's read order therefore
            // defines the wire layout for that name.
            AddMessageHandler("DUNGN:LIST_INFO", ImpulseDungeonRecordInfo);
            AddMessageHandler("DUNGN:STAT", ImpulseDungeonStat);
            AddMessageHandler("DUNGN:SCORE", ImpulseDungeonScore);
            AddMessageHandler("DUNGN:ERROR", ImpulseDungeonError);
            AddMessageHandler("DUNGN:REWARD", ImpulseDungeonReward);
            AddMessageHandler("DUNGN:RUN", ImpulseDungeonRunning);
            AddMessageHandler("DUNGN:DUNGEON_RUSH_INFO", ImpulseDungeonRush);
            AddMessageHandler("DUNGN:DUN_RANK_INFO", ImpulsedungeonRank);
            AddMessageHandler("DUNGN:GETSPOILS", ImpulseGetSpoils);
            // The four PVE teammate messages hand the raw stream to DungeonTeammateInfoManager,
            // which does the decoding after the null check in each handler.
            AddMessageHandler("PVE:SEND_TEAMMATE_INFO", ImpulseTeammateInfo);
            AddMessageHandler("PVE:UPDATE_TEAMMATE_LEVEL", ImpulseTeammateLevelUpdate);
            AddMessageHandler("PVE:TEAMMATE_JOIN", ImpulseTeammateJoin);
            AddMessageHandler("PVE:TEAMMATE_LEAVE", ImpulseTeammateLeave);
            // Receives the server's default combat mode. The outgoing change goes through
            // SendSetCombatMode under a different header, COMBAT_MODE:SET_COMBAT_MODE.
            AddMessageHandler("COMBAT_MODE:DEFAULT_COMBAT_MODE", ImpulseCombatMode);
            // Meet and union-boss start/end messages are forwarded untouched to GroupMeetManager
            // and GroupBossManager, which read the stream themselves.
            AddMessageHandler("DUNGN:MEET_START", ImpulseMeetStart);
            AddMessageHandler("DUNGN:MEET_END", ImpulseMeetEnd);
            AddMessageHandler("DUNGN:MEET_AWARD_INFO", ImpulseMeetAwardInfo);
            AddMessageHandler("DUNGN:MEET_CALCULATE", ImpulseMeetCaculate);
            AddMessageHandler("DUNGN:UNION_BOSS_START", ImpulseUnionBossStart);
            AddMessageHandler("DUNGN:UNION_BOSS_END", ImpulseUnionBossEnd);
            AddMessageHandler("DUNGN:ENTER_FAILED", ImpulseDungeonEnterFailed);
            AddMessageHandler("DUNGN:MULTI_PVE_OPEN", ImpulseMultiPveOpen);
            AddMessageHandler("DUNGN:MULTI_PVE_END", ImpulseMultiPveEnd);
            AddMessageHandler("DUNGN:SEL_RWD_ANS", ImpulseSelectRewardAns);
            // From here on, registrations are keyed by EDalrotecMessageId. These handlers expect
            // one protobuf payload per message instead of sequential fields.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BtlHarvestStatus_Response, OnBtlHarvestStatusResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BtlMatchStatus_Response, OnBtlMatchStatusResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BtlStat_Inform, OnBtlStatInformResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BtlEndStat_Inform, OnBtlEndStatInformResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BtlInspire_Response, OnBtlInspireResponse);
            // The dungeon state response updates a single dungeon record from its protobuf fields,
            // without raising any UI event.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonState_Response, OnDungeonStateChanged);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventSummonStat_Response, OnSummonStatResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventSummonEndStat_Response, OnSummonEndStatPlayerInfo);
            // monster wave info
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewGroupMonsterCome_Notice, ImpulseMonsterWaveInfo);
            //Equip dungeon time
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonGetInfo_Response, ResponseEquipDungeonTime);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonStoryOp_Response, OnDungeonStoryOpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonClientEvent_Notice, OnDungeonClientEventNotice);
            //continue kill skill num
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonContinueKill_Notice, OnDungeonContinueKillNum);
            //cancel collection
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CancelCollection_Notice, OnCancelCollectionNotice);

            // These four responses answer SendEnterDungeonEx, SendLeaveDungeonEx, SendActivateAI
            // and SendGetDungeonListEx, which send the matching _Request ids. On the main client,
            // a successful enter response itself calls SendActivateAI.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonEnter_Response, OnEnterDungeonEx);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonLeave_Response, OnLeaveDungeonEx);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonStart_Response, OnActivateAI);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonList_Response, OnGetDungeonListEx);
            // The settle-up notice drives the end-of-dungeon flow: statistics, rewards, records,
            // and then the summary panel or leaving.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonSettleUp_Notice, OnSettleUpNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonDraw_Response, OnDungeonDraw);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonStat_Notice, OnDungeonStat);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonRun_Notice, OnDungeonRunNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonUnlock_Notice, OnDungeonUnlockNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonRush_Response, OnDungeonRush);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonResetCount_Response,OnDungeonResetCount);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonGetRoadChest_Response, OnDungeonRoadChest);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonGetRegionChest_Response, OnDungeonRegionChest);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ArenaSettleUp_Notice, OnPvPSummary);
            
            //Dungeon opposite
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonOpposite_Notice, OnDungeonOpposite);

            // Team-enter verification: the server asks members to confirm, then reports refusals,
            // timeouts, unmet conditions and offline members through separate notices.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonTeamEnterVerify_Notice, OnTeamEnterDungeonVerifyNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerConfirm_Response, OnPlayerConfirmEnterDungeonResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerRefuseEnterDungeon_Notice, OnPlayerConfirmEnterDungeonTimeoutNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerInconformityEnterCondition_Notice, OnPlayerInconformityEnterDungeonConditionNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerConfirmEnterOffline_Notice, OnPlayerConfirmEnterDungeonOfflineNotice);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_OpCollection_Response, OnOpCollectionResponse);

            // Wild boss handlers are instance methods, so these delegates capture the current
            // MsgDungeon object.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerWildBossDmgRankNotice, WildBossDmgRankNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerWildBossDmgNotice, PlayerWildBossDmgNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonDisPlayWildBossDmgTableNotice, WildBossUIShowChange);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonWildBossLocation_Response, WildBossLocationResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonIsSearchingWildBossNotice, IsSearchingWildBossNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonPlayerTooLongNotAttackWildBossNotice, WildBossTooLongNotAttackNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Respawn_Response, OnRespawnMsg_Handler);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_StarRatingInfo_Notice, StarRatingInfoNotice);
            // World boss rank, result, enter and open messages. The open notice can trigger
            // SendWorldBossEnterRequest through a confirmation panel.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_WorldBossRank_Notice, OnMessageWorldBossRankNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_WorldBossResult_Notice, OnMessageWorldBossResultNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_WorldBossEnterResponse, OnMessageWorldBossEnterResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_WorldBossOpen_Notice, OnMessageWorldBossOpenResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_LinkDungeon_Result_Notice, LinkDungeonResultNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EnterTeleportMainCity_Response, OnEntryMainCityResponse);
        }


        public static void ImpulseMeetCaculate(ref BitMemStream bms)
        {
            // The stream is passed by ref so that GroupMeetManager consumes the remaining bytes
            // from the current read position.
            GroupMeetManager.GetInstance().OnMeetCaculate(ref bms);
        }

        public static void ImpulseMeetAwardInfo(ref BitMemStream impulse)
        {
            GroupMeetManager.GetInstance().OnRecvAwardInfo(ref impulse);
        }

        /// <summary>
        /// Older name-keyed run-state message. It decodes timing and flags, pushes them into
        /// DungeonManager, and on the main client may ask to start the dungeon.
        /// </summary>
        public static void ImpulseDungeonRunning(ref BitMemStream impulse)
        {
            // The defaults only matter if reading stops early. Serial overwrites each one in the
            // order listed below.
            uint resetFlag = 0;
            uint remainingTime = 0;
            bool bRunning = true; // running or not
            bool pvp = false;     //pvp
            uint startTime = 0;

            // The read order is fixed: reset flag, running flag, remaining time, pvp flag, start
            // time. Swapping any two reads would shift every later field.
            impulse.Serial(ref resetFlag);
            impulse.Serial(ref bRunning);
            impulse.Serial(ref remainingTime);
            impulse.Serial(ref pvp);
            impulse.Serial(ref startTime);

            // Remaining time is stored before SetPlaying and ResetStatistics run, so the
            // statistics object already has the new time when those calls run.
            DungeonManager.GetInstance().GetStatistics().SetTimeRemaining(remainingTime);
            DungeonManager.GetInstance().SetPlaying(bRunning);
            DungeonManager.GetInstance().ResetStatistics(resetFlag);
            DungeonManager.GetInstance().SetPvP(pvp);

            // Only when Global.IsMainClient() is true are UI events raised and a start request
            // sent. Otherwise only DungeonManager state is updated.
            if (Global.IsMainClient())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonStatChanged);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonRunChanged);

                if (bRunning)
                {
                    // A running dungeon triggers MsgClient.RequestFbStart right away. A stopped
                    // one only refreshes the UI.
                    MsgClient.RequestFbStart();
                }
            }

			//close all teampve matching
			TeamPvEManager.GetInstance().CancleAllMatching();
        }

        /// <summary>
        /// dungeon record info
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonRecordInfo(ref BitMemStream impulse)
        {
            // DungeonManager decodes the whole record list from the stream, so this handler reads
            // nothing itself.
            DungeonManager.GetInstance().SerialAllDungeonRecords(ref impulse);
        }

        /// <summary>
        /// the dungeon statistics info
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonStat(ref BitMemStream impulse)
        {
            // GetStatistics returns the stored statistics object, which SerialStatInfo fills in
            // place from the stream. The stat-changed event is raised after the fill, so listeners
            // see the new values.
            DungeonStatistics stat = DungeonManager.GetInstance().GetStatistics();
            stat.SerialStatInfo(ref impulse);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonStatChanged);
        }

        /// <summary>
        /// The impulse for error message
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonError(ref BitMemStream impulse)
        {
        }

        /// <summary>
        /// The pb dungeon info notice
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnDungeonStateChanged(ref BitMemStream impulse)
        {
            // ReadPB yields null when the payload cannot be parsed as PBDungeonState. That case is
            // logged and otherwise ignored.
            PBDungeonState state = impulse.ReadPB<PBDungeonState>();

            if (state == null)
            {
                Debug.LogError("pb == null");
                return;
            }

            // Passes sheet id, clear count, best star rating and reward-taken state to
            // DungeonManager to update one stored record.
            Singleton<DungeonManager>.GetInstance().UpdateDungeonRecord2(state.sheet_id
                , state.clear_times
                , state.best_star
                , state.reward_got);
        }

        /// <summary>
        /// the dungeon score info
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonScore(ref BitMemStream impulse)
        {
            // Both flags default to false, so the nested record block is skipped unless the stream
            // sets them.
            bool hasMore = false;
            bool hasRecord = false;
            // Marks the dungeon finished before decoding, so the finished state is set even if a
            // later read hits a short stream.
            DungeonManager.GetInstance().SetDungeonFinished(true);
            DungeonStatistics stat = DungeonManager.GetInstance().GetStatistics();
            // The section order is fixed: final score, reward info, then stat info, each consuming
            // its own slice of the same stream.
            stat.SerialFinalScore(ref impulse);
            DungeonManager.GetInstance().SerialRewardInfo(ref impulse);
            DungeonManager.GetInstance().GetStatistics().SerialStatInfo(ref impulse);

            // hasMore gates a second flag. Only when both are true is a record block present, and
            // it is applied through SerialDungeonRecords with true as its second argument.
            impulse.Serial(ref hasMore);
            if (hasMore)
            {
                impulse.Serial(ref hasRecord);
                if (hasRecord)
                {
                    DungeonManager.GetInstance().SerialDungeonRecords(ref impulse, true);
                }
            }

            // Extra exp, other stats and reward count are read whatever hasMore held, so these
            // trailing sections are always part of the message.
            DungeonManager.GetInstance().GetStatistics().SerialExtraExp(ref impulse);
            DungeonManager.GetInstance().GetStatistics().SerialOther(ref impulse);
            DungeonManager.GetInstance().SerialRewardCount(ref impulse);
            // hasMore also picks the ending. With it, the main client opens the summary panel
            // while any other client picks a reward and leaves. Without it, only a non-main client
            // leaves.
            if (hasMore)
            {
                if (Global.IsMainClient())
                {
                    ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
                    if (cb != null)
                    {
                        // The event is locked until 3.5 seconds past the current Time.time. For
                        // example, at Time.time 100 the lock value is 103.5.
                        cb.SetTimelock(Time.time + 3.5f);//add explosive delay
                        cb.SetID(GameEventID.GEShowWindow);
                        cb.AddParameter("battle_summary_panel");
                    }
                }
                else
                {
                    // A non-main client sends DUNGN:SEL_RWD before leaving, so the select-reward
                    // request goes out while the client is still in the dungeon.
                    SendSelectReward();
                    DungeonManager.GetInstance().LeaveDungeon();
                }
            }
            else
            {
                // Without more data, the main client stays put and shows nothing here. A non-main
                // client leaves right away.
                if (!Global.IsMainClient())
                {
                    DungeonManager.GetInstance().LeaveDungeon();
                }
            }
        }

        /// <summary>
        /// dungeon enter failed package
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonEnterFailed(ref BitMemStream impulse)
        {
            // Decodes the sheet id and two 64-bit parameters in that order, then passes them
            // untouched to DungeonEnterFailed.
            uint sheetID = 0;
            ulong param1 = 0;
            ulong param2 = 0;

            impulse.Serial(ref sheetID);
            impulse.SerialUInt64(ref param1);
            impulse.SerialUInt64(ref param2);

            DungeonManager.GetInstance().DungeonEnterFailed(sheetID, param1, param2);
        }

        /// <summary>
        /// Get the dungeon reward
        /// </summary>
        /// <param name="impulse"></param>
        public static void ImpulseDungeonReward(ref BitMemStream impulse)
        {
            // Queues GEShowWindow with no window-name parameter, unlike the battle summary paths,
            // which add "battle_summary_panel".
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
            if (cb != null)
            {
                cb.SetID(GameEventID.GEShowWindow);
            }
        }

        public static void ImpulseDungeonRush(ref BitMemStream impulse)
        {
            // Guards against a null stream reference before any read. A null stream returns
            // without touching DungeonRushManager.
            if (impulse == null)
                return; 
            // The first byte selects the rush sub-message. Its value is cast straight to
            // TDungeonRushInfoType, and the rest of the stream is left for DungeonRushManager.
            byte type = 0;
            impulse.Serial(ref type);
            TDungeonRushInfoType infoType = (TDungeonRushInfoType)type;
            DungeonRushManager.GetInstance().OnImpulseDungeonRushInfo(infoType,ref impulse);
        }
        public static void ImpulseGetSpoils(ref BitMemStream impulse)
        {
            if (impulse == null)
                return;
            // GameClient decodes the spoils payload directly from this stream.
            GameClient.GetInstance().SerialGamble(ref impulse);
        }

        public static void ImpulsedungeonRank(ref BitMemStream impulse)
        {
            // DungeonRankManager reads the rank payload itself.
            DungeonRankManager.GetInstance().OnImpulseDunRankInfo(ref impulse);
        }

        public static void ImpulseTeammateInfo(ref BitMemStream impulse)
        {
            if (impulse == null)
            {
                return;
            }
            // Init reports whether teammate data was decoded. The teammate window opens only when
            // it returns true.
            if (DungeonTeammateInfoManager.GetInstance().Init(ref impulse))
            {
                DungeonTeammateInfoManager.GetInstance().ShowMateInfoWindow();
            }
        }

        public static void ImpulseTeammateLevelUpdate(ref BitMemStream impulse)
        {
            if (impulse == null)
            {
                return;
            }
            // The level update, join and leave handlers share one pattern: a null check, then the
            // manager decodes the stream.
            DungeonTeammateInfoManager.GetInstance().UpdateMateLevel(ref impulse);
        }

        public static void ImpulseTeammateJoin(ref BitMemStream impulse)
        {
            if (impulse == null)
            {
                return;
            }
            DungeonTeammateInfoManager.GetInstance().TeammateJoin(ref impulse);
        }

        public static void ImpulseTeammateLeave(ref BitMemStream impulse)
        {
            if (impulse == null)
            {
                return;
            }
            DungeonTeammateInfoManager.GetInstance().TeammateLeave(ref impulse);
        }

        public static void ImpulseCombatMode(ref BitMemStream impulse)
        {
            if (impulse == null)
            {
                return;
            }

            // Reads one int as the mode. It is stored in AttackModeManager even when no user
            // object exists yet.
            int point = 0;
            impulse.Serial(ref point);
            AttackModeManager.GetInstance().SetAttackMode = point;

			// mUser may be null, for example before the local user exists. In that case only the
			// manager keeps the mode, and InitAttackModeByServer is skipped.
			if (UserController.GetInstance().mUser != null)
			{
				UserController.GetInstance().mUser.InitAttackModeByServer(point);
			}
        }

        public static void ImpulseMonsterWaveInfo(ref BitMemStream impulse)
        {
            // The new monster wave notice is parsed as PBMsgNewGroupMonsterComeNotice and handed
            // to SkyFightManager. A parse failure is dropped silently.
            PBMsgNewGroupMonsterComeNotice msg = impulse.ReadPB<PBMsgNewGroupMonsterComeNotice>();
            if (msg == null)
            {
                return;
            }

            SkyFightManager.GetInstance().ImpulseMonsterWaveInfo(msg);
        }

        public static void ImpulseMeetStart(ref BitMemStream impulse)
        {
            GroupMeetManager.GetInstance().OnRecvStart(ref impulse);
        }

        public static void ImpulseMeetEnd(ref BitMemStream impulse)
        {
            GroupMeetManager.GetInstance().OnMeetEnd(ref impulse);
        }

        public static void ImpulseUnionBossStart(ref BitMemStream impulse)
        {
            GroupBossManager.GetInstance().OnRecvStart(ref impulse);
        }

        public static void ImpulseUnionBossEnd(ref BitMemStream impulse)
        {
            GroupBossManager.GetInstance().OnRecvEnd(ref impulse);
        }

        public static void ImpulseMultiPveOpen(ref BitMemStream impulse)
        {
            TeamPvEManager.GetInstance().OnMultiPveOpen(ref impulse);
        }

        public static void ImpulseMultiPveEnd(ref BitMemStream impulse)
        {
            TeamPvEManager.GetInstance().OnMultiPveEnd(ref impulse);
        }

        public static void ImpulseSelectRewardAns(ref BitMemStream impulse)
        {
            // Reads sheet id, item count, then a single bit. The bit is read with SerialBit rather
            // than Serial, so the layout is two full values followed by one bit.
            uint sheetID = 0;
            int itemcout = 0;
            bool isProdution = true;

            impulse.Serial(ref sheetID);
            impulse.Serial(ref itemcout);
            impulse.SerialBit(ref isProdution);

            // GEGetDungeonReward carries the sheet id and item count as parameters, in that order.
            // OnDungeonDraw raises the same event with a draw sheet id and count.
            ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGetDungeonReward);
            if (clientEvent != null)
            {
                clientEvent.AddParameter(sheetID);
                clientEvent.AddParameter(itemcout);
            }
        }
        #endregion

        #region for send msg to server
        /// <summary>
        /// Name-keyed senders share this pattern: reset MsgClient.mOutMsg, write the header by
        /// name, then write the body. If PushNameToStream fails, nothing is sent. This sender logs
        /// nothing in that case.
        /// </summary>
        public static void SendSetCombatMode(int mode)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "COMBAT_MODE:SET_COMBAT_MODE";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                // The mode int is the whole body. No reply handler is registered under this header
                // name.
                bms.Serial(ref mode);
                PushToServer(bms, false);
            }
        }

        /// <summary>
        /// Asks for the dungeon list using the name-keyed protocol. A missing header definition is
        /// only logged through DebugLog.
        /// </summary>
        public static void SendGetDungeonList()
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "DUNGN:GET_LIST";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                // A single zero uint is written as the body, so the request is never empty.
                uint reserved = 0;
                bms.Serial(ref reserved);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// enter the dungeon with sheetid
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="difficulty"></param>
        public static void SendEnterDungeon(uint sheet, byte difficulty, ulong magicWeaponId = 0)
        {
            // The stream is shared, so Reset must come first: otherwise bytes from the previous
            // request would be sent again.
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "DUNGN:ENTER";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                // Body layout: sheet id, difficulty byte, then a 64-bit magic weapon id, which is
                // 0 when the caller omits it.
                bms.Serial(ref sheet);
                bms.Serial(ref difficulty);
                bms.SerialUInt64(ref magicWeaponId);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// leave the dungeon
        /// </summary>
        public static void SendLeaveDungeon()
        {
            // The leave request has a header and no body.
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "DUNGN:LEAVE";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition " + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Restart the dungeon
        /// </summary>
        public static void SendRestartDungeon()
        {
            // The restart request has a header and no body.
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "DUNGN:RESTART";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        public static void SendSelectReward()
        {
            // Called from ImpulseDungeonScore on non-main clients just before LeaveDungeon. The
            // request has a header only.
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string msgHeader = "DUNGN:SEL_RWD";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// All DUNGN:DUNGEON_RUSH requests share one shape: a type byte, then two 32-bit values.
        /// Here the second value is a zero count beside the sheet id.
        /// </summary>
        public static void SendDungeonRushRequireTask(uint sheetId)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                int num = 0;
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_RequirInfo;
                bms.Serial(ref type);
                bms.Serial(ref sheetId);
                bms.Serial(ref num);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Adds rush runs for a sheet. times goes in the count slot after the sheet id.
        /// </summary>
        public static void SendDungeonRushAddTask(uint sheetId,int times)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_AddTask;
                bms.Serial(ref type);
                bms.Serial(ref sheetId);
                bms.Serial(ref times);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Removes rush runs. The layout matches the add request and only the type byte differs.
        /// </summary>
        public static void SendDungeonRushRemoveTask(uint sheetId, int times)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_RomoveTask;
                bms.Serial(ref type);
                bms.Serial(ref sheetId);
                bms.Serial(ref times);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Start has no sheet or count. It writes the same zero int twice so the body keeps the
        /// three-field shape the other rush requests use.
        /// </summary>
        public static void SendDungeonRushStart()
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_StartTask;
                // Writing one variable twice sends two separate zero values. Serial takes it by
                // ref, but nothing changes it between the writes.
                int info = 0;
                bms.Serial(ref type);
                bms.Serial(ref info);
                bms.Serial(ref info);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Stop uses the same zero-filled layout as start.
        /// </summary>
        public static void SendDungeonRushForceStop()
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_StopTask;
                int info = 0;
                bms.Serial(ref type);
                bms.Serial(ref info);
                bms.Serial(ref info);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Clear uses the same zero-filled layout as start.
        /// </summary>
        public static void SendDungeonRushClearTask()
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_ClearTask;
                int info = 0;
                bms.Serial(ref type);
                bms.Serial(ref info);
                bms.Serial(ref info);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Body: a TSpoilsInfoType start-info byte followed by the cost type int.
        /// </summary>
        public static void SendDungeonLottery(int costType)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUN_GAMBLE";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte optype = (byte)TSpoilsInfoType.TSpoilsInfoType_StartInfo;
                bms.Serial(ref optype);
                bms.Serial(ref costType);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Sends only the sheet id under DUNGN:DUN_RANK.
        /// </summary>
        public static void SendDungeonRank(uint sheetId)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUN_RANK";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                bms.Serial(ref sheetId);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }

        /// <summary>
        /// Requests rush info with the access type byte and two zero values, matching the
        /// start/stop layout.
        /// </summary>
        public static void SendDungeonAccess()
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();
            string msgHeader = "DUNGN:DUNGEON_RUSH";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(msgHeader, ref bms))
            {
                byte type = (byte)TDungeonRushInfoType.TDungeonRushInfoType_AccessRushInfo;
                int info = 0;
                bms.Serial(ref type);
                bms.Serial(ref info);
                bms.Serial(ref info);
                PushToServer(bms, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgHeader + " does not exist.");
            }
        }
        #endregion

        #region enter directory

        /// <summary>
        /// Unlike most senders here, a missing header definition is neither logged nor reported, so
        /// the request just does not happen.
        /// </summary>
        public static void EnterMultiDirectory(uint sheetId)
        {
            BitMemStream bms = MsgClient.mOutMsg;
            bms.Reset();

            string messageName = "DUNGN:ENTER_DIRCTORY";
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream(messageName, ref bms))
            {                
                bms.Serial(ref sheetId);
                PushToServer(bms, false);
            }
        }

        #endregion

        #region Dalrotec Message
        /// <summary>
        /// try to do havest
        /// </summary>
        /// <param name="dataSetIndex"></param>
        public static void SendBtlTryHarvest(uint sheetId, uint dataSetIndex)
        {
            // dataSetIndex goes into material_id and sheetId into material_sheet_id. The argument
            // order is sheet first, but the fields are set in the other order.
            PBBattlefieldHarvestRequest pb = new PBBattlefieldHarvestRequest();
            pb.material_id = dataSetIndex;
            pb.material_sheet_id = sheetId;
            SendToServer<PBBattlefieldHarvestRequest>(EDalrotecMessageId.MSG_BtlHarvest_Request, pb);
        }

        public static void SendBtlCancelHarverst(uint sheetId)
        {
            // Cancels harvesting for one material sheet.
            var
                msg = new PBBattlefieldHarvestCancelRequest();
            msg.material_sheet_id = sheetId;
            SendToServer(EDalrotecMessageId.MSG_BtlHarvestCancel_Request, msg);
        }



        /// <summary>
        /// the harvest status response
        /// </summary>
        /// <param name="msg"></param>
        public static void OnBtlHarvestStatusResponse(ref BitMemStream msg)
        {
            // A parse failure returns without notifying BattlefieldManager.
            PBBattlefieldHarvestStatusResponse pb = msg.ReadPB<PBBattlefieldHarvestStatusResponse>();
            if (pb == null)
                return;

            // harvest_status is cast to THarvestStatus without range checks, and passed along with
            // the harvest time.
            Singleton<BattlefieldManager>.GetInstance().OnHarvestStatusResponse((THarvestStatus)pb.harvest_status, pb.harvest_time);
        }

        /// <summary>
        /// request deliver material
        /// </summary>
        /// <param name="campId"></param>
        public static void SendBtlDeliverMaterial(int campId)
        {
            // campId is cast from int to uint. Under unchecked conversion, -1 would become
            // 4294967295.
            PBBattlefieldDeliverMaterialRequest pb = new PBBattlefieldDeliverMaterialRequest();
            pb.camp_id = (uint)campId;
            SendToServer<PBBattlefieldDeliverMaterialRequest>(EDalrotecMessageId.MSG_BtlDeliver_Request, pb);
        }

        public static void SendBtlCancelMatch()
        {
            // Sends a PBBattlefieldMatchStatusResponse object under MSG_BtlMatchCancel_Request.
            // The object is empty because no field is set.
            PBBattlefieldMatchStatusResponse pb = new PBBattlefieldMatchStatusResponse();
            SendToServer<PBBattlefieldMatchStatusResponse>(EDalrotecMessageId.MSG_BtlMatchCancel_Request, pb);
        }

        public static void OnBtlMatchStatusResponse(ref BitMemStream msg)
        {
            PBBattlefieldMatchStatusResponse pb = msg.ReadPB<PBBattlefieldMatchStatusResponse>();
            if (pb == null)
            {
                return;
            }
            // Only ret_code 1 reaches BattlefieldManager. Any other code is shown as its decimal
            // string, for example 7 becomes "7".
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            Singleton<BattlefieldManager>.GetInstance().OnMatchStatusResponse(pb);
        }

        public static void OnBtlStatInformResponse(ref BitMemStream msg)
        {
            // Battlefield stat informs are forwarded whole to BattlefieldManager after the null
            // check.
            PBBattlefieldStatInform pb = msg.ReadPB<PBBattlefieldStatInform>();
            if (pb == null)
                return;

            Singleton<BattlefieldManager>.GetInstance().OnStatInformResponse(pb);
        }

        public static void OnBtlEndStatInformResponse(ref BitMemStream msg)
        {
            // The end-stat inform follows the same forward-after-null-check path as the stat
            // inform.
            PBBattlefieldEndStatInform pb = msg.ReadPB<PBBattlefieldEndStatInform>();
            if (pb == null)
                return;

            Singleton<BattlefieldManager>.GetInstance().OnEndStatInformResponse(pb);
        }

        public static void SendBtlInspireRequest(uint inspireType)
        {
            // Sends the battlefield inspire type as given.
            PBBattlefieldInspireRequest pb = new PBBattlefieldInspireRequest();
            pb.inspire_type = inspireType;
            SendToServer<PBBattlefieldInspireRequest>(EDalrotecMessageId.MSG_BtlInspire_Request, pb);
        }

        public static void OnBtlInspireResponse(ref BitMemStream msg)
        { }

        //====================================================
        //Client to Server
        //1:英雄召唤 副本
        //====================================================
        public static void SendDungeonOnceMore()
        {
            // Sends the restart request and then immediately the start request, without waiting
            // for any reply in between.
            PBEmpty msg = new PBEmpty();
            SendToServer<PBEmpty>(EDalrotecMessageId.MSG_DungeonRestart_Request, msg);
            SendActivateAI();
        }
        //====================================================
        //Client to Server
        //1:英雄召唤 副本
        //====================================================
        public static void SendDungeonNext()
        {
            // Sends an empty message under MSG_DungeonNext_Request.
            PBEmpty msg = new PBEmpty();
            SendToServer<PBEmpty>(EDalrotecMessageId.MSG_DungeonNext_Request, msg);
        }
        //====================================================
        //Client to Server
        //1:英雄召唤 副本
        //====================================================
        public static void SendReuireClearReward(uint sheetId)
        {
            // The reward request carries just the dungeon id. The protobuf field is named
            // dungeon_id even though callers pass a sheet id.
            PBDungeonId msg = new PBDungeonId();
            msg.dungeon_id = sheetId;
            SendToServer<PBDungeonId>(EDalrotecMessageId.MSG_DungeonReward_Requrest, msg);
        }

        public static void SendDungeonInspireRequest(int inspireType)
        {
            // inspireType is converted from int to uint for the summon inspire request.
            PBSummonInspireRequest pb = new PBSummonInspireRequest();
            pb.inspire_type = (uint)inspireType;
            SendToServer<PBSummonInspireRequest>(EDalrotecMessageId.MSG_EventInspire_Request, pb);
        }

        public static void OnSummonStatResponse(ref BitMemStream impulse)
        {
            // Summon stat and end-stat messages go to SummonBossManager only when they parse.
            PBSummonStatInform pb = impulse.ReadPB<PBSummonStatInform>();
            if (pb == null)
            {
                return;
            }
            SummonBossManager.GetInstance().OnSummonStatResponse(pb);
        }

        public static void OnSummonEndStatPlayerInfo(ref BitMemStream impulse)
        {
            PBSummonEndStatInform pb = impulse.ReadPB<PBSummonEndStatInform>();
            if (pb == null)
            {
                return;
            }
            SummonBossManager.GetInstance().OnSummonEndStatPlayerInfo(pb);
        }

        //====================================================
        //Client to Server
        //10:副本
        //====================================================
        public static void SendEnterDungeonEx(uint sheetId,bool force = false)
        {
            // Protobuf enter request. force is sent in is_force, and the sheet id goes into the
            // field spelled sheed_id.
            PBMsgDungeonEnterRequest pb = new PBMsgDungeonEnterRequest();
            pb.sheed_id = sheetId;
            pb.is_force = force;
            SendToServer<PBMsgDungeonEnterRequest>(EDalrotecMessageId.MSG_DungeonEnter_Request, pb);
        }

        public static void SendLeaveDungeonEx()
        {
            // The leave request has no fields.
            PBMsgDungeonLeaveRequest pb = new PBMsgDungeonLeaveRequest();
            SendToServer<PBMsgDungeonLeaveRequest>(EDalrotecMessageId.MSG_DungeonLeave_Request, pb);
        }

        //====================================================
        //Client to Server
        //10:副本
        //====================================================
        public static void SendEnterMainCity()
        {
            // Asks to teleport to the main city. The reply is handled in OnEntryMainCityResponse.
            PBTeleportMainCityRequest pb = new PBTeleportMainCityRequest();
            SendToServer<PBTeleportMainCityRequest>(EDalrotecMessageId.MSG_EnterTeleportMainCity_Request, pb);
        }

        //====================================================
        //Client to Server
        //10:副本
        //====================================================
        public static void SendActivateAI()
        {
            // Starts the dungeon. Called after a successful enter on the main client and from
            // SendDungeonOnceMore.
            PBMsgDungeonStartRequest pb = new PBMsgDungeonStartRequest();
            SendToServer<PBMsgDungeonStartRequest>(EDalrotecMessageId.MSG_DungeonStart_Request, pb);
        }

        //====================================================
        //Client to Server
        //10:副本
        //====================================================
        public static void SendGetDungeonListEx()
        {
            // Requests the dungeon list. The reply fills DungeonManager and chest status in
            // OnGetDungeonListEx.
            PBMsgDungeonListRequest pb = new PBMsgDungeonListRequest();
            SendToServer<PBMsgDungeonListRequest>(EDalrotecMessageId.MSG_DungeonList_Request, pb);
        }

        //====================================================
        //Client to Server
        //10:副本
        //====================================================
        public static void SendDungeonDraw(int drawNum)
        {
            // drawNum is the draw count. OnSettleUpNotice passes DungeonManager.c_CurOnClickNum
            // here on non-main clients.
            PBMsgDungeonDrawRequest pb = new PBMsgDungeonDrawRequest();
            pb.draw_num = drawNum;
            SendToServer<PBMsgDungeonDrawRequest>(EDalrotecMessageId.MSG_DungeonDraw_Request, pb);
        }
         
        public static void SendDungeonRush(uint sheetId,int type, int times)
        {
            // Carries the sheet id, rush type and rush count. The reply updates
            // CRegionMapManager's rush list.
            PBMsgDungeonRushRequest pb = new PBMsgDungeonRushRequest();
            pb.sheet_id = sheetId;
            pb.rush_type = type;
            pb.rush_times = times;
            SendToServer<PBMsgDungeonRushRequest>(EDalrotecMessageId.MSG_DungeonRush_Request, pb);
        }


        public static void SendDungeonResetCount(uint sheetId)
        {
            // Asks to reset a dungeon's count. On success OnDungeonResetCount shows a prompt and
            // refreshes the counts.
            PBMsgDungeonResetCountRequest pb = new PBMsgDungeonResetCountRequest();
            pb.sheet_id = sheetId;
            SendToServer<PBMsgDungeonResetCountRequest>(EDalrotecMessageId.MSG_DungeonResetCount_Request, pb);
        }

        public static void SendDungeonRoadChest(uint regionsheetId,int index)
        {
            // A road chest is identified by its region sheet id plus an index within that region.
            PBMsgDungeonGetRoadChestRequest pb = new PBMsgDungeonGetRoadChestRequest();
            pb.region_sheet_id = regionsheetId;
            pb.chest_index = index;
            SendToServer<PBMsgDungeonGetRoadChestRequest>(EDalrotecMessageId.MSG_DungeonGetRoadChest_Request, pb);
        }

        public static void SendDungeonRegionChest(uint regionsheetId)
        {
            // A region chest needs only the region sheet id.
            PBMsgDungeonGetRegionChestRequest pb = new PBMsgDungeonGetRegionChestRequest();
            pb.region_sheet_id = regionsheetId;
            SendToServer<PBMsgDungeonGetRegionChestRequest>(EDalrotecMessageId.MSG_DungeonGetRegionChest_Request, pb);
        }

        public static void OnEnterDungeonEx(ref BitMemStream msg)
        {
            // ret_code has four outcomes here: 4 ends the handler silently, 104029 shows the
            // "WaitEnter" message, any other code besides 1 shows a server message with
            // code_param, and 1 completes the enter.
            PBMsgDungeonEnterResponse pb = msg.ReadPB<PBMsgDungeonEnterResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code == 4)
            {
                return;
            }
            if (pb.ret_code == 104029)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("WaitEnter");
                return;
            }
            if (pb.ret_code != 1)
            {
                // ShowServerMessageCode gets the code as a string plus code_param, so the message
                // can include the extra parameter that the other error paths in this file leave
                // out.
                Singleton<MessageCodeMgr>.GetInstance().ShowServerMessageCode(pb.ret_code.ToString(), pb.code_param);
                return;
            }

            // A successful enter clears the PvP flag before any UI event is raised.
            DungeonManager.GetInstance().SetPvP(false);
            if (Global.IsMainClient())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonStatChanged);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonRunChanged);
				// The main client follows a successful enter with SendActivateAI. Other clients
				// never send the start request from this path.
				SendActivateAI();      
            }

			// Runs for every successful enter, on main and other clients alike, cancelling all
			// TeamPvE matching.
			TeamPvEManager.GetInstance().CancleAllMatching();
        }

        public static void OnLeaveDungeonEx(ref BitMemStream msg)
        {
            // A failed leave shows the code and leaves the PvP and UI state untouched.
            PBMsgDungeonLeaveResponse pb = msg.ReadPB<PBMsgDungeonLeaveResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
            // The loading window is shown before the flag and event updates, with the Connecting
            // word and false as its second argument.
            GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, false);
            DungeonManager.GetInstance().SetPvP(false);
            if (Global.IsMainClient())
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonStatChanged);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonRunChanged);
            }

			TeamPvEManager.GetInstance().CancleAllMatching();
        }

        public static void OnActivateAI(ref BitMemStream msg)
        {
            // Only parses the start response and checks ret_code. Nothing else in this file reacts
            // to it.
            PBMsgDungeonStartResponse pb = msg.ReadPB<PBMsgDungeonStartResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                return;
            }
        }

        public static void OnGetDungeonListEx(ref BitMemStream msg)
        {
            // Any code other than 1 leaves mDungeonListSuccess unchanged and shows the code.
            PBMsgDungeonListResponse pb = msg.ReadPB<PBMsgDungeonListResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            // The success flag is set before the list is applied, then CRegionMapManager reads
            // chest status from the same response.
            DungeonManager.GetInstance().mDungeonListSuccess = true;
            DungeonManager.GetInstance().GetDungeonList(pb);
            CRegionMapManager.GetInstance().SetChestStatus(pb);
        }

        public static void OnSettleUpNotice(ref BitMemStream msg)
        {
            // Settle-up is where protobuf dungeon results land. It fills DungeonStatistics,
            // rewards and records, then decides between the summary panel and leaving.
            PBMsgDungeonSettleUpNotice pb = msg.ReadPB<PBMsgDungeonSettleUpNotice>();
            if (pb == null)
            {
                return;
            }
            // is_no_profits is stored as is in m_IsZeroProfit, before any other settle-up state.
            DungeonManager.GetInstance().m_IsZeroProfit = pb.is_no_profits;
            DungeonManager.GetInstance().SetDungeonFinished(true);
            DungeonStatistics stat = DungeonManager.GetInstance().GetStatistics();
            // The same exp_reward value is written to both ExpGained and TotalRewardExp.
            stat.ExpGained = pb.exp_reward;
            stat.TotalRewardExp = pb.exp_reward;
            // used_time is cast to uint and star_level to byte. A star level of 3 stays 3, but
            // values above 255 would wrap.
            stat.TotalUsedTime = (uint)pb.used_time;
            stat.StarLevel = (byte)pb.star_level;

            // First-clear reward, linked reward and draw info are stored before the success check,
            // so failed runs record them too.
            DungeonManager.GetInstance().GetFirstAward(pb.clear_dungeon_reward);
            DungeonManager.GetInstance().GetLinkAward(pb.reward_info);
            DungeonManager.GetInstance().SetDungeonRewardEx(pb.draw_info);
            DungeonManager.GetInstance().GetStatistics().SetDungeonInfo(pb);
            DungeonManager.GetInstance().m_IsDungeonSuccess = pb.is_success;
            // Records are updated only when is_success equals 1. Any other value, such as 0 or 2,
            // counts as not successful here.
            if (pb.is_success == 1)
            {
                DungeonManager.GetInstance().SetDungeonRecords(pb.record,true);
            }
            DungeonManager.GetInstance().GetStatistics().SetExtraExp(pb);
            DungeonManager.GetInstance().GetStatistics().SetOther(pb);

            // After a success, the main client shows the summary panel while any other client
            // draws and leaves. After a failure, the main client still shows the panel and any
            // other client just leaves.
            if (pb.is_success == 1)
            {
                if (Global.IsMainClient())
                {
                    if (CCinemaManager.GetInstance().HasCutscene())
                    {
                        // While a cutscene is pending, the panel is deferred until the cutscene
                        // ends. Plain assignment replaces any callback already stored in
                        // OnCutsceneEndEvent.
                        CCinemaManager.GetInstance().OnCutsceneEndEvent = OnShowUIBattleSummaryPanel;
                    }
                    else
                    {
                        OnShowUIBattleSummaryPanel();
                    }
                }
                else
                {
                    // Sends the draw using the count last stored by OnDungeonDraw, then leaves
                    // right after sending, without waiting for the draw reply.
                    SendDungeonDraw(DungeonManager.GetInstance().c_CurOnClickNum);
                    DungeonManager.GetInstance().LeaveDungeon();
                }
            }
            else
            {
                if (Global.IsMainClient())
                {
                    // A failed run on the main client shows the summary immediately, without
                    // checking for a cutscene.
                    OnShowUIBattleSummaryPanel();
                }
                else
                {
                    DungeonManager.GetInstance().LeaveDungeon();
                }
            }
        }

        private static void OnShowUIBattleSummaryPanel()
        {
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
            if (cb != null)
            {
                // The lock is 1.5 seconds past Time.time, shorter than the 3.5 seconds used in
                // ImpulseDungeonScore. For example, at 100 the value is 101.5.
                cb.SetTimelock(Time.time + 1.5f);//add explosive delay
                cb.SetID(GameEventID.GEShowWindow);
                cb.AddParameter("battle_summary_panel");
            }
        }

        public static void OnDungeonDraw(ref BitMemStream msg)
        {
            // Errors show the code. On success the draw count is stored first, and then the reward
            // event is raised.
            PBMsgDungeonDrawReponse pb = msg.ReadPB<PBMsgDungeonDrawReponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            // Storing draw_num here is what SendDungeonDraw later reads from c_CurOnClickNum on
            // non-main clients.
            DungeonManager.GetInstance().c_CurOnClickNum = pb.draw_num;
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGetDungeonReward);
            if (cb != null)
            {
                // GEGetDungeonReward gets the draw sheet id and count, in the same parameter order
                // as ImpulseSelectRewardAns.
                cb.AddParameter(pb.draw_reward.draw_sheed_id);
                cb.AddParameter(pb.draw_reward.num);
            }
        }

        public static void OnDungeonStat(ref BitMemStream msg)
        {
            // Applies the stat payload to the shared statistics object, then raises the
            // stat-changed event so the UI reads the new values.
            PBMsgDungeonStatNotice pb = msg.ReadPB<PBMsgDungeonStatNotice>();
            if (pb == null)
            {
                return;
            }

            DungeonManager.GetInstance().GetStatistics().SetDungeonInfoEx(pb.stat_info);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIDungeonStatChanged);
        }

        public static void OnDungeonRunNotice(ref BitMemStream msg)
        {
            // Protobuf version of the run-state message. It updates time, statistics and the
            // playing flag, but sends no start request.
            PBMsgDungeonRunNotice pb = msg.ReadPB<PBMsgDungeonRunNotice>();
            if (pb == null)
            {
                return;
            }

            DungeonManager.GetInstance().GetStatistics().SetTimeRemaining(pb.left_time);
            // ResetStatistics is given the sheet id here, while the name-keyed
            // ImpulseDungeonRunning passes its reset flag to the same method.
            DungeonManager.GetInstance().ResetStatistics(pb.sheet_id);
            // Any non-zero running value counts as running. For example, both 1 and 5 give true.
            bool running = (pb.running == 0) ? false : true;
            DungeonManager.GetInstance().SetPlaying(running);
            // The battle timer refresh event fires only while running, whichever kind of client
            // this is.
            if (running)
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshBattleTime);
            }
        }

        public static void OnDungeonUnlockNotice(ref BitMemStream msg)
        {
            PBMsgDungeonUnlockNotice pb = msg.ReadPB<PBMsgDungeonUnlockNotice>();
            if (pb == null)
            {
                return;
            }

            // An unlock is applied as a record update with zero counts, an empty string and two
            // true flags for the sheet.
            DungeonManager.GetInstance().UpdateDungeonRecord(pb.sheet_id, 0, 0, 0, string.Empty, true, true);
        }

        public static void OnDungeonRush(ref BitMemStream msg)
        {
            // On success, the whole rush response goes to CRegionMapManager.SetRushList.
            PBMsgDungeonRushResponse pb = msg.ReadPB<PBMsgDungeonRushResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
            CRegionMapManager.GetInstance().SetRushList(pb);
        }

        public static void OnDungeonResetCount(ref BitMemStream msg)
        {
            PBMsgDungeonResetCountResponse pb = msg.ReadPB<PBMsgDungeonResetCountResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            // mIsResetDunegon is set before the prompt and refresh event, so event listeners
            // already see the reset flag.
            DungeonManager.GetInstance().mIsResetDunegon = true;
            // Shows the static string "DungeonResetSuccess" as an achievement-style prompt with
            // the item tip sound, the EmDonotAffectOthers pop type and a 0.8 value.
            Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("DungeonResetSuccess", "Achievement", null,
                Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.ItemMessageTipAudio), EmMessagePopType.EmDonotAffectOthers, 0.8f);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
        }

        public static void OnDungeonRoadChest(ref BitMemStream msg)
        {
            PBMsgDungeonGetRoadChestResponse pb = msg.ReadPB<PBMsgDungeonGetRoadChestResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            // The road chest status is updated before the success text is shown and
            // star_award_panel is closed.
            CRegionMapManager.GetInstance().UpdateRoadChestStatus(pb);
            string word = Singleton<StrMgrEx>.GetInstance().GetStr("BoxGetSuccess");
            Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(word, string.Empty);
            GameUIManager.instance.CloseWindow("star_award_panel");
        }

        public static void OnDungeonRegionChest(ref BitMemStream msg)
        {
            // Region chest success updates status and closes star_award_panel, but shows no
            // success text, unlike the road chest path.
            PBMsgDungeonGetRegionChestResponse pb = msg.ReadPB<PBMsgDungeonGetRegionChestResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            CRegionMapManager.GetInstance().UpdateRegionChestStatus(pb);  
            GameUIManager.instance.CloseWindow("star_award_panel");
        }

        public static void OnPvPSummary(ref BitMemStream msg)
        {
            PBMsgArenaSettleUpNotice pb = msg.ReadPB<PBMsgArenaSettleUpNotice>();
            if (pb == null)
            {
                return;
            }
            // Arena settle-up reuses the dungeon finished flag, stores the PvP score, then opens
            // arena_summary_panel1.
            DungeonManager.GetInstance().SetDungeonFinished(true);
            PvPManager.GetInstance().SetPvPScore(pb);

            GameUIManager.instance.ShowWindow("arena_summary_panel1", true);
        }

        /// <summary>
        /// Dungeon opposite
        /// </summary>
        /// <param name="msg"></param>
        public static void OnDungeonOpposite(ref BitMemStream msg)
        {
            PBMsgDungeonOppositeTipNotice pb = msg.ReadPB<PBMsgDungeonOppositeTipNotice>();
            if (pb == null)
            {
                return;
            }

            // The sheet id is stored in c_forcedungeonId before DungeonEnterFailedEx runs, so that
            // call can already read it.
            DungeonManager.GetInstance().c_forcedungeonId = pb.dg_sheet_id;
            DungeonManager.GetInstance().DungeonEnterFailedEx(pb.dg_sheet_id, pb.notice_code);
        }

        /// <summary>
        /// Send the enter link dungeon request
        /// </summary>
        public static void SendEnterLinkDungeonRequest()
        {
            // Link dungeon entry takes no parameters. The outcome arrives as a link-dungeon result
            // notice.
            PBMsgEnterLinkDungeonRequest pb = new PBMsgEnterLinkDungeonRequest();

            SendToServer(EDalrotecMessageId.MSG_EnterLinkDungeon_Request, pb);
        }

        public static void LinkDungeonResultNotice(ref BitMemStream impulse)
        {
            PBMsgLinkDegoenResultNotice pb = impulse.ReadPB<PBMsgLinkDegoenResultNotice>();
            if (pb == null)
                return;

            // is_three is copied directly into IsEndLinkDungeon.
            DungeonManager.GetInstance().IsEndLinkDungeon = pb.is_three;
        }

        public static void SendEquipDungeonTime(uint sheetId)
        {
            // Asks for information on one dungeon sheet. The reply exposes a price.
            PBMsgGetDungeonInfoRequest pb = new PBMsgGetDungeonInfoRequest();
            pb.sheet_id = sheetId;

            SendToServer(EDalrotecMessageId.MSG_DungeonGetInfo_Request, pb);
        }

        public static void ResponseEquipDungeonTime(ref BitMemStream impulse)
        {
            PBMsgGetDungeonInfoResponse pb = impulse.ReadPB<PBMsgGetDungeonInfoResponse>();
            if (pb == null)
                return;

            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }

            // On success, pb.price is forwarded as the single parameter of
            // GEActiveDungeonTimeChange.
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEActiveDungeonTimeChange);
            if (cb != null)
            {
                cb.AddParameter(pb.price);
            }
        }

        /// <summary>
        /// Send the request to server for story op
        /// </summary>
        /// <param name="opType"></param>
        /// <param name="id"></param>
        public static void SendDungeonStoryOpRequest(PBDungeonStoryOpType opType, int id)
        {
            // The op type enum is sent as an int together with the story id.
            PBMsgDungeonStoryOpRequest pb = new PBMsgDungeonStoryOpRequest();
            pb.op_type = (int)opType;
            pb.story_id = id;
            SendToServer(EDalrotecMessageId.MSG_DungeonStoryOp_Request, pb);
        }

        /// <summary>
        /// Responsed the story op request
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnDungeonStoryOpResponse(ref BitMemStream impulse)
        {
            PBMsgDungeonStoryOpResponse pb = impulse.ReadPB<PBMsgDungeonStoryOpResponse>();
            if (pb == null)
            {
                return;
            }
            // Only the continue-play op is acted on. Its ret_code is handed to CCinemaManager to
            // continue the cutscene, and every other op type is ignored.
            if (pb.op_type == (int)PBDungeonStoryOpType.PBDUNGEON_STORYOP_CONTINUEPLAY)
            {
                Singleton<CCinemaManager>.GetInstance().ContinueDungeonCutscene(pb.ret_code);
            }
        }

        /// <summary>
        /// the Notice of client event
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnDungeonClientEventNotice(ref BitMemStream impulse)
        {
            // Dispatches on event_id to the cutscene, guide and music behaviours. Other event ids
            // are parsed and ignored.
            PBMsgDungeonClientEventNotice pb = impulse.ReadPB<PBMsgDungeonClientEventNotice>();
            if (pb == null)
            {
                return;
            }
            //process by client event type
            if (pb.event_id == (int)PBDungeonClientEvent.PBDUNGEON_EVENT_CUTSCENE)
            {
                //sheetId = param_int
                Singleton<CCinemaManager>.GetInstance().PlayDungeonCutscene(pb.param_int);
            }
            else if (pb.event_id == (int)PBDungeonClientEvent.PBDUNGEON_EVENT_GUIDE)
            {
                //sheetId = param_int, extend param  = param_string (<index, isGuide>)
                ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEDungeonGuideBegin);
                // The guide event gets the int parameter and then the whole param_string list as
                // its second parameter.
                if (clientEvent != null)
                {
                    clientEvent.SetID(GameEventID.GEDungeonGuideBegin);
                    clientEvent.AddParameter(pb.param_int);
                    clientEvent.AddParameter(pb.param_string);
                }
            }
            else if (pb.event_id == (int)PBDungeonClientEvent.PBDUNGEON_EVENT_UPDATE_MUSIC)
            {
                // Music changes only when there are at least two strings and the first is exactly
                // "1". For example, ["1","battle"] switches to "battle", while ["0","battle"] or
                // ["1",""] changes nothing.
                if (pb.param_string != null && pb.param_string.Count >= 2 &&
                   !string.IsNullOrEmpty(pb.param_string[0]) && "1" == pb.param_string[0] && !string.IsNullOrEmpty(pb.param_string[1]))
                {
                    Singleton<AudioManager>.GetInstance().ChangeSceneMusic(pb.param_string[1]);
                }
            }
        }

        /// <summary>
        /// show the continue kill skill num
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnDungeonContinueKillNum(ref BitMemStream impulse)
        {
            PBMsgDungeonContinueKillNotice pb = impulse.ReadPB<PBMsgDungeonContinueKillNotice>();
            if (pb == null)
            {
                return;
            }
            // Passes the continue_skill_num count to the kill prompt UI.
            Singleton<KillPlayerPromptManager>.GetInstance().ShowKillPlayerPromptUI(pb.continue_skill_num);
        }

        /// <summary>
        /// send the enter dynamic place report to server
        /// </summary>
        public static void SendEnterDynamicPlaceReport(uint dataSetId)
        {
            // The data set id is sent in target_index.
            PBMsgEnterDynamicPlaceReport pb = new PBMsgEnterDynamicPlaceReport();
            pb.target_index = dataSetId;
            SendToServer(EDalrotecMessageId.MSG_EnterDynamicPlace_Report, pb);
        }

        /// <summary>
        /// the notice for some player can not enter dungeon
        /// </summary>
        /// <param name="msg"></param>
        public static void OnTeamEnterDungeonVerifyNotice(ref BitMemStream msg)
        {
            // notice_code picks the branch. Not-in-main-city and wait-enter go to DungeonManager,
            // not-in-BianJing shows the code, and any other code is ignored.
            PBMsgTeamEnterDungeonVerifyNotice pb = msg.ReadPB<PBMsgTeamEnterDungeonVerifyNotice>();
            if (pb == null)
            {
                return;
            }
            //operate by difference situatioin
            if (pb.notice_code == (int)VerificationResut.VR_NotInMainCity)
            {
                DungeonManager.GetInstance().TeamNotDungeonVerify(pb);
            }
            else if (pb.notice_code == (int)VerificationResut.VR_NotInBianjing)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.notice_code.ToString());
            }
            else if (pb.notice_code == (int)VerificationResut.VR_WaitEnter)
            {
                DungeonManager.GetInstance().TeamDungeonVerify(pb);
            }
        }

        /// <summary>
        /// send the is can enter dungeon response to server
        /// </summary>
        public static void SendPlayerConfirmEnterDungeonRequest(ECharAcceptFlag type)
        {
            // The ECharAcceptFlag value goes into is_accept unchanged.
            PBMsgPlayerConfirmEnterDungeonRequest pb = new PBMsgPlayerConfirmEnterDungeonRequest();
            pb.is_accept = type;
            SendToServer(EDalrotecMessageId.MSG_DungeonPlayerConfirm_Request, pb);
        }


        /// <summary>
        /// player response  the is_can_enter request
        /// </summary>
        /// <param name="msg"></param>
        public static void OnPlayerConfirmEnterDungeonResponse(ref BitMemStream msg)
        {
            // The confirm response has no success action. Only a code other than 1 produces
            // visible output.
            PBMsgPlayerConfirmEnterDungeonResponse pb = msg.ReadPB<PBMsgPlayerConfirmEnterDungeonResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
        }

        /// <summary>
        /// player refuse to enter the dungeon, can not to accept with time out
        /// </summary>
        /// <param name="msg"></param>
        public static void OnPlayerConfirmEnterDungeonTimeoutNotice(ref BitMemStream msg)
        {
            // The refuse/timeout notice is forwarded to DungeonManager.EnterDungeonTimeout.
            PBMsgPlayerRefuseEnterDungeonNotice pb = msg.ReadPB<PBMsgPlayerRefuseEnterDungeonNotice>();
            if (pb == null)
            {
                return;
            }
            DungeonManager.GetInstance().EnterDungeonTimeout(pb);
        }

        /// <summary>
        /// player inconformity the condition of enter the dungeon, like the level witch less than  the need level
        /// </summary>
        /// <param name="msg"></param>
        public static void OnPlayerInconformityEnterDungeonConditionNotice(ref BitMemStream msg)
        {
            // Each unmet-condition notice is forwarded whole to
            // DungeonManager.EnterDungeonCondition.
            PBMsgPlayerInconformityEnterDungeonConditionNotice pb = msg.ReadPB<PBMsgPlayerInconformityEnterDungeonConditionNotice>();
            if (pb == null)
            {
                return;
            }
            DungeonManager.GetInstance().EnterDungeonCondition(pb);
        }

        /// <summary>
        ///  The player is offline, can not to enter  the dungeon
        /// </summary>
        /// <param name="msg"></param>
        public static void OnPlayerConfirmEnterDungeonOfflineNotice(ref BitMemStream msg)
        {
            // The offline notice goes to DungeonManager.EnterDungeonOffline.
            PBMsgPlayerConfirmEnterDungeonOfflineNotice pb = msg.ReadPB<PBMsgPlayerConfirmEnterDungeonOfflineNotice>();
            if (pb == null)
            {
                return;
            }
            DungeonManager.GetInstance().EnterDungeonOffline(pb);
        }
        /// <summary>
        /// send the collection or harvest request
        /// </summary>
        /// <param name="type">0:collection,1:harvest</param>
        /// <param name="target_index">map collection index</param>
        public static void SendOpCollectionRequest(int type, int target_index)
        {
            // Sends the op type and map collection index as given, with no range checks on this
            // side.
            PBMsgOpCollectionRequest pb = new PBMsgOpCollectionRequest();
            pb.op_type = type;
            pb.target_index = target_index;
            SendToServer(EDalrotecMessageId.MSG_OpCollection_Request, pb);
        }

        /// <summary>
        /// Response the collection or harvest
        /// </summary>
        /// <param name="msg"></param>
        public static void OnOpCollectionResponse(ref BitMemStream msg)
        {
            PBMsgOpCollectionResponse pb = msg.ReadPB<PBMsgOpCollectionResponse>();
            if (pb == null)
                return;

            if (pb.ret_code != 1)
            {
                // The two cancel codes end the handler without a message. Every other failing code
                // is shown.
                if (pb.ret_code == (int)PBErrorCode.EPBEC_AcquisitionCancel || pb.ret_code == (int)PBErrorCode.EPBEC_CollectionCancel)
                {
                    //cut scene interupt quest system no need to show this things
                    return;
                }
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
            // On success, mIsCollot is set, then the op type (cast to EOpCollectType) and target
            // index go to BattlefieldManager.
            DungeonManager.GetInstance().mIsCollot = true;
            Singleton<BattlefieldManager>.GetInstance().OnCollectStatusResponse((EOpCollectType)pb.op_type, pb.target_index);
        }


        /// <summary>
        /// Response back to main city.
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnEntryMainCityResponse(ref BitMemStream impulse)
        {
            // Success does nothing further here. Only a code other than 1 is shown.
            PBTeleportMainCityResponse pb = impulse.ReadPB<PBTeleportMainCityResponse>();
            
            if (pb == null)
            {
                return;
            }

            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
        }

        /// <summary>
        ///  cancel collection notice
        /// </summary>
        /// <param name="impulse"></param>
        public static void OnCancelCollectionNotice(ref BitMemStream impulse)
        {
            PBMsgCancelCollectionNotice msg = impulse.ReadPB<PBMsgCancelCollectionNotice>();
            if (msg == null)
                return;

            // Cancels the collection in the quest system and then clears the collection AI. Both
            // run for any parsed notice.
            Singleton<QuestMgrEx>.GetInstance().InitiativeCancelCollection();
            Singleton<UserAIManager>.GetInstance().Clear(EmUserAiType.Collection);
        }
        //====================================================
        //Server to Client
        //38:活动
        //====================================================
        public void WildBossDmgRankNotice(ref BitMemStream impulse)
        {
            // A missing message or a missing list ends the handler before any event. An empty list
            // still raises GEWildBossListChange with an empty list.
            PBMsgWildDungeonPlayerBossDmgRankNotice msg = impulse.ReadPB<PBMsgWildDungeonPlayerBossDmgRankNotice>();
            if (msg == null || msg.player_wildbossdmg_list == null)
                return;
            // Null entries are skipped. For example, three entries with one null yield a list of
            // two WildBossData.
            List<WildBossData> list = new List<WildBossData>();
            WildBossData bossDamage = null;
            for (int i = 0; i < msg.player_wildbossdmg_list.Count; i++)
            {
                if (msg.player_wildbossdmg_list[i] == null)
                    continue;
                bossDamage = new WildBossData();
                // For each entry, name, damage and damage percent map to playerName, playerDamage
                // and playerHurt.
                bossDamage.playerName = msg.player_wildbossdmg_list[i].name;
                bossDamage.playerDamage = msg.player_wildbossdmg_list[i].damage;
                bossDamage.playerHurt = msg.player_wildbossdmg_list[i].dmg_percent;
                list.Add(bossDamage);
            }
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEWildBossListChange);
            if (cb != null)
            {
                cb.AddParameter(list);
            }
        }

        public void PlayerWildBossDmgNotice(ref BitMemStream impulse)
        {
            // Builds one WildBossData from player_dmg using the same field mapping as the rank
            // list, and raises GEWildBossPlayerDamageChange.
            PBMsgWildDungeonPlayerBossDmgNotice msg = impulse.ReadPB<PBMsgWildDungeonPlayerBossDmgNotice>();

            if (msg == null)
                return;
            WildBossData bossDamage = new WildBossData();
            bossDamage.playerName = msg.player_dmg.name;
            bossDamage.playerDamage = msg.player_dmg.damage;
            bossDamage.playerHurt = msg.player_dmg.dmg_percent;
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEWildBossPlayerDamageChange);
            if (cb != null)
            {
                cb.AddParameter(bossDamage);
            }
        }

        private void WildBossUIShowChange(ref BitMemStream impulse)
        {
            // is_display is passed to GEWildBossShowStateChange as its only parameter.
            PBMsgDisPlayWildDungeonBossDmgTableNotice msg = impulse.ReadPB<PBMsgDisPlayWildDungeonBossDmgTableNotice>();
            if (msg == null)
                return;
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEWildBossShowStateChange);
            if (cb != null)
            {
                cb.AddParameter(msg.is_display);
            }
        }

        /// <summary>
        /// Send the request to server for the wild boss location.
        /// </summary>
        public static void RequestWildBossInfo(uint wildBossSheetId)
        {
            // Asks for the location of one wild boss by sheet id.
            PBMsgWildBossLocationRequest pb = new PBMsgWildBossLocationRequest();
            pb.sheet_id = wildBossSheetId;
            SendToServer(EDalrotecMessageId.MSG_DungeonWildBossLocation_Request, pb);
        }
        /// <summary>
        /// Repsonse the request to get the wild boss location from server
        /// </summary>
        /// <param name="impulse"></param>
        public void WildBossLocationResponse(ref BitMemStream impulse)
        {
            PBMsgWildBossLocationResponse pb = impulse.ReadPB<PBMsgWildBossLocationResponse>();
            if (pb == null)
            {
                return;
            }

            // A code other than 1 is shown, but the handler does not return. If a location is
            // present, it is still stored and used.
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
            }

            if (pb.wildboss_location == null)
            {
                return;
            }

            // The location is stored on DungeonManager, and the movement below reads it back from
            // there.
            DungeonManager.GetInstance().m_WildBossLocationInfo = pb.wildboss_location;

            if (DungeonManager.GetInstance().m_WildBossLocationInfo == null)
            {
                return;
            }

            // activity_panel is closed with rollback before the move starts.
            GameUIManager.instance.CloseWindowToRollback("activity_panel");
            // The target uses coordinate_x and coordinate_y with z set to 0.
            Vector3 targetPosition = new Vector3(DungeonManager.GetInstance().m_WildBossLocationInfo.coordinate_x, DungeonManager.GetInstance().m_WildBossLocationInfo.coordinate_y, 0);
            // map_id is cast to UInt16, so values above 65535 would wrap. For example, 65536 would
            // become 0.
            AIController.GetInstance().MoveBtwMap((UInt16)DungeonManager.GetInstance().m_WildBossLocationInfo.map_id, targetPosition);
        }
        //====================================================
        //Server to Client
        //38:活动
        //====================================================
        public void IsSearchingWildBossNotice(ref BitMemStream impulse)
        {
            // A message that fails to parse is not just dropped: it shows "WILD_BOSS_DEATH" before
            // returning.
            PBMsgIsSearchingWildBossNotice msg = impulse.ReadPB<PBMsgIsSearchingWildBossNotice>();
            if (msg == null)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("WILD_BOSS_DEATH");
                return;
            }
            List<PBIsSearchingWildBoss> searchingList = msg.is_searching_list;

            // The death list is cleared and rebuilt from scratch, so bosses missing from this
            // notice drop out. Null entries are skipped.
            Singleton<ActivityManager>.GetInstance().m_WildBossDeath.Clear();
            for (int i = 0; i < searchingList.Count; i++)
            {
                if (searchingList[i] == null)
                    continue;
                WildBossDeath death = new WildBossDeath();
                death.m_BossIsFind = searchingList[i].is_searching;
                death.m_BossSheetId = searchingList[i].sheet_id;
                Singleton<ActivityManager>.GetInstance().m_WildBossDeath.Add(death);
            }
            // GEActiveStateChange is raised after the list is rebuilt, with no parameters.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEActiveStateChange);
        }
        public void WildBossTooLongNotAttackNotice(ref BitMemStream impulse)
        {
            // A parsed notice always shows "LONGTIME_NOT_ATTACK_WILDBOSS". The payload's fields
            // are not read.
            PBMsgPlayerTooLongNotAttackWildBossNotice msg = impulse.ReadPB<PBMsgPlayerTooLongNotAttackWildBossNotice>();
            if (msg == null)
                return;

            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("LONGTIME_NOT_ATTACK_WILDBOSS");
        }

        public static void RequestRespawn(PBRespawnType type)
        {
            // Sends the PBRespawnType chosen by the caller.
            PBMsgRespawnRequest pb = new PBMsgRespawnRequest();
            pb.respawn_type = type;
            SendToServer(EDalrotecMessageId.MSG_Respawn_Request, pb);
        }


        public void OnRespawnMsg_Handler(ref BitMemStream impulse)
        {
            PBMsgRespawnResponse pb = impulse.ReadPB<PBMsgRespawnResponse>();
            if (pb == null)
            {
                return;
            }
            // A code of 0 shows the literal "Respawn Error". Any other code besides 1 shows its
            // number as a string. 1 produces no output.
            if (pb.ret_code == 0)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("Respawn Error");
            }
            else if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
            }
            else if (pb.ret_code == 1)
            {
            }
        }

        /// <summary>
        /// 服务器通知星级
        /// </summary>
        /// <param name="msg"></param>
        public static void StarRatingInfoNotice(ref BitMemStream msg)
        {
            PBMsgStarRatingInfoNotice pb = msg.ReadPB<PBMsgStarRatingInfoNotice>();
            if (pb == null)
            {
                return;
            }

            // Copies index, count, state, percent and tick into a new DungeonManager.starInfo,
            // which becomes the single parameter of GERefreshDungeonStar.
            DungeonManager.starInfo starRating = new DungeonManager.starInfo();
            starRating.starIndex = pb.star_idx;
            starRating.starVal = pb.star_count;
            starRating.starType = pb.star_state;
            starRating.starPercent = pb.star_percent;
            starRating.startick = pb.star_tick;

            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshDungeonStar);
            if (cb != null)
            {
                cb.AddParameter(starRating);
            }
        }
        #endregion
        public static void OnMessageWorldBossRankNotice(ref BitMemStream msg)
        {
            PBMsgWorldBossRankNotice pb = msg.ReadPB<PBMsgWorldBossRankNotice>();
            if (pb == null)
            {
                return;
            }

            // The whole rank notice object is passed as the event parameter, so listeners read its
            // fields directly.
            ClientEvent cb = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEWorldBossDamageNotice);
            if (cb != null)
            {
                cb.AddParameter(pb);
            }
        }

        public static void OnMessageWorldBossResultNotice(ref BitMemStream msg)
        {
            PBMsgWorldBossResultNotice pb = msg.ReadPB<PBMsgWorldBossResultNotice>();
            // Needs both the message and result_item to be present. Otherwise boss_summary_panel
            // is not opened.
            if (pb == null || pb.result_item == null)
            {
                return;
            }
            // The parsed notice is passed to ShowWindow as the panel's data argument.
            GameUIManager.instance.ShowWindow("boss_summary_panel", true, pb);
        }

        public static void SendWorldBossEnterRequest()
        {
            // Sends an empty world boss enter request, either from the confirmation callback or
            // directly.
            PBMsgWorldBossEnterRequest pb = new PBMsgWorldBossEnterRequest();
            SendToServer(EDalrotecMessageId.MSG_WorldBossEnterRequest, pb);
        }

        public static void OnMessageWorldBossEnterResponse(ref BitMemStream msg)
        {
            // Only failures are visible: a code other than 1 is shown, and success does nothing
            // here.
            PBMsgWorldBossEnterResponse pb = msg.ReadPB<PBMsgWorldBossEnterResponse>();
            if (pb == null)
            {
                return;
            }
            if (pb.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pb.ret_code.ToString());
                return;
            }
        }

        public static void OnMessageWorldBossOpenResponse(ref BitMemStream msg)
        {
            PBMsgWorldBossOpenNotice pb = msg.ReadPB<PBMsgWorldBossOpenNotice>();
            if (pb == null)
                return;

            // The prompt is offered only when the current map's play type is main city, wild or
            // esPT_BianJing. In any other scene the notice is dropped.
            PBEScenePlayType playType = Singleton<CMapManager>.GetInstance().GetScenePlayType(GameClient.GetInstance().MapID);
            if (playType == PBEScenePlayType.eSPT_MainCity || playType == PBEScenePlayType.eSPT_Wild || playType == PBEScenePlayType.esPT_BianJing)
            {
                // The warning text and OnAffirmed callback are set before affirm_panel opens.
                // Assignment replaces any callback set by an earlier prompt.
                Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("WorldBossOpen");
                Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmEnter;
                GameUIManager.instance.ShowWindow("affirm_panel", true);
			}
        }

		/// <summary>
		/// Used as the confirmation callback: affirming the panel sends the world boss enter
		/// request.
		/// </summary>
		private static void OnConfirmEnter()
		{
			SendWorldBossEnterRequest();		
		}
    }
}
