/*
 * Handles the TITLE:ACTIVE server message by passing it to the title manager. It also builds the
 * outgoing TITLE:USE request on the shared client stream, as a sheet id followed by a constant
 * zero byte.
 */
namespace LorvoNor
{
    using T3GameClient;
    using ZenraLix;

    public class MsgTitle : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            base.AddMessageHandler("TITLE:ACTIVE", new MsgHeaderDelegate(this.ImpulseActive));
        }

        public static void SendUseOrUnuseTitle(uint sheetId)
        {
            byte v = 0;
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            // If the header name can't be written, nothing is sent.
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("TITLE:USE", ref mOutMsg))
            {
                mOutMsg.Serial(ref sheetId);
                mOutMsg.Serial(ref v);
                PushToServer(mOutMsg, false);
            }
        }

        public void ImpulseActive(ref BitMemStream impulse)
        {
            Singleton<TitleManager>.GetInstance().ChangeTitleStateInfo(ref impulse);
        }
    }
}
