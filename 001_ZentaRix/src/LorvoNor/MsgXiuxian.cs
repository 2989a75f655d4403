/*
 * Sends cultivation requests for info, cooldown reset, acupoint upgrade and tribulation, and
 * applies the matching replies. Static senders build each protobuf request and pass it to the
 * inherited SendToServer. RegisterMessageHandler pairs the four reply ids with instance handlers
 * on this object. The handlers read the reply, stop on null, show any non-success ret_code through
 * MessageCodeMgr and stop, and otherwise forward the data to the XiuxianManager singleton.
 */
using Common;
using ZentaRix;
using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// 修仙消息处理
    /// </summary>
    class MsgXiuxian : MsgSuperFather
    {
        public MsgXiuxian()
        { }

        public override void RegisterMessageHandler()
        {
            // Each handler here is an instance method, so it is bound to the specific MsgXiuxian
            // object that registered it.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_XiuXianInfo_Response, XiuxianInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_XiuXianResetCD_Response, XiuxianResetCDResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_XueWeiUp_Response, XiuxianXueweiUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_DuJie_Response, XiuxianDujieResponse);
        }

        // 修仙信息请求
        static public void SendXiuxianInfoRequest()
        {
            PBMsgXiuXianInfoRequest tRequest = new PBMsgXiuXianInfoRequest();
            MsgSuperFather.SendToServer(EDalrotecMessageId.MSG_XiuXianInfo_Request, tRequest);
        }
        // 修仙信息应答
        public void XiuxianInfoResponse(ref BitMemStream impulse)
        {
            PBMsgXiuXianInfoResponse tResponse = impulse.ReadPB<PBMsgXiuXianInfoResponse>();
            if (tResponse == null)
                return;
            // Only the info field is forwarded, and no ret_code check is made, unlike the other
            // three replies.
            Singleton<XiuxianManager>.GetInstance().XiuxianInfoRes(tResponse.info);

        }
        // 修仙重置cd请求
        static public void SendXiuxianResetCDRequest()
        {
            PBMsgXiuXianResetCDRequest tRequest = new PBMsgXiuXianResetCDRequest();
            MsgSuperFather.SendToServer(EDalrotecMessageId.MSG_XiuXianResetCD_Request, tRequest);
        }
        //修仙重置cd应答
        public void XiuxianResetCDResponse(ref BitMemStream impulse)
        {
            PBMsgXiuXianResetCDResponse tResponse = impulse.ReadPB<PBMsgXiuXianResetCDResponse>();
            if (tResponse == null)
                return;
            // On any non-success code the message is shown and the method returns, so the manager
            // never sees a failed reset.
            if (tResponse.ret_code != (int)ReturnCodeType.ERet_Success)
            {
                MessageCodeMgr.Instance.ShowMessage(tResponse.ret_code.ToString());
                return;
            }
            Singleton<XiuxianManager>.GetInstance().XiuxianResetCDResponse();
        }
        //修仙穴位升级请求
        static public void SendXueweiUpRequest(int channelSheetID)
        {
            PBMsgXueWeiUpRequest tRequest = new PBMsgXueWeiUpRequest();
            // The caller's id is copied unchanged into jing_mai_index, with no range check on the
            // client.
            tRequest.jing_mai_index = channelSheetID;
            MsgSuperFather.SendToServer(EDalrotecMessageId.MSG_XueWeiUp_Request, tRequest);
        }
        // 修仙穴位升级应答
        public void XiuxianXueweiUpResponse(ref BitMemStream impulse)
        {
            PBMsgXueWeiUpResponse tResponse = impulse.ReadPB<PBMsgXueWeiUpResponse>();
            if (tResponse == null)
                return;
            if (tResponse.ret_code != (int)ReturnCodeType.ERet_Success)
            {
                MessageCodeMgr.Instance.ShowMessage(tResponse.ret_code.ToString());
                return;
            }
            // A successful upgrade passes both the new cd_time and the updated jing_mai data in
            // one call, so the manager updates the cooldown and the channel state together.
            Singleton<XiuxianManager>.GetInstance().XiuxianPointLevelUpResponse(tResponse.cd_time, tResponse.jing_mai);
        }
        // 修仙渡劫请求
        static public void SendXiuDujieRequest()
        {
            PBMsgDuJieReqeust tRequest = new PBMsgDuJieReqeust();
            MsgSuperFather.SendToServer(EDalrotecMessageId.MSG_DuJie_Request, tRequest);
        }
        //修仙渡劫应答
        public void XiuxianDujieResponse(ref BitMemStream impulse)
        {
            PBMsgDuJieResponse tResponse = impulse.ReadPB<PBMsgDuJieResponse>();
            if (tResponse == null)
                return;
            if (tResponse.ret_code != (int)ReturnCodeType.ERet_Success)
            {
                MessageCodeMgr.Instance.ShowMessage(tResponse.ret_code.ToString());
                return;
            }
            // Only the info field of a successful tribulation reply is passed on.
            Singleton<XiuxianManager>.GetInstance().XiuxianDujieResponse(tResponse.info);
        }
    }
}
