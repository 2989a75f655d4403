/*
 * Connects world-level network traffic to WorldLevelManager. Incoming info responses and update
 * notices are decoded from the stream and handed to the manager, and outgoing requests send a list
 * of world level ids to the server.
 */
using System.Collections.Generic;
using Common;
using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// 世界等级消息
    /// </summary>
    public class MsgWorldLevel : MsgSuperFather
    {
        /// <summary>
        /// 消息注册
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_WorldLevelInfo_Response, OnWorldLevelInfoResponse);
            // Update notices reuse the response handler, so both messages must carry a
            // PBMsgWorldLevelInfoResponse payload.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_WorldLevelUpdate_Notice, OnWorldLevelInfoResponse);
        }

        /// <summary>
        /// 世界等级信息获取返回
        /// </summary>
        /// <param name="msg"></param>
        public static void OnWorldLevelInfoResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgWorldLevelInfoResponse enData = msg.ReadPB<ZentaRix.PBMsgWorldLevelInfoResponse>();

            // A payload that fails to decode is dropped without touching the manager.
            if (enData == null)
            {
                return;
            }

            WorldLevelManager.GetInstance().GetWorldLevelInfoFromServer(enData);
        }

        /// <summary>
        /// 请求世界等级信息
        /// </summary>
        /// <param name="list"></param>
        public static void SendGetWorldLevelInfoRequest(List<int> list)
        {
            // An empty or null id list sends nothing.
            if (list == null || list.Count == 0)
            {
                return;
            }
            ZentaRix.PBMsgWorldLevelInfoRequest request = new ZentaRix.PBMsgWorldLevelInfoRequest();
            request.wl_ids = list;
            SendToServer(ZentaRix.EDalrotecMessageId.MSG_WorldLevelInfo_Request, request);
        }

    }
}
