/*
 * Handles the login-gift exchange. Two static senders post empty PBCommonNoParam requests under
 * different message IDs. The registered response handler decodes PBLoginGiftResponse and passes
 * its ok flag to the VipManager singleton.
 */
using T3GameClient;
using ZentaRix;

namespace LorvoNor
{
    class MsgVip : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_LoginGift_Response, OnLoginGiftResponse);
        }

        public static void OnLoginGiftResponse(ref ZenraLix.BitMemStream msg)
        {
            PBLoginGiftResponse brodcast = msg.ReadPB<PBLoginGiftResponse>();
            // A null decode result is dropped silently, so VipManager gets no state event for that
            // message.
            if (null != brodcast)
            {
                Singleton<VipManager>.GetInstance().SendStateEvent(brodcast.ok);
            }
        }

        public static void GainVipLoginGift()
        {
            PBCommonNoParam spaceReq = new PBCommonNoParam();
            SendToServer(EDalrotecMessageId.MSG_GetLoginGift_Request, spaceReq);
        }

        public static void VipLoginGiftStateRequest()
        {
            PBCommonNoParam spaceReq = new PBCommonNoParam();
            SendToServer(EDalrotecMessageId.MSG_LoginGift_Request, spaceReq);
        }

    }
}
