/*
 * Client-side messaging for the gem system: static Send methods fill request payloads and send
 * them to the server, and RegisterMessageHandler binds each response id to a static handler that
 * decodes the reply. Every request except SendOBOtherGem goes out as a protobuf message through
 * SendToServer. SendGemRemove and SendOBOtherGem also write a named header into the shared
 * MsgClient.mOutMsg stream and push it. On a ret_code of 1, the remove, quick-compose, unlock and
 * enchase handlers pass the result to GemSlotManager; other codes are shown through
 * MessageCodeMgr. The two compose-quick handlers raise client events that carry the decoded
 * response.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using Common;

namespace LorvoNor
{
    public class MsgGem : MsgSuperFather
    {
        public MsgGem()
        {
        }

        /// <summary>
        /// Binds eight response ids to their handlers; a response id that is not listed here gets
        /// no handler from this class.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemState_Response, OnGemStateResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemRemove_Response, OnGemRemoveResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemTransform_Response, OnGemTransformResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemUnlock_Response, OnGemUnlockResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemQuickCompose_Response, OnGemQuickComposeResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemEnchase_Response, OnGemEnchaseResponse);

            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Query_Response, OnGemComposeQueryResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Compose_Response, OnGemComposeTransResponse);
        }

        /// <summary>
        /// 发送宝石合成请求
        /// </summary>
        /// <param name="sheetID">宝石表ID</param>
        /// <param name="count">数量</param>
        public static void SendGemCompose(uint sheetID, int count)
        {
            // Sheet id and count are copied into the request as given, with no range check on this
            // side.
            ZentaRix.PBGemComposeRequest cPbGemComposeRequest = new ZentaRix.PBGemComposeRequest();
            cPbGemComposeRequest.sheetid = sheetID;
            cPbGemComposeRequest.count = count;
            SendToServer<ZentaRix.PBGemComposeRequest>(ZentaRix.EDalrotecMessageId.MSG_GemCompose_Request, cPbGemComposeRequest);
        }

        //快速合成宝石请求
        public static void SendGemQuickCompose(uint type, uint index)
        {
            ZentaRix.PBGemQuickComposeRequest cPbGemQuickComposeRequest = new ZentaRix.PBGemQuickComposeRequest();

            cPbGemQuickComposeRequest.gem_index = index;
            cPbGemQuickComposeRequest.gem_type = type;
            SendToServer<ZentaRix.PBGemQuickComposeRequest>(ZentaRix.EDalrotecMessageId.MSG_GemQuickCompose_Request, cPbGemQuickComposeRequest);
        }

        //宝石转换,将高级的宝石转化成低级的
        public static void SendGemTransform(string sheetID, string targetID, int count)
        {
            // This request identifies gems by string ids, while compose and enchase use uint sheet
            // ids.
            ZentaRix.PBGemTransformRequest cPbGemTransformRequest = new ZentaRix.PBGemTransformRequest();
            cPbGemTransformRequest.count = count;
            cPbGemTransformRequest.targetId = targetID;
            cPbGemTransformRequest.sheetId = sheetID;
            SendToServer<ZentaRix.PBGemTransformRequest>(ZentaRix.EDalrotecMessageId.MSG_GemTransform_Request, cPbGemTransformRequest);
        }

        /// <summary>
        /// The byte type and index arguments go into the request's gem_type and gem_index fields.
        /// </summary>
        public static void SendGemUnlock(byte type, byte index)
        {
            ZentaRix.PBGemUnlockRequest cPbGemUnlockRequest = new ZentaRix.PBGemUnlockRequest();
            cPbGemUnlockRequest.gem_type = type;
            cPbGemUnlockRequest.gem_index = index;
            SendToServer<ZentaRix.PBGemUnlockRequest>(ZentaRix.EDalrotecMessageId.MSG_GemUnlock_Request, cPbGemUnlockRequest);
        }

        public static void SendGemEnchase(byte type, byte index, uint sheetID)
        {
            ZentaRix.PBGemEnchaseRequest cPbGemEnchaseRequest = new ZentaRix.PBGemEnchaseRequest();
            cPbGemEnchaseRequest.gem_type = type;
            cPbGemEnchaseRequest.gem_index = index;
            cPbGemEnchaseRequest.sheetId = sheetID;
            SendToServer<ZentaRix.PBGemEnchaseRequest>(ZentaRix.EDalrotecMessageId.MSG_GemEnchase_Request, cPbGemEnchaseRequest);
        }

        public static void SendGemRemove(byte type,byte index)
        {
            // The outgoing stream is shared, so it is reset first; otherwise bytes from an earlier
            // message would come before the header.
            MsgClient.mOutMsg.Reset();
            BitMemStream cStreamMsg = MsgClient.mOutMsg;
            // The type and index bytes are written and pushed only if the "GEM:REMOVE" header name
            // was written to the stream.
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("GEM:REMOVE", ref cStreamMsg))
            {
                cStreamMsg.Serial(ref type);
                cStreamMsg.Serial(ref index);
                PushToServer(cStreamMsg);
            }
            // This protobuf request is sent whether or not the header push above succeeded, so one
            // call can put two messages on the wire.
            ZentaRix.PBGemRemoveRequest cPbGemRemoveRequest = new ZentaRix.PBGemRemoveRequest();
            cPbGemRemoveRequest.gem_type = type;
            cPbGemRemoveRequest.gem_index = index;
            SendToServer<ZentaRix.PBGemRemoveRequest>(ZentaRix.EDalrotecMessageId.MSG_GemRemove_Request, cPbGemRemoveRequest);
        }

        //快速镶嵌请求
        public static void SendGemComposeQueryRequest(int enchase_slot_type,int enchase_slot_index,List<int> select_slot_list)
        {
            ZentaRix.PBMsgGemComposeQuickRequest req = new ZentaRix.PBMsgGemComposeQuickRequest();
            req.enchase_slot_type = enchase_slot_type;
            req.enchase_slot_index = enchase_slot_index;
            // The list form sets gem_slot_type 1 and sends the target enchase slot along with the
            // chosen bag slots.
            req.gem_slot_type = 1;
            req.bag_slot_list.AddRange(select_slot_list);
            SendToServer<ZentaRix.PBMsgGemComposeQuickRequest>(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Query_Request, req);
        }
        //快速存放请求
        public static void SendGemComposeQueryRequest(int bag_slot)
        {
            ZentaRix.PBMsgGemComposeQuickRequest req = new ZentaRix.PBMsgGemComposeQuickRequest();
            req.bag_slot = bag_slot;
            // The single-slot form sets gem_slot_type 2 and fills only bag_slot, so the enchase
            // slot fields and slot list keep their defaults.
            req.gem_slot_type = 2;
            SendToServer<ZentaRix.PBMsgGemComposeQuickRequest>(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Query_Request, req);
        }

        //快速镶嵌请求
        public static void SendGemComposeTransRequest(int enchase_slot_type, int enchase_slot_index, List<int> select_slot_list)
        {
            // The payload is built exactly as in the matching SendGemComposeQueryRequest overload;
            // only the message id differs (Compose instead of Query).
            ZentaRix.PBMsgGemComposeQuickRequest req = new ZentaRix.PBMsgGemComposeQuickRequest();
            req.enchase_slot_type = enchase_slot_type;
            req.enchase_slot_index = enchase_slot_index;
            req.gem_slot_type = 1;
            req.bag_slot_list.AddRange(select_slot_list);
            SendToServer<ZentaRix.PBMsgGemComposeQuickRequest>(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Compose_Request, req);
        }
        //快速存放请求
        public static void SendGemComposeTransRequest(int bag_slot)
        {
            ZentaRix.PBMsgGemComposeQuickRequest req = new ZentaRix.PBMsgGemComposeQuickRequest();
            req.bag_slot = bag_slot;
            req.gem_slot_type = 2;
            SendToServer<ZentaRix.PBMsgGemComposeQuickRequest>(ZentaRix.EDalrotecMessageId.MSG_GemComposeQuick_Compose_Request, req);
        }

        /// <summary>
        /// 查看其他人的宝石
        /// </summary>
        public static void SendOBOtherGem(UInt64 charId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream cStreamMsg = MsgClient.mOutMsg;
            // If the "GEM:OBOTHER" header cannot be written, nothing is sent at all.
            if (false == GenericXmlMsgHeaderManager.Instance.PushNameToStream("GEM:OBOTHER", ref cStreamMsg))
            {
                return;
            }
            // The character id is written as a full 64-bit value directly after the header.
            cStreamMsg.SerialUInt64(ref charId);
            PushToServer(cStreamMsg, false);
        }
        /// <summary>
        /// 获取宝石状态
        /// </summary>
        public static void SendGemStateRequest(long userID)
        {
            ZentaRix.PBMsgGemStateRequest cPBGemLoadRequest = new ZentaRix.PBMsgGemStateRequest();
            // The signed id is cast to ulong to fit the player_id field.
            cPBGemLoadRequest.player_id = (ulong)userID;
            SendToServer<ZentaRix.PBMsgGemStateRequest>(ZentaRix.EDalrotecMessageId.MSG_GemState_Request, cPBGemLoadRequest);
        }

        /// <summary>
        /// 宝石信息获取成功
        /// </summary>
        /// <param name="msg"></param>
        public static void OnGemStateResponse(ref BitMemStream msg)
        {
            // The decoded state goes straight to GemSlotManager.Load, with no ret_code check in
            // this handler.
            ZentaRix.PBGemStateResponse gemRes = msg.ReadPB<ZentaRix.PBGemStateResponse>();
            GemSlotManager.GetInstance().Load(gemRes);
        }

        /// <summary>
        /// 宝石移除成功
        /// </summary>
        /// <param name="msg"></param>
        public static void OnGemRemoveResponse(ref BitMemStream msg)
        {
            ZentaRix.PBGemRemoveResponse gemRes = msg.ReadPB<ZentaRix.PBGemRemoveResponse>();
            // If the reply cannot be decoded, it is ignored, and no slot update or message is
            // shown.
            if (gemRes == null)
            {
                return;
            }

            // A ret_code of 1 counts as success; any other code is turned into its decimal string
            // and used as the message key, so code 5 calls ShowMessage("5").
            if (gemRes.ret_code == 1)
            {
                GemSlotManager.GetInstance().RemoveGemResponse(gemRes.state);
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage(gemRes.ret_code.ToString());
            }
        }

        //宝石快速合成
        public static void OnGemQuickComposeResponse(ref BitMemStream msg)
        {
            ZentaRix.PBGemQuickComposeResponse gemRes = msg.ReadPB<ZentaRix.PBGemQuickComposeResponse>();

            if (gemRes == null)
            {
                return;
            }
            if (gemRes.ret_code == 1)
            {
                // Quick compose can change several slots, so the whole statelist is passed on
                // instead of a single state.
                GemSlotManager.GetInstance().QuickComposeResponse(gemRes.statelist);
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage(gemRes.ret_code.ToString());
            }
        }

        //宝石转换
        public static void OnGemTransformResponse(ref BitMemStream msg)
        {
            ZentaRix.PBGemTransformResponse gemRes = msg.ReadPB<ZentaRix.PBGemTransformResponse>();
            if (gemRes == null)
            {
                return;
            }
            // A successful transform changes no local gem state here; only failure codes are
            // shown.
            if (gemRes.ret_code != 1)
            {
                MessageCodeMgr.GetInstance().ShowMessage(gemRes.ret_code.ToString());
            }
        }

        //宝石解锁
        public static void OnGemUnlockResponse(ref BitMemStream msg)
        {
            ZentaRix.PBGemUnlockResponse gemRes = msg.ReadPB<ZentaRix.PBGemUnlockResponse>();
            if (gemRes == null)
            {
                return;
            }
            if (gemRes.ret_code == 1)
            {
                // UnlockResponse takes index first and then type, the reverse of the (type, index)
                // order the send methods use.
                GemSlotManager.GetInstance().UnlockResponse(gemRes.gem_index, gemRes.gem_type);
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage(gemRes.ret_code.ToString());
            }
        }

        //宝石镶嵌
        public static void OnGemEnchaseResponse(ref BitMemStream msg)
        {
            ZentaRix.PBGemEnchaseResponse gemRes = msg.ReadPB<ZentaRix.PBGemEnchaseResponse>();
            if (gemRes == null)
            {
                return;
            }
            if (gemRes.ret_code == 1)
            {
                // On success, the returned slot state is applied through InlayGemResponse.
                GemSlotManager.GetInstance().InlayGemResponse(gemRes.state);
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage(gemRes.ret_code.ToString());
            }
        }

        /// <summary>
        /// 宝石快速合成响应,查询
        /// </summary>
        /// <param name="msg"></param>
        public static void OnGemComposeQueryResponse(ref BitMemStream msg)
        {
            // Returns before decoding if no stream was supplied.
            if (msg == null)
            {
                return;
            }
            ZentaRix.PBMsgGemComposeQuickQueryResponse rsp = msg.ReadPB<ZentaRix.PBMsgGemComposeQuickQueryResponse>();

            // Listeners of emEvent_GemQuick_Query get the decoded response as the event's
            // parameter; if AddEvent returns null, the response is dropped.
            ClientEvent evt = ClientEventManager.Instance.AddEvent(GameEventID.emEvent_GemQuick_Query);
            if (evt != null)
            {
                evt.AddParameter(rsp);
            }
        }

        #region (MSG_GemComposeQuick_Compose_Response)
        /// <summary>
        /// 宝石快速合成响应,转换
        /// </summary>
        /// <param name="msg"></param>
        public static void OnGemComposeTransResponse(ref BitMemStream msg)
        {
            if (msg == null)
            {
                return;
            }
            ZentaRix.PBMsgGemComposeQuickComposeResponse rsp = msg.ReadPB<ZentaRix.PBMsgGemComposeQuickComposeResponse>();

            // Same pattern as the query handler, but it raises emEvent_GemQuick_Compose so
            // listeners can tell a finished compose from a query result.
            ClientEvent evt = ClientEventManager.Instance.AddEvent(GameEventID.emEvent_GemQuick_Compose);
            if (evt != null)
            {
                evt.AddParameter(rsp);
            }
        }
        #endregion
    }
}
