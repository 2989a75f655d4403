/*
 * Registers a handler for the "HIDEORSHOW:SERVER_RECEIEVE_FLAG" message that passes each message's
 * bit stream by reference to the ShowSthManager singleton's ReceieveFlag.
 */
using T3GameClient;

namespace LorvoNor
{
    public class MsgShowSth : MsgSuperFather
    {
        public MsgShowSth()
            : base()
        { }
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("HIDEORSHOW:SERVER_RECEIEVE_FLAG", ImpulseReceieveFlag);
        }
        
        public static void ImpulseReceieveFlag(ref ZenraLix.BitMemStream bms)
        {
            Singleton<ShowSthManager>.GetInstance().ReceieveFlag(ref bms);
        }
    }
}
