/*
 * Routes the client's activity network traffic. Send methods build requests in one of two ways: a
 * protobuf message passed to SendToServer with an EDalrotecMessageId, or a named message written
 * into the shared MsgClient.mOutMsg buffer and sent with PushToServer. Handlers registered in
 * RegisterMessageHandler decode replies and server notices and forward them to per-feature
 * singletons such as ActivityManager, TreasureBowlManager, NewComerFoundationManager and
 * CClimbTowerManager, or raise ClientEvent events carrying the payload. Many handlers follow one
 * pattern: decode, drop a null result, show a non-success ret_code through MessageCodeMgr, then
 * update the manager. Some return early on an error code, while others still forward the response.
 */
using System;
using Common;
using ZenraLix;
using UnityEngine;
using ZentaRix;
using T3GameClient;

namespace LorvoNor
{
	//网络消息，主要处理以下以下系统的网络消息
	//活动系统

	class MsgActivity : MsgSuperFather
	{
        public MsgActivity()
        {
        }

        /// <summary>
        /// Events identified by a string name go through AddMessageHandler, and the raw stream is
        /// handed on. Dalrotec message ids go through AddDalrotecMessageHandler, and handlers
        /// decode them with ReadPB. A handler must be registered here, or its reply is never
        /// handled.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // This reply carries a sheet id followed by a cancel flag, which ImpulseTeamPVEOK
            // reads field by field from the stream.
            AddMessageHandler("PVE:ASK_MATCH_SUCCESS",          new MsgHeaderDelegate(ImpulseTeamPVEOK));
            AddMessageHandler("USER:FEST_RECEIVED",             new MsgHeaderDelegate(ImpulseReciveFest));//统一玩家节日通知

            AddMessageHandler("EVENTS:OPENED_EVENTS",           new MsgHeaderDelegate(ImpulseOpenedEvents));//开放活动通知
            AddMessageHandler("EVENTS:EVENT_INFO",              new MsgHeaderDelegate(ImpulseEventInfo));
            // From here on, handlers are keyed by EDalrotecMessageId; each _Response id pairs with
            // the _Request id sent by the matching Send method below.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Callfriend_Response,                       new MsgHeaderDelegate(OnCallFriendResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ActivityTeamList_Response,                 new MsgHeaderDelegate(OnTeamListResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuickBuildTeam_Response,                   new MsgHeaderDelegate(OnQuickTeamResponse));
            // The reward-claim reply and the liveness info reply both end in
            // ActivityManager.ResponseLivenessAwardInfo, so the manager is fed the same message
            // type from either path.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventLivenessGetReward_Response,           new MsgHeaderDelegate(OnLivenessGetRewardResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventJuBaoPenState_Response,               new MsgHeaderDelegate(OnTreausreBowlStatusResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventPurchaseJuBaoPen_Response,            new MsgHeaderDelegate(OnTreausreBowlPurchaseResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventGetJuBaoPenGift_Response,             new MsgHeaderDelegate(OnTreausreBowlGiftResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DungeonListBuyEnterTimes_Response,         new MsgHeaderDelegate(ResponseBuyEquipDungeonTimes));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventLivenessInfo_Response,                new MsgHeaderDelegate(ResponseLivenessAwardInfoRequest));
            // These two are notices the server pushes; no Send method in this class requests them.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ActivityEntry_Notice,                      new MsgHeaderDelegate(ActivityEntryInfoNotice));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewCharacter_Notice,                       new MsgHeaderDelegate(NewServerNotice));

