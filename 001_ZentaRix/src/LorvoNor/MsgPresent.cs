/*
 * Bridges present messages: the two incoming named lists go straight to PresentManager, which does
 * all parsing, and the two Send methods reset the shared MsgClient.mOutMsg stream before writing
 * into it. When GenericXmlMsgHeaderManager does not know a name, the problem is logged and nothing
 * is sent.
 */
using T3GameClient;
using ZenraLix;
using ZentaRix;
using Common;

namespace LorvoNor
{
    class MsgPresent : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("PRESENT:PUSH_PRESENT_LIST", ImpulsePresents);
            AddMessageHandler("PRESENT:PUSH_PRESENT_LISTEX", ImpulsePresentsEx);
        }

        public static void ImpulsePresentsEx(ref BitMemStream impulse)
        {
            PresentManager.GetInstance().ImpulsePersentListEx(ref impulse);
        }

        public static void ImpulsePresents(ref BitMemStream impulse)
        {
            PresentManager.GetInstance().ImpulsePersentList(ref impulse);
        }

        public static void SendGetPresent(uint activeId)
        {
            BitMemStream stream = MsgClient.mOutMsg;
            stream.Reset();

            string msgName = "PRESENT:GET_PRESENT";
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream(msgName, ref stream))
            {
                // A failed write of activeId is only logged; the message is still pushed
                // afterwards.
                if (!stream.Serial(ref activeId))
                {
                    DebugLog.LogError("Serializing send MSG_GET_PRESENT error!");
                }
                PushToServer(stream, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgName + " does not exist.");
            }

        }

        public static void SendGetPresentList()
        {
            BitMemStream stream = MsgClient.mOutMsg;
            stream.Reset();

            string msgName = "PRESENT:REQUIRE_PRESENT_LIST";
            // The list request is just the name, with no body.
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream(msgName, ref stream))
            {
                PushToServer(stream, false);
            }
            else
            {
                DebugLog.Log("Msg definition:" + msgName + " does not exist.");
            }

        }
    }
}
