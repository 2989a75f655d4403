using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 邮件消息: read, delete and take-attachment requests, and the mail box the server sends back
    /// to MailManager.
    /// </summary>
    public class MsgMail : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MailBox_Response, OnMailBoxResponse);
        }

        public static void OnMailBoxResponse(ref BitMemStream msg)
        {
            PBMailResponse pb = msg.ReadPB<PBMailResponse>();
            T3GameClient.Singleton<MailManager>.GetInstance().OnMailResponse(pb);
        }

        public static void SendRequire(PBMailRequire pb)
        {
            SendToServer(EDalrotecMessageId.MSG_MailBox_Require, pb);
        }
    }
}