            // Climb-tower replies: the info reply, the stage award and reset replies, the
            // dungeon-end notice and the enter reply.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerInfo_Response,                        new MsgHeaderDelegate(ClimpTowerInfoNotice));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerGetStageAward_Response,               new MsgHeaderDelegate(ClimpTowerGetStageAwardResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerReset_Response,                       new MsgHeaderDelegate(ClimpTowerResetTimeResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerDungeonEnd_Notice,                    new MsgHeaderDelegate(ClimpTowerDungeonEndResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EnterTower_Response,                       new MsgHeaderDelegate(ClimpTowerEnterResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ApplyTeam_Response,                        new MsgHeaderDelegate(OnApplyTeamResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ExchangeShop_Ex_Response,                  new MsgHeaderDelegate(OnExchangeShopResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ExchangeShop_Info_Response,                new MsgHeaderDelegate(OnExchangeShopInfoResponse));
            // Three NewRoleAct replies and two sync notices, all handed to
            // NewComerFoundationManager.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewRoleAct_GetState_Response,              new MsgHeaderDelegate(OnNewComerFoundationStatusResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewRoleAct_Buy_Response,                   new MsgHeaderDelegate(OnNewComerFoundationPurchaseResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewRoleAct_GetReward_Response,             new MsgHeaderDelegate(OnNewComerFoundationGetGiftResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewRoleAct_SyncInfo_Notice,                new MsgHeaderDelegate(OnGetNewComerFoundationStatusNotice));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NewRoleAct_SyncActData_Notice,             new MsgHeaderDelegate(OnGetNewComerFoundationContentNotice));
        }

