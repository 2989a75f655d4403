/*
 * Connects the client's PvP and player-challenge features to the server in both directions.
 * RegisterMessageHandler binds incoming messages to handlers: some are keyed by text names and
 * some by EDalrotecMessageId values. The handlers decode the payload and pass results to the
 * PvPManager singleton, the MessageCodeMgr popup or ClientEventManager events. Name-keyed requests
 * are written into the shared MsgClient.mOutMsg buffer after a Reset and sent with PushToServer.
 * Id-keyed requests build a typed message object and go through SendToServer. In most id-keyed
 * replies a ret_code of 1 takes the success path, and any other code is shown as a message key.
 */
using UnityEngine;
using T3GameClient;
using ZenraLix;
using Common;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// MsgSuperFather supplies the AddMessageHandler and AddDalrotecMessageHandler registration
    /// calls and the PushToServer and SendToServer senders, since none of them is defined in this
    /// class.
    /// </summary>
    class MsgPvP : MsgSuperFather
    {
        public MsgPvP()
        {
        }

        /// <summary>
        /// The string keys are passed exactly as written, so changing their spelling changes which
        /// incoming names get bound.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("PVP:MATCH_OK" ,           ImpulseMatchOk);
            AddMessageHandler("PVP:OTHER_PLAYER_LATE_IN", ImpulseOtherLateIn);
            AddMessageHandler("PVP:CHALENGE_YOU",         ImpulseChallengeYou);
            AddMessageHandler("PVP:PVP_WAIT_STATE"       ,ImpulsePvPWaitStateChange);
            
            // Match replies go to OnMatchPVPResponse, whose ret_code switch drives the same
            // PvPManager callbacks that the name-keyed impulse handlers call.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EventMatchPVP_Response,    OnMatchPVPResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SinglePvPEnter_Notice,     ImpulsePlayerEnter);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SinglePvPCountDown_Notice, OnSinglePvPCountDown);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SinglePvPWaitingState_Notice, OnSinglePvPWaitingState);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ArenaGetPvPKills_Response, OnGetPvPKills);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerPKRequest_Response, OnPlayerPKRequestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerPKRequest_Notice, OnPlayerPKNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerPKReject_Notice, OnPlayerPKRejecNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerPKReject_Notice, OnPlayerPKRejecNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerPKResult_Notice, OnPlayerPKResultNotice);
        }
		
        /// <summary>
        /// The payload is not read; the arrival of the message alone triggers PvPManager.OnMatchOk.
        /// </summary>
        public void ImpulseMatchOk(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnMatchOk();
        }

        public void ImpulseDenyIn(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnOtherMatchCanceled();
        }

        public void ImpulseAskingOk(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnAskOk();
        }

        public void ImpulseOtherLateIn(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnOtherLateIn();
        }

        public void ImpulseLateIn(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnLateIn();
        }

        public void ImpulseMatchAgain(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.GetInstance().OnReMatching();
        }

        public void ImpulseChallengeYou(ref BitMemStream impulse)
        {
            //pvp name => challenge you
            string name = string.Empty;
            impulse.SerialUnicodeString(ref (name));
        }

        /// <summary>
        /// The stream is passed on by reference, so PvPManager.GetEnemyInfo decodes the payload
        /// itself and this handler does no parsing.
        /// </summary>
        public void ImpulsePlayerEnter(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.Instance.GetEnemyInfo(ref impulse);
        }

        public void ImpulsePvPWaitStateChange(ref BitMemStream impulse)
        {
            Singleton<PvPManager>.Instance.PvPWaitStateChange(ref impulse);
        }

        /// <summary>
        /// 请求匹配场景
        /// </summary>
        /// <param name="type">0快速匹配 1好友 2帮派</param>
        public static void AskForMatchPvP(int type = 0)
        {
            // Every name-keyed sender reuses MsgClient.mOutMsg. Reset clears it first, so the new
            // message does not follow bytes left by the previous send.
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            // PushNameToStream writes the message name header. When it returns false, nothing is
            // sent and the call ends without feedback.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:ASK_FOR_MATCH", ref stream))
            {
                // type is narrowed to one byte, so only 0 to 255 keep their value; in an unchecked
                // context, for example, 258 becomes 2.
                byte byteType = (byte)type;
                stream.Serial(ref byteType);

                PushToServer(stream);
            }
        }

        public static void CancleMatchPvP()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:CANCLE_MATCH", ref stream))
            {
                // The cancel body is still one byte, always 0, which gives it the same shape as
                // the AskForMatchPvP body.
                byte byteType = 0;
                stream.Serial(ref byteType);

                PushToServer(stream);
            }
        }

        public static void OkInPvP()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            // This message is header only: no body is serialized after the name.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:OK_IN", ref stream))
            {
                PushToServer(stream);
            }
        }

        public static void CancleInPvP()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:CANCLE_IN", ref stream))
            {
                PushToServer(stream);
            }
        }
        /// <summary>
        /// 进入荒野
        /// </summary>
        public static void EnterWild()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:ENTER_WILD", ref stream))
            {
                PushToServer(stream);
            }
        }

        /// <summary>
        /// 进入高手荒野
        /// </summary>
        public static void EnterHLWild()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:ENTER_HL_WILD", ref stream))
            {
                PushToServer(stream);
            }
        }

        /// <summary>
        /// 取消PK请求
        /// </summary>
        public static void CancelPKRequest()
        {
            // No fields are set; only the message id and an empty message are sent.
            PBMsgPlayerPKCancelReport msg = new PBMsgPlayerPKCancelReport();
            SendToServer(EDalrotecMessageId.MSG_PlayerPKCancel_Report, msg);
        }
        /// <summary>
        /// 请求PK对象
        /// </summary>
        public static void Challenge(ulong id)
        {
            PBMsgPlayerPKRequestRequest msg = new PBMsgPlayerPKRequestRequest();
            // The ulong id is cast to long for the field. In an unchecked context, ids above
            // long.MaxValue come out negative; for example, 2^63 becomes -2^63.
            msg.player_id = (long)id;
            SendToServer(EDalrotecMessageId.MSG_PlayerPKRequest_Request, msg);
        }

        public static void OnPlayerPKRequestResponse(ref BitMemStream msg)
        {
            PBMsgPlayerPKRequestResponse rsp = msg.ReadPB<PBMsgPlayerPKRequestResponse>();
            if (rsp == null) return;

            // Only 1 counts as success. Any other code is turned into text and used as the
            // ShowMessage key, so code 5 shows the entry keyed "5".
            if (rsp.ret_code == 1)
            {
                Singleton<PvPManager>.GetInstance().OnPkRequestSucces();
            }
            else
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(rsp.ret_code.ToString());
            }
        }

        public static void OnPlayerPKNotice(ref BitMemStream msg)
        {
            PBMsgPlayerPKRequestNotice nt = msg.ReadPB<PBMsgPlayerPKRequestNotice>();
            if (nt != null)
            {
                // The notice's player_name, char_level and char_role are handed to
                // PvPManager.OnSBChallengeYou as they are.
                Singleton<PvPManager>.GetInstance().OnSBChallengeYou(nt.player_name, nt.char_level, nt.char_role);
            }
        }

        public static void OnPlayerPKRejecNotice(ref BitMemStream msg)
        {
            PBMsgPlayerPKRejectNotice nt = msg.ReadPB<PBMsgPlayerPKRejectNotice>();
            if (nt != null)
            {
                // Shows the fixed challenge_reject message first, then rolls back the window named
                // message_box_panel.
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("challenge_reject");
                GameUIManager.instance.CloseWindowToRollback("message_box_panel");
            }
        }


        public static void OnPlayerPKResultNotice(ref BitMemStream msg)
        {
            PBMsgPlayerPKResultNotice nt = msg.ReadPB<PBMsgPlayerPKResultNotice>();
            if (nt != null)
            {
                Singleton<PvPManager>.GetInstance().OnPkPlayerResult(nt.result);
            }
        }

        /// <summary> 是否接收战斗 </summary>
        public static void AcceptChallenge(bool bAccept)
        {
            PBMsgPlayerPKResponseReport msg = new PBMsgPlayerPKResponseReport();
            // bAccept is copied straight into the accept field; nothing else is sent.
            msg.accept = bAccept;
            SendToServer(EDalrotecMessageId.MSG_PlayerPKResponse_Report, msg);
        }

        /// <summary> 发送加载PVP副本场景完成 </summary>
        public static void SendLoadPvPSceneEnd()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream stream = MsgClient.mOutMsg;
            // This message is header only, like OkInPvP.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("PVP:LOAD_SCENE_END", ref stream))
            {
                PushToServer(stream);
            }
        }

        public static void OnMatchPVPResponse(ref BitMemStream msg)
        {
            PBMatchPVP_Response rsp = msg.ReadPB<PBMatchPVP_Response>();
            if (rsp == null) return;

            // Each code maps to one PvPManager callback: -2 goes to OnReMatching, -1 to
            // OnOtherMatchCanceled, 0 to OnLateIn, 1 to OnAskOk and 2 to OnAskOkSpan. Any other
            // code is dropped without feedback.
            switch (rsp.ret_code)
            {
                case -2:
                    Singleton<PvPManager>.GetInstance().OnReMatching();
                    break;
                case -1:
                    Singleton<PvPManager>.GetInstance().OnOtherMatchCanceled();
                    break;
                case 0:
                    Singleton<PvPManager>.GetInstance().OnLateIn();
                    break;
                case 1:
                    Singleton<PvPManager>.GetInstance().OnAskOk();
                    break;
                case 2:
                    Singleton<PvPManager>.GetInstance().OnAskOkSpan();
                    break;
                default:
                    break;
            }
        }

        public static void SendPvPApply()
        {
            PBMsgMatchSignedUpRequest msg = new PBMsgMatchSignedUpRequest();
            msg.func_type = 12;
            // func_id is looked up from the arena name stored on PvPManager, so m_EntryArenaName
            // must be set before this is called.
            msg.func_id = Singleton<SheetManager>.GetInstance().GetSheetIDByName(Singleton<PvPManager>.GetInstance().m_EntryArenaName);
            SendToServer(EDalrotecMessageId.MSG_MatchSignedUp_Request, msg);
        }

        public static void SendCancleApply()
        {
            PBMsgMatchCancelRequest msg = new PBMsgMatchCancelRequest();
            msg.func_type = 12;
            // func_id is derived exactly as in SendPvPApply, so the cancel names the same entry as
            // long as m_EntryArenaName has not changed in between.
            msg.func_id = Singleton<SheetManager>.GetInstance().GetSheetIDByName(Singleton<PvPManager>.GetInstance().m_EntryArenaName);
            SendToServer(EDalrotecMessageId.MSG_MatchCancel_Request, msg);
        }

        public static void SendGetPvPKills()
        {
            PBMsgArenaGetPvPKillsRequest msg = new PBMsgArenaGetPvPKillsRequest();
            SendToServer(EDalrotecMessageId.MSG_ArenaGetPvPKills_Request, msg);
        }

        public static void OnPvPApply(ref BitMemStream msg)
        {
            PBMsgMatchSignedUpResponse rsp = msg.ReadPB<PBMsgMatchSignedUpResponse>();
            if (rsp == null) return;

            // A failure code is shown and the method returns early. Success goes to OnAskOk, the
            // same callback that ret_code 1 reaches in OnMatchPVPResponse.
            if (rsp.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(rsp.ret_code.ToString());
                return;
            }
            Singleton<PvPManager>.GetInstance().OnAskOk();
        }

        public static void OnSinglePvPCountDown(ref BitMemStream msg)
        {
            PBMsgSinglePvPCountDownNotice nt = msg.ReadPB<PBMsgSinglePvPCountDownNotice>();
            if (nt == null) return;

            // The AddEvent result is checked for null, and the parameter is attached only when an
            // event exists. The countdown goes in as text, so count_down 10 becomes the parameter
            // "10".
            ClientEvent ClientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPvPCountDown);
            if (ClientEvent != null)
            {
                ClientEvent.SetID(GameEventID.GEPvPCountDown);
                ClientEvent.AddParameter(nt.count_down.ToString());
            }
        }

        public static void OnSinglePvPWaitingState(ref BitMemStream msg)
        {
            PBMsgSinglePvPWaitStateNotice nt = msg.ReadPB<PBMsgSinglePvPWaitStateNotice>();
            if (nt == null) return;

            // Only the change itself is signalled; none of the notice's fields are copied into the
            // event.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPVPStateChanged);
        }

        public static void OnGetPvPKills(ref BitMemStream msg)
        {
            PBMsgArenaGetPvPKillsResponse rsp = msg.ReadPB<PBMsgArenaGetPvPKillsResponse>();
            if (rsp == null) return;
            if (rsp.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(rsp.ret_code.ToString());
                return;
            }

            // The kill count is stored before the event fires, so GEBattleScoreChanged listeners
            // read the new value.
            Singleton<PvPManager>.GetInstance().c_Kills = rsp.kills;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBattleScoreChanged);
        }

 
    }
}
