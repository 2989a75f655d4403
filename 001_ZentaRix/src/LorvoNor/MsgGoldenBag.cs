/*
 * Client messaging for the golden bag. A times request asks the server for the bag's use count.
 * The reply is stored in GoldenBagManager and GEFlushGoldenBag is raised. Use results go to
 * GoldenBagManager.OnMsgItemInfo. Opening a bag is sent as a generic special item-use request.
 */
using T3GameClient;
using ZenraLix;
using Common;

namespace LorvoNor
{
    class MsgGoldenBag : MsgSuperFather
    {
        public MsgGoldenBag()
        {
        }

        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GoldenBagTimes_Response, OnGoldenBagTimesResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GoldenBagUse_Response, OnGoldenBagUseResponse);
        }

        //请求开启黄金宝箱次数
        public static void AskOpenGoldenBagTimes()
        {
            // The times request has no fields; the message id alone identifies the query.
            ZentaRix.PBMsgGoldenBagTimesRequest req = new ZentaRix.PBMsgGoldenBagTimesRequest();
            SendToServer<ZentaRix.PBMsgGoldenBagTimesRequest>(ZentaRix.EDalrotecMessageId.MSG_GoldenBagTimes_Request, req);
        }
        //黄金宝箱次数返回
        public static void OnGoldenBagTimesResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgGoldenBagTimesResponse rsp = msg.ReadPB<ZentaRix.PBMsgGoldenBagTimesResponse>();
            if (rsp != null)
            {
                uint uUseTimesNum = rsp.times;
                // The count is stored before the event is raised, so listeners of GEFlushGoldenBag
                // read the new value; if decoding gives null, neither step runs.
                GoldenBagManager.GetInstance().SetGoldenBagUseTimes(uUseTimesNum);

                ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushGoldenBag);

            }
        }

        //黄金宝箱使用返回
        public static void OnGoldenBagUseResponse(ref BitMemStream msg)
        {
            ZentaRix.PBMsgGoldenBagUseResponse rsp = msg.ReadPB<ZentaRix.PBMsgGoldenBagUseResponse>();
            GoldenBagManager.GetInstance().OnMsgItemInfo(rsp);
        }

        //黄金宝箱使用请求
        public static void GoldenBagUseRequest(int nSlot)
        {
            ZentaRix.PBMsgItemUseSpecialRequest cPBtemUseSpecialRequest = new ZentaRix.PBMsgItemUseSpecialRequest();
            cPBtemUseSpecialRequest.slot = nSlot;
            // Count and logic_code are both fixed at 1, so each call asks to use one bag from the
            // given slot.
            cPBtemUseSpecialRequest.count = 1;

            cPBtemUseSpecialRequest.logic_code = 1;

            SendToServer<ZentaRix.PBMsgItemUseSpecialRequest>(ZentaRix.EDalrotecMessageId.MSG_ItemUse_Special_Request, cPBtemUseSpecialRequest);
        }

    }
}