        #region 幸运翻牌
        public static void SendLivenessAwardInfoRequest()
        {
            // The request has no fields; the message id alone tells the server which data to
            // return.
            ZentaRix.PBEmpty ret = new ZentaRix.PBEmpty();
            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_EventLivenessInfo_Request, ret);
        }

        public static void ResponseLivenessAwardInfoRequest(ref BitMemStream msg)
        {
            // ReadPB can yield null, which is logged and dropped before any field is read.
            ZentaRix.PBEventLivenessInfoResponse response = msg.ReadPB<ZentaRix.PBEventLivenessInfoResponse>();
            if(response == null)
            {
                UnityEngine.Debug.LogError("PBEventLivenessInfoResponse == null"); 
                return;
            }
			// There is no return after showing the error, so ActivityManager still receives the
			// response, error code included.
			if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
			{
				MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
			}
            // Reached on both success and error codes, unlike the treasure bowl and foundation
            // handlers, which stop on an error.
            T3GameClient.Singleton<ActivityManager>.GetInstance().ResponseLivenessAwardInfo(response);
        }

        public static void SendLivenessGetAward(int index)
        {
            ZentaRix.PBEventLivenessGetRewardRequest req = new ZentaRix.PBEventLivenessGetRewardRequest();
            // The index is sent unchanged as reward_id; no range check is done on the client side.
            req.reward_id = index;
            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_EventLivenessGetReward_Request, req);
        }

        public static void OnLivenessGetRewardResponse(ref BitMemStream msg)
        {
            // The claim reply is decoded with the same PBEventLivenessInfoResponse type as the
            // info reply and takes the same route to ActivityManager.
            ZentaRix.PBEventLivenessInfoResponse response = msg.ReadPB<ZentaRix.PBEventLivenessInfoResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBEventLivenessInfoResponse == null");
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
            }
            T3GameClient.Singleton<ActivityManager>.GetInstance().ResponseLivenessAwardInfo(response);
        }

        #endregion

        #region 多人活动
        public static void SendTeamListRequest()
        {
            // An empty request object; the server decides which team list to return.
            ZentaRix.PBActivityTeamListRequest ret = new ZentaRix.PBActivityTeamListRequest();
            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_ActivityTeamList_Request, ret);
        }

		public static void OnTeamListResponse(ref BitMemStream msg)
		{
			// No null check here: whatever ReadPB returns, including null, is passed on to
			// ActivityTeamManager.
			ZentaRix.PBActivityTeamListResponse response = msg.ReadPB<ZentaRix.PBActivityTeamListResponse>();
			T3GameClient.Singleton<ActivityTeamManager>.GetInstance().OnTeamListResponse(response);	
            // Raised only after the manager has been given the response, so GETeamList listeners
            // run after that update.
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GETeamList);
		}

        public static void SendJoinActivityRequest(UInt32 sheetId, int state)
        {
            ZentaRix.PBJoinActivity_Request req = new ZentaRix.PBJoinActivity_Request();
            req.sheetId = sheetId;
            // The int state is cast to uint, so a negative value wraps: -1 is sent as 4294967295.
            req.arg1 = (uint)state;
            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_EventJoinActivity_Request, req);
        }
        #endregion

        #region 活动战场

        public static void SendJoinBattleRequest()
        {
            // Sent with no fields; no battlefield match reply is registered in
            // RegisterMessageHandler.
            ZentaRix.PBBattlefieldMatchRequest ret = new ZentaRix.PBBattlefieldMatchRequest();
            MsgSuperFather.SendToServer(ZentaRix.EDalrotecMessageId.MSG_BtlMatch_Request, ret);
        }
        #endregion
        #region 多人副本

		public static void ImpulseTeamPVEOK(ref BitMemStream impulse)
		{
			uint sheetId = 0;
			Boolean bCancleM = false;
			// The sheet id comes first in the stream, so it must be read before the flag.
			impulse.Serial(ref sheetId);
			try
			{
				// The cancel flag is the second field, read in its own try block.
				impulse.Serial( ref bCancleM);
			}
			catch (System.Exception )
			{
				// If reading the flag throws for any reason, the match is treated as cancelled
				// rather than letting the exception escape the handler.
				bCancleM = true;
			}
			// The same sheetId and flag go to both managers, so the team state and the matching
			// tip stay in step.
			T3GameClient.Singleton<TeamPvEManager>.GetInstance().OnApplyTeamPvEOK(sheetId, bCancleM);
			// bCancleM is passed as ChangeState's first argument, so a cancel and a failed flag
			// read take the same path.
			T3GameClient.Singleton<StateTipManager>.GetInstance().ChangeState(bCancleM, StateTipType.MultiPveActivity, StateTipStatus.Matching, sheetId);
		}

		public static void SendCancleTeamPvE(UInt32 sheetId)
		{
			// mOutMsg is one shared output buffer; it must be reset before writing, or bytes from
			// the previous send would stay in front of this message.
			BitMemStream msg = MsgClient.mOutMsg;
			msg.Reset();
			string msgName = "PVE:CANCLE_MATCH";
			// PushNameToStream writes the message name header; when it returns false, nothing is
			// sent and only the log line below records it.
			if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVE:CANCLE_MATCH", ref msg))
			{
				// The sheet id is written after the name header, so the receiver reads the name
				// first and then the id.
				msg.Serial(ref sheetId);
				MsgSuperFather.PushToServer(msg);
			}
			else
			{
				DebugLog.Log(string.Format("Msg definition:{0} does not exist.", msgName));
			}
		}
        #endregion
        #region 鼓舞
        public static void BugActivityTimes(byte type, UInt32 sheetId, byte times)
        {
            // Resetting before taking the local reference is equivalent to the order in
            // SendCancleTeamPvE, since both refer to the same shared buffer.
            MsgClient.mOutMsg.Reset();
            BitMemStream msg = MsgClient.mOutMsg;
            // When the name is unknown, the method returns without sending or logging anything.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVE:BUY_TIMES", ref msg))
            {
                // The fields go out as byte type, uint sheetId, byte times, in that order; a
                // reader must consume them in the same sequence and widths.
                msg.Serial(ref type);
                msg.Serial(ref sheetId);
                msg.Serial(ref times);
                MsgSuperFather.PushToServer(msg);
            }
        }
        #endregion
        #region 好友召唤
        public static void ImpulseReciveFest(ref BitMemStream impulse)
        {
            // The stream is passed by ref so FestivalManager reads the payload itself; this
            // handler does no decoding.
            T3GameClient.Singleton<FestivalManager>.GetInstance().OnFestActivityReceived(ref impulse);
        }

        public static void ImpulseOpenedEvents(ref BitMemStream impulse)
        {
            // As with the festival notice, ClientEventExManager reads the raw stream directly.
            T3GameClient.Singleton<ClientEventExManager>.GetInstance().OnImpulseOpendEvents(ref impulse);
        }

        public static void ImpulseEventInfo(ref BitMemStream impulse)
        {
            T3GameClient.Singleton<ClientEventExManager>.GetInstance().OnImpulseEventInfo(ref impulse);
        }

        public static void RequireFestInfo()
        {
            BitMemStream msg = MsgClient.mOutMsg;
            msg.Reset();
            // The message is only the name header with no payload.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("USER:REQUIRE_FEST", ref msg))
            {
                MsgSuperFather.PushToServer(msg);
            }
        }

        public static void SendCallFriendRequest(UInt32 sheetId)
        {
            PBCallFriendRequire request = new PBCallFriendRequire();
            // Only the sheet id is sent; the reply is handled by OnCallFriendResponse.
            request.sheet_id = sheetId;

            SendToServer(EDalrotecMessageId.MSG_Callfriend_Request, request);
        }

        public static void OnCallFriendResponse(ref BitMemStream msg)
        {
            // A null decode is dropped silently, with no log, unlike the liveness handlers.
            PBCallFriendResponse response = msg.ReadPB<PBCallFriendResponse>();
            if (response == null)
            {
                return;
            }

            // This reply reports its status in result, not ret_code, which most other replies in
            // this class use.
            if (response.result != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.result.ToString());
            }
            else
            {
                // On success, a localized static string under key callfriendinfo is shown instead
                // of an error code.
                string rt = GalsaTix.StringManagerParser.instance().GetStaticStringVal("callfriendinfo");
                MessageCodeMgr.Instance.ShowMsgText(rt);
            }
        }
        #endregion
        #region 组队匹配
        public static void OnApplyTeamResponse(ref BitMemStream msg)
        {
            PBApplyTeamResponse response = msg.ReadPB<PBApplyTeamResponse>();
            // A null response is ignored without a log or event.
            if (response != null)
            {
                if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
                {
                    MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                }
                // GERefreshMatchTeam is raised on both success and error codes, so listeners
                // refresh in either case; the returned event is not used.
                ClientEvent t = T3GameClient.Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GERefreshMatchTeam);
            }
        }

        public static void SendApplyTeamRequestEx(UInt32 teamId)
        {
            PBApplyTeamRequire request = new PBApplyTeamRequire();
            request.team_Id = teamId;

            // Same payload as SendApplyTeamRequest, but sent under the ForceApplyTeam id.
            SendToServer(EDalrotecMessageId.MSG_ForceApplyTeam_Request, request);
        }

        public static void SendApplyTeamRequest(UInt32 teamId)
        {
            PBApplyTeamRequire request = new PBApplyTeamRequire();
            request.team_Id = teamId;

            SendToServer(EDalrotecMessageId.MSG_ApplyTeam_Request, request);
        }

        public static void SendQuickTeamRequest(UInt32 sheetId)
        {
            PBQuickBuildTeamRequire request = new PBQuickBuildTeamRequire();
            // Only the sheet id is sent; the result returns through OnQuickTeamResponse.
            request.sheet_id = sheetId;

            SendToServer(EDalrotecMessageId.MSG_QuickBuildTeam_Request, request);
        }
		public static void OnQuickTeamResponse(ref BitMemStream msg)
		{
			PBQuickBuildTeamResponse response = msg.ReadPB<PBQuickBuildTeamResponse>();
            // The event is raised without checking the response, so a null or error reply reaches
            // GEQuickTeam listeners unchanged.
            ClientEvent t = T3GameClient.Singleton<ClientEventManager>.Instance.AddEvent(GameEventID.GEQuickTeam);
            if (t != null)
            {
                // The decoded response is attached only when AddEvent returned an event; listeners
                // read it as the event's parameter.
                t.AddParameter(response);
            }
		}
        #endregion
        #region 副本进入VIP特权
        public static void GetVipCardGift()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream msg = MsgClient.mOutMsg;
            // Name-only message with no payload, sent only if the name resolves.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("USER:VIPCARD_GIFT_GET", ref msg))
            {
                MsgSuperFather.PushToServer(msg);
            }
        }
        #endregion

        #region Boss召唤

        /**@brief 召唤Boss结果反馈*/
        public static void OnSummonBossStatusResponse(ref BitMemStream impulse)
        {
            // The decoded status goes unchanged to SummonBossManager once it is not null.
            ZentaRix.PBSummonBossStatusResponse response = impulse.ReadPB<ZentaRix.PBSummonBossStatusResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBDungeonState == null");
                return;
            }
            T3GameClient.Singleton<SummonBossManager>.GetInstance().OnSummonBossStatusResponse(response);
        }

        #endregion

        #region 聚宝盆

        public static void SendTreausreBowlStatus(UInt32 actId)
        {
            PBJuBaoPenState_Request req = new PBJuBaoPenState_Request();
            // Each bowl request carries the activity id, so several bowl activities can be told
            // apart by the server.
            req.activity_id = actId;

            SendToServer(EDalrotecMessageId.MSG_EventJuBaoPenState_Request, req);
        }

        public static void OnTreausreBowlStatusResponse(ref BitMemStream msg)
        {
            PBJuBaoPenState_Response response = msg.ReadPB<PBJuBaoPenState_Response>();
            if (response == null)
            {
                return;
            }
            // On an error code the message is shown and the manager is not updated, so its state
            // stays as it was.
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            // TreasureBowlManager is reached through its own GetInstance, not the Singleton
            // wrapper used elsewhere in this class.
            TreasureBowlManager.GetInstance().OnTreasureBowlInfoResponse(response);
        }

        public static void SendTreausreBowlPurchase(UInt32 actId, int tokenId)
        {
            PBJuBaoPenPurchase_Request req = new PBJuBaoPenPurchase_Request();
            req.activity_id = actId;
            // tokenId is an int and goes into jbp_token as given.
            req.jbp_token = tokenId;

            SendToServer(EDalrotecMessageId.MSG_EventPurchaseJuBaoPen_Request, req);
        }

        public static void OnTreausreBowlPurchaseResponse(ref BitMemStream msg)
        {
            // The status, purchase and gift replies all decode as PBJuBaoPenState_Response and
            // differ only in which TreasureBowlManager method receives them.
            PBJuBaoPenState_Response response = msg.ReadPB<PBJuBaoPenState_Response>();
            if (response == null)
            {
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            TreasureBowlManager.GetInstance().OnPurchaseResponse(response);
        }

        public static void SendTreausreBowlGift(UInt32 actId, int tokenId, UInt32 dayIndex)
        {
            PBJuBaoPenGetGift_Request req = new PBJuBaoPenGetGift_Request();
            req.activity_id = actId;
            req.jbp_token = tokenId;
            // dayIndex selects which day's gift to claim for the given token.
            req.jbp_day = dayIndex;

            SendToServer(EDalrotecMessageId.MSG_EventGetJuBaoPenGift_Request, req);
        }

        public static void OnTreausreBowlGiftResponse(ref BitMemStream msg)
        {
            PBJuBaoPenState_Response response = msg.ReadPB<PBJuBaoPenState_Response>();
            if (response == null)
            {
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            TreasureBowlManager.GetInstance().OnGetRewardResponse(response);
        }

        #endregion

        #region 新服基金活动

		public static void SendNewComerFoundationStatusRequest(UInt64 actId)
		{
			PBMsgGetStateRequest req = new PBMsgGetStateRequest();
			// Foundation activity ids are UInt64 here, while treasure bowl ids are UInt32.
			req.activityid = actId;

			SendToServer(EDalrotecMessageId.MSG_NewRoleAct_GetState_Request, req);
		}

		public static void OnNewComerFoundationStatusResponse(ref BitMemStream msg)
		{
			PBMsgGetStateResponse response = msg.ReadPB<PBMsgGetStateResponse>();
			if (response == null)
			{
				return;
			}
			// On an error code NewComerFoundationManager is not called, so earlier status is kept.
			if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
			{
				MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
				return;
			}
			NewComerFoundationManager.GetInstance().OnNewComerFoundationStatusResponse(response);
		}

		public static void SendNewComerFoundationPurchase(UInt64 actId, UInt32 idx)
		{
			PBMsgNewRoleCornBuy_Request req = new PBMsgNewRoleCornBuy_Request();
			req.activity_id = actId;
            // idx is sent as corn_id, the same field the gift request uses to name the tier.
            req.corn_id		= idx;

			SendToServer(EDalrotecMessageId.MSG_NewRoleAct_Buy_Request, req);
		}

		public static void OnNewComerFoundationPurchaseResponse(ref BitMemStream msg)
		{
			PBMsgNewRoleCornBuy_Response response = msg.ReadPB<PBMsgNewRoleCornBuy_Response>();
			if (response == null)
			{
				return;
			}
			if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
			{
				MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
				return;
			}
			NewComerFoundationManager.GetInstance().OnNewComerFoundationPurchaseResponse(response);
		}


		public static void SendNewComerFoundationGift(UInt64 actId, UInt32 corn_id, UInt32 dayIndex)
		{
			PBMsgNewRoleGetReward_Request req = new PBMsgNewRoleGetReward_Request();
			req.activity_id = actId;
			req.corn_id = corn_id;
            // dayIndex is sent as dayth, selecting the day to claim within the corn_id tier.
            req.dayth = dayIndex;
			

			SendToServer(EDalrotecMessageId.MSG_NewRoleAct_GetReward_Request, req);
		}

		public static void OnNewComerFoundationGetGiftResponse(ref BitMemStream msg)
		{
			// Like the other foundation replies, it is dropped on null and stops on an error code
			// before the manager is called.
			PBMsgNewRoleGetReward_Response response = msg.ReadPB<PBMsgNewRoleGetReward_Response>();
			if (response == null)
			{
				return;
			}
			if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
			{
				MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
				return;
			}
			NewComerFoundationManager.GetInstance().OnGetRewardResponse(response);
		}
        #endregion

        #region 新服基金活动
        public static void OnGetNewComerFoundationContentNotice(ref BitMemStream msg)
        {
            // Neither notice handler checks for null; whatever ReadPB returns is passed on.
            PBNewRoleCornActAll notice = msg.ReadPB<PBNewRoleCornActAll>();
            NewComerFoundationManager.GetInstance().OnGetNewComerFoundationContent(notice);
        }

        public static void OnGetNewComerFoundationStatusNotice(ref BitMemStream msg)
        {
            PBMsgNewRoleRoleDataNotice notice = msg.ReadPB<PBMsgNewRoleRoleDataNotice>();
            // The notice type differs from PBMsgGetStateResponse, so this call resolves to a
            // separate overload of OnNewComerFoundationStatusResponse selected by argument type.
            NewComerFoundationManager.GetInstance().OnGetNewComerFoundationStatusResponse(notice);
        }
        #endregion
        #region 活动入口
        public static void ActivityEntryInfoNotice(ref BitMemStream msg)
        {
            PBMsgActivityEntryInfoNotice entry_info = msg.ReadPB<PBMsgActivityEntryInfoNotice>();
            // Only the activity_entries field is forwarded; other fields of the notice are not
            // read here.
            ActivityManager.GetInstance().ActivityEntryInfoNotice(entry_info.activity_entries);

            return;
        }
        #endregion   
        #region 新服活动
        private static void NewServerNotice(ref BitMemStream msg)
        {
            PBMsgNewCharacterNotice notice = msg.ReadPB<PBMsgNewCharacterNotice>();
            if (notice == null)
            {
                return;
            }
            // is_show drives ChangeState's first argument, and 0 is passed as the id because this
            // tip is not tied to a sheet.
            T3GameClient.Singleton<StateTipManager>.Instance.ChangeState(notice.is_show, StateTipType.NewServer, StateTipStatus.Open, 0);
        }
        #endregion  
        #region 精英副本
        public static void RequestBuyEquipDungeonTimes(UInt32 sheetId)
        {
            PBMsgDungeonListBuyEnterTimesRequest req = new PBMsgDungeonListBuyEnterTimesRequest();
            req.sheet_id = sheetId;



            // The reply comes back through ResponseBuyEquipDungeonTimes.
            SendToServer(EDalrotecMessageId.MSG_DungeonListBuyEnterTimes_Request, req);
        }

        public static void ResponseBuyEquipDungeonTimes(ref BitMemStream impulse)
        {
            PBMsgDungeonListBuyEnterTimesResponse response = impulse.ReadPB<PBMsgDungeonListBuyEnterTimesResponse>();
            if (response == null)
            {
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                // On failure no event is raised, so listeners see nothing for a rejected purchase.
                MessageCodeMgr.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            // The event is raised only on success, and response.price is attached as its single
            // parameter.
            ClientEvent t = ClientEventManager.GetInstance().AddEvent(GameEventID.GEActiveDungeonTimeChange);
            if (t == null)
            {
                return;
            }
            t.AddParameter(response.price);

        }
        #endregion  
        #region 英雄塔
        public static void SendClimpTowerInfoRequest()
        {
            ZentaRix.PBTowerInfoRequest request = new ZentaRix.PBTowerInfoRequest();
            // The request has no fields; the reply is handled by ClimpTowerInfoNotice.
            SendToServer(EDalrotecMessageId.MSG_TowerInfo_Request, request);
        }

        /// <summary>
        /// Unlike most handlers here this is an instance method, which works because registration
        /// happens in the instance method RegisterMessageHandler.
        /// </summary>
        public void ClimpTowerInfoNotice(ref BitMemStream msg)
        {
            PBTowerInfoResponse response = msg.ReadPB<ZentaRix.PBTowerInfoResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBTowerInfoResponse == null");
                return;
            }
            // Only tower_info is forwarded to CClimbTowerManager.
            T3GameClient.Singleton<CClimbTowerManager>.GetInstance().ResponseClimbTowerInfo(response.tower_info);
        }

        public static void SendGetClimpTowerStageAward(ZentaRix.PBETowerDifficulty difficulty,int layer)
        {
            ZentaRix.PBTowerGetStageAwardRequest request = new ZentaRix.PBTowerGetStageAwardRequest();
            // The difficulty and layer together identify which stage award to claim.
            request.difficulty = difficulty;
            request.layer = layer;
            SendToServer(EDalrotecMessageId.MSG_TowerGetStageAward_Request, request);
        }

        public void ClimpTowerGetStageAwardResponse(ref BitMemStream msg)
        {
            ZentaRix.PBTowerGetStageAwardResponse response = msg.ReadPB<ZentaRix.PBTowerGetStageAwardResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBTowerResetResponse == null");
                return;
            }
            // Only failures are acted on here; a successful claim leaves nothing more for this
            // handler to do.
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
        }

        public static void SendClimpTowerResetTime(ZentaRix.PBETowerDifficulty difficulty)
        {
            ZentaRix.PBTowerResetRequest request = new ZentaRix.PBTowerResetRequest();
            request.difficulty = difficulty;
            SendToServer(EDalrotecMessageId.MSG_TowerReset_Request, request);
        }

        public void ClimpTowerResetTimeResponse(ref BitMemStream msg)
        {
            ZentaRix.PBTowerResetResponse response = msg.ReadPB<ZentaRix.PBTowerResetResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBTowerResetResponse == null");
                return;
            }
            // A successful reset is not forwarded; only an error is shown.
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
        }

        public static void SendEnterClimbTower(ZentaRix.PBETowerDifficulty difficulty,int layer,bool isAuto)
        {
            ZentaRix.PBEnterTowerRequest request = new ZentaRix.PBEnterTowerRequest();
            request.layer = layer;
            request.difficulty = difficulty;
            // auto_next is sent as isAuto with the chosen layer and difficulty.
            request.auto_next = isAuto;
            SendToServer(EDalrotecMessageId.MSG_EnterTower_Request, request);
        }
        public static void ClimpTowerDungeonEndResponse(ref BitMemStream msg)
        {
            ZentaRix.PBTowerDungeonEndNotice response = msg.ReadPB<ZentaRix.PBTowerDungeonEndNotice>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBTowerResetResponse == null");
                return;
            }
            // Only is_win is passed, so the manager learns the outcome but no other notice fields.
            T3GameClient.Singleton<CClimbTowerManager>.GetInstance().TowerDungeonEndResponse(response.is_win);
        }

        public static void ClimpTowerEnterResponse(ref BitMemStream msg)
        {
            ZentaRix.PBEnterTowerResponse response = msg.ReadPB<ZentaRix.PBEnterTowerResponse>();
            if (response == null)
            {
                UnityEngine.Debug.LogError("PBTowerResetResponse == null");
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            // On success the server's layer is written straight into the manager's m_CurTowerLayer
            // field.
            T3GameClient.Singleton<CClimbTowerManager>.GetInstance().m_CurTowerLayer = response.layer;
        }
        #endregion
        #region ExchangeShop

        public static void SendExchangeShopRequest(int goods_id, int shop_id)
        {
            PBMsgExchangeShopExRequest request = new PBMsgExchangeShopExRequest();
            request.goods_id = goods_id;
            request.shop_id = shop_id;

            SendToServer(EDalrotecMessageId.MSG_ExchangeShop_Ex_Request, request);
        }

        public static void OnExchangeShopResponse(ref BitMemStream msg)
        {
            PBMsgExchangeShopExResponse response = msg.ReadPB<PBMsgExchangeShopExResponse>();
            if (response == null)
            {
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            // A successful reply missing exchange_item or its tmpl_item is dropped without
            // updating the shop.
            if (response.exchange_item == null || response.exchange_item.tmpl_item == null)
            {
                return;
            }

            // CClientEventFactory receives the single exchanged item, not the whole shop.
            T3GameClient.Singleton<CClientEventFactory>.Instance.UpdateExchangeGoodItem(response.exchange_item);
        }

        public static void SendExchangeShopInfoRequest()
        {
            // No fields are needed; the full shop arrives in OnExchangeShopInfoResponse.
            PBMsgExchangeShopInfoRequest request = new PBMsgExchangeShopInfoRequest();

            SendToServer(EDalrotecMessageId.MSG_ExchangeShop_Info_Request, request);
        }

        public static void OnExchangeShopInfoResponse(ref BitMemStream msg)
        {
            PBMsgExchangeShopInfoResponse response = msg.ReadPB<PBMsgExchangeShopInfoResponse>();
            if (response == null)
            {
                return;
            }
            if (response.ret_code != (int)GameErrorCode.SUCCESS_RETURN)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            // A successful reply with no exchange_shop is dropped so that PlushExchangeShopInfo
            // never receives null.
            if (response.exchange_shop == null)
            {
                return;
            }
            T3GameClient.Singleton<CClientEventFactory>.Instance.PlushExchangeShopInfo(response.exchange_shop);
        }
        #endregion
    }
}
