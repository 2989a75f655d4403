/*
 * Handles string and notice traffic from the server. Named messages route their content by kind:
 * strings by id go to StringManagerClient, plain text goes to the announcement queue, message keys
 * go to MessageCodeMgr, and a phrase id goes to chat as a special trumpet message. One id-based
 * notice passes a dynamic string to MessageCodeMgr. GetStringC2S is the outgoing side: it asks for
 * a string by id, and the reply returns through impulseStringResp.
 */
#region using

using ZentaRix;
using GalsaTix;
using System.Text;

#endregion

namespace LorvoNor
{
    public class MsgString : MsgSuperFather
    {
        private float mLastHudShowTime;
        private StringBuilderEx mNameSB = new StringBuilderEx();

        public override void RegisterMessageHandler()
        {
            // These names go into _HandlerList, while the id-based notice on the last line is
            // registered with DalrotecMessageManager.
            AddMessageHandler("STRING_MANAGER:STRING_RESP", impulseStringResp);
            AddMessageHandler("STRING_MANAGER:PHRASE_SEND", impulsePhraseSend);
            AddMessageHandler("STRING:DYN_STRING", ImpulseDynString);
            AddMessageHandler("STRING:UCSTRING", ImpulseRecvString);
            AddMessageHandler("STRING:MSG_KEY", ImpulseMsgKey);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DynamicNotice_Response, ImpluseDynamicNotice);
        }

        private void ImpluseDynamicNotice(ref ZenraLix.BitMemStream impulse)
        {
            PBDynStr pb = impulse.ReadPB<PBDynStr>();
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().OnReceiveDynStr(pb);
        }

        public void ImpulseRecvString(ref ZenraLix.BitMemStream impulse)
        {
            // The text must be read before the flag because that is their order in the stream.
            string message = string.Empty;
            impulse.Serial(ref message);
            bool r3 = false;
            impulse.Serial(ref r3);

            // When the flag is true, the text is consumed but never shown.
            if (r3)
            {
                return;
            }
            T3GameClient.Singleton<AnnounceNoticeManagerEx>.GetInstance().PushNotice(message);
        }

        public void ImpulseMsgKey(ref ZenraLix.BitMemStream impulse)
        {
            string keyMessage = string.Empty;
            impulse.Serial(ref keyMessage);
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(keyMessage);
        }

        public void impulseStringResp(ref ZenraLix.BitMemStream impulse)
        {
            // The id is read before the string, so the two values must arrive in that order.
            uint stringID = 0;
            string str = string.Empty;

            impulse.Serial(ref stringID);
            impulse.Serial(ref str);

            StringManagerClient.instance().receiveString(stringID, str);
        }

        public void impulsePhraseSend(ref ZenraLix.BitMemStream impulse)
        {
            // StringManagerClient receives the whole stream and parses the phrase itself.
            StringManagerClient.instance().receiveDynString(impulse);
        }

        public void impulseLoadCache(ref ZenraLix.BitMemStream impulse)
        {
        }

        private void ImpulseDynString(ref ZenraLix.BitMemStream impulse)
        {
            uint phraseID = 0;
            impulse.Serial(ref phraseID);

            // The phrase id reaches chat as a special trumpet entry, with the chat type narrowed
            // to a byte.
            T3GameClient.Singleton<T3GameClient.ChatManager>.GetInstance().ReceivedChat((byte)T3GameClient.ChatManager.ChatType.CT_Trumpet_Special, phraseID);
        }

        public static void GetStringC2S(uint stringID)
        {
            MsgClient.mOutMsg.Reset();
            var mOutMsg = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("STRING_MANAGER:STRING_RQ", ref mOutMsg))
            {
                mOutMsg.Serial(ref stringID);
                PushToServer(mOutMsg);
            }
            else
            {
                // When the name is unknown to the header manager, only a log line is written and
                // no request is sent.
                Common.DebugLog.Log("<CStringManagerClient::getString> unknown message name 'STRING_MANAGER:STRING_RQ'");
            }
        }
    }
}
