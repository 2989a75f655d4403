using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// 宠物指令: sends the player's orders to the pet (summon, send back, follow). It handles no
    /// incoming message.
    /// </summary>
    public class MsgAnimals : MsgSuperFather
    {
        /// <summary>
        /// The pet orders. The order goes out as its int value.
        /// </summary>
        public enum BeastOrder
        {
            MOUNT,
            UNMOUNT,
            FOLLOW,
        }

        public override void RegisterMessageHandler()
        {
        }

        /// <summary>
        /// Sends the order with its argument. Goes out only when the message table knows the name.
        /// </summary>
        public static void SendBeastOrder(BeastOrder order, int param)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("ANIMALS:BEAST_ORDER", ref outStream))
            {
                int data = (int)order;
                outStream.Serial(ref data);
                outStream.Serial(ref param);
                PushToServer(outStream);
            }
        }
    }
}
