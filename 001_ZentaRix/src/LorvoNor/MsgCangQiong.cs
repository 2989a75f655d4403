/*
 * Binds the three battle replies to their handlers and sends the join request. The join request is
 * sent with no body. Each handler decodes its message and hands it straight to CangQiongPKManager.
 * The rank and reward notices share the PBMsgRankList shape and differ only in the manager method
 * they call.
 */
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 苍穹战场消息: the join request, and the state, kill ranking and end-of-battle ranking the
    /// server sends back, handed to CangQiongPKManager.
    /// </summary>
    public class MsgCangQiong : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CangqiongPK_Response, OnCangQiongPKResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CangqiongRank_Notice, OnCangQiongRankNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CangqiongReward_Notice, OnCangQiongRewardNotice);
        }

        /// <summary>
        /// 请求进入苍穹PK
        /// </summary>
        public static void SendCangQiongPKRequest()
        {
            SendToServer(EDalrotecMessageId.MSG_CangqiongPK_Request);
        }

        public static void OnCangQiongPKResponse(ref BitMemStream msg)
        {
            PBMsgCangQiongPKResponse pb = msg.ReadPB<PBMsgCangQiongPKResponse>();
            CangQiongPKManager.GetInstance().OnPKSetState(pb);
        }

        public static void OnCangQiongRankNotice(ref BitMemStream msg)
        {
            PBMsgRankList pb = msg.ReadPB<PBMsgRankList>();
            CangQiongPKManager.GetInstance().OnPKRecvKill(pb);
        }

        public static void OnCangQiongRewardNotice(ref BitMemStream msg)
        {
            PBMsgRankList pb = msg.ReadPB<PBMsgRankList>();
            CangQiongPKManager.GetInstance().OnPKRecvReward(pb);
        }
    }
}
