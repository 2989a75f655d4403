/*
 * Sends and receives the trial-rush messages over two protocols. Named messages (SHILIAN_RUSH:...)
 * are written into the shared MsgClient.mOutMsg buffer and sent through PushToServer. Tower-rush
 * requests are protobuf objects sent by message id through SendToServer. Responses to the id-based
 * messages come back through the handlers registered below. Each handler passes the raw stream
 * unchanged to the ShilianRushManager singleton, which reads it, so these handlers only work once
 * RegisterMessageHandler has run.
 */
#region using

using ZentaRix;

#endregion

namespace LorvoNor
{
    internal class MsgShilianRush : MsgSuperFather
    {
        /// <summary>
        /// Registers by message id with DalrotecMessageManager, so none of these land in _HandlerList.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // Only response and notice ids are registered; the matching request ids are used by
            // the Send methods further down.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerRush_Response, OnTowerRushResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerRushResult_Notice, OnTowerRushResultNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerRushState_Response, OnTowerRushStateResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerRushClearCD_Response, OnTowerRushClearCDResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_TowerRushCancel_Response, OnTowerRushCancelResponse);
        }

        public static void ImpluseGetClearReuslt(ref ZenraLix.BitMemStream impluse)
        {
        }

        public static void ImpluseGetShilianInfo(ref ZenraLix.BitMemStream impluse)
        {
        }

        public static void ImpluseShilianRushResult(ref ZenraLix.BitMemStream impluse)
        {
        }

        #region client->server

        /// <summary>
        /// Asks the server to rush trial waves, with rushWave as the only payload after the header.
        /// </summary>
        public static void StartRushShilian(byte rushWave)
        {
            // The output buffer is shared by every named-message sender, so it is cleared first;
            // otherwise bytes left from the previous message would go out ahead of this one.
            MsgClient.mOutMsg.Reset();
            // A local is used because both the header writer and Serial take the stream by ref.
            var mOutMsg = MsgClient.mOutMsg;
            // PushNameToStream writes the message-name header. When it returns false, nothing is
            // sent and no error is raised.
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("SHILIAN_RUSH:RUSH_SHILIAN", ref mOutMsg))
            {
                // The wave count is written as a single byte directly after the name header.
                mOutMsg.Serial(ref rushWave);
                PushToServer(mOutMsg);
            }
        }

        /// <summary>
        /// A header-only request for the current trial information; it carries no payload after the
        /// name.
        /// </summary>
        public static void GetShilianInfo()
        {
            MsgClient.mOutMsg.Reset();
            var mOutMsg = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("SHILIAN_RUSH:GET_SHILIAN_INFO", ref mOutMsg))
            {
                PushToServer(mOutMsg);
            }
        }

        /// <summary>
        /// A header-only request that clears the rush waiting time.
        /// </summary>
        public static void ClearRushTime()
        {
            MsgClient.mOutMsg.Reset();
            var mOutMsg = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("SHILIAN_RUSH:CLEAR_SHILIAN_TIME", ref mOutMsg))
            {
                PushToServer(mOutMsg);
            }
        }

        /// <summary>
        /// A header-only request that cancels a running rush.
        /// </summary>
        public static void CancelForShilianRush()
        {
            MsgClient.mOutMsg.Reset();
            var mOutMsg = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("SHILIAN_RUSH:CANCEL_SHILIAN_RUSH", ref mOutMsg))
            {
                PushToServer(mOutMsg);
            }
        }

        #endregion

        #region 扫荡相关协议

        /// <summary>
        /// Builds the protobuf request from the chosen difficulty and the highest layer to rush.
        /// The reply arrives in OnTowerRushResponse.
        /// </summary>
        public static void SendTowerRushRequest(PBETowerDifficulty difficulty, int max_rush_layer)
        {
            PBTowerRushRequest pb = new PBTowerRushRequest();
            pb.difficulty = difficulty;
            pb.max_rush_layer = max_rush_layer;
            SendToServer(EDalrotecMessageId.MSG_TowerRush_Request, pb);
        }

        /// <summary>
        /// The stream is passed on by ref, so the manager reads it from the position where the
        /// message dispatch left it.
        /// </summary>
        public void OnTowerRushResponse(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<T3GameClient.ShilianRushManager>.GetInstance().OnTowerRushResponse(ref msg);
        }

        public void OnTowerRushResultNotice(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<T3GameClient.ShilianRushManager>.GetInstance().OnTowerRushResultNotice(ref msg);
        }

        /// <summary>
        /// The request has no fields set, so the message id alone tells the server what is asked.
        /// </summary>
        public static void SendTowerRushStateRequest()
        {
            PBMsgTowerRushStateRequest pb = new PBMsgTowerRushStateRequest();
            SendToServer(EDalrotecMessageId.MSG_TowerRushState_Request, pb);
        }

        public void OnTowerRushStateResponse(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<T3GameClient.ShilianRushManager>.GetInstance().OnTowerRushStateResponse(ref msg);
        }

        /// <summary>
        /// Sends the empty clear-cooldown request; the result comes back through
        /// OnTowerRushClearCDResponse.
        /// </summary>
        public static void SendTowerRushClearCDRequest()
        {
            PBMsgTowerRushClearCDRequest pb = new PBMsgTowerRushClearCDRequest();
            SendToServer(EDalrotecMessageId.MSG_TowerRushClearCD_Request, pb);
        }

        public void OnTowerRushClearCDResponse(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<T3GameClient.ShilianRushManager>.GetInstance().OnTowerRushClearCDResponse(ref msg);
        }

        /// <summary>
        /// Sends the empty cancel request; the result comes back through OnTowerRushCancelResponse.
        /// </summary>
        public static void SendTowerRushCancelRequest()
        {
            PBMsgTowerRushCancalRequest pb = new PBMsgTowerRushCancalRequest();
            SendToServer(EDalrotecMessageId.MSG_TowerRushCancel_Request, pb);
        }

        public void OnTowerRushCancelResponse(ref ZenraLix.BitMemStream msg)
        {
            T3GameClient.Singleton<T3GameClient.ShilianRushManager>.GetInstance().OnTowerRushCancelResponse(ref msg);
        }

        #endregion
    }
}
