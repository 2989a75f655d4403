using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 聊天消息: channel and private chat going out, and the chat lines the server passes on to
    /// ChatManager.
    /// </summary>
    public class MsgChat : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Chat_Response, OnChatResponse);
        }

        public static void OnChatResponse(ref BitMemStream msg)
        {
            PBChatContent pb = msg.ReadPB<PBChatContent>();
            ChatManager.GetInstance().ReceivedChat(pb);
        }

        /// <summary>
        /// 频道聊天
        /// </summary>
        public static void SendChannelChat(byte channel, ref string content)
        {
            PBChatRequire pb = new PBChatRequire();
            pb.chat_channel = channel;
            pb.chat_content = content;
            SendToServer(EDalrotecMessageId.MSG_Chat_Require, pb);
        }

        /// <summary>
        /// 私聊
        /// </summary>
        public static void SendPrivateChat(ulong roleId, ref string content)
        {
            PBPrivateChat pb = new PBPrivateChat();
            pb.role_id = roleId;
            pb.chat_content = content;
            SendToServer(EDalrotecMessageId.MSG_Chat_Private_Require, pb);
        }
    }
}
