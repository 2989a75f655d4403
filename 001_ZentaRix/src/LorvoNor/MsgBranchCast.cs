using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// 分线消息 of the named-message protocol: asks for the number of lines and for a change of
    /// line, and passes the server's answers to ServerBranchManager. Each request goes out only
    /// when the message table knows its name.
    /// </summary>
    public class MsgBranchCast : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("BRANCH:LINE_NUM", new MsgHeaderDelegate(ImpulseLineNum));
            AddMessageHandler("BRANCH:NEW_LINE", new MsgHeaderDelegate(ImpulseNewLine));
        }

        public static void ImpulseLineNum(ref BitMemStream impulse)
        {
            ServerBranchManager.GetInstance().OnGetLineNum(ref impulse);
        }

        public static void ImpulseNewLine(ref BitMemStream impulse)
        {
            ServerBranchManager.GetInstance().OnNewLine(ref impulse);
        }

        public static void SendToGetLineNum()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BRANCH:GET_LINE_NUM", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }

        public static void RequireChangeLine(byte line)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BRANCH:CHANGE_LINE", ref mOutMsg))
            {
                mOutMsg.Serial(ref line);
                PushToServer(mOutMsg, false);
            }
        }
    }
}
