/*
 * Sends welfare-related requests to the server and routes the server's replies into client
 * managers. Each static Send method builds a protobuf request, fills in an id where one is needed
 * and passes it to the inherited SendToServer. RegisterMessageHandler binds each reply or notice
 * id to a handler. Most handlers read the payload with ReadPB, stop on null, stop on any
 * non-success return code through ShowErrorMsgIfErrorCode, and then forward the payload to the
 * WelfareManager singleton. The quarter-card notice is the exception and goes to VipManager.
 */
using Common;
using ZentaRix;
using T3GameClient;
using ZenraLix;

namespace LorvoNor
{
    /// <summary>
    /// manage player's welfare related functions
    /// such as sign-in,sign-in-bigpack and other welfare items
    /// </summary>
    class MsgWelfare : MsgSuperFather
    {
        /// <summary>
        /// Binds every welfare reply and notice id to its handler. Two of the handlers,
        /// OnDataResolve and OnNotify, check no return code, and the quarter-card notice is routed
        /// outside WelfareManager.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // The sign configuration reply goes to OnDataResolve, which forwards it without any
            // null or return-code check.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_Config_Response, OnDataResolve);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_NewerReward_Response, OnEightDaysResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_LevelReward_Response, OnLevelUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_DailyReward_Response, OnDailySignResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_DailyRetroactive_Response, OnDailyResignResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_DailyVipReward_Response, OnDailySignRegetResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Sign_onlineReward_Response, OnOnlineAwardResponse);
            // This id is a notice rather than a response, and OnNotify applies it after only a
            // null check.
            AddDalrotecMessageHandler(EDalrotecMessageId.Msg_sign_PlayerInfo_Notice, OnNotify);
            // The kitchen info reply and the meal reply (next line) both end in
            // OnRefreshKitchenData, so kitchen state is refreshed the same way from either
            // message.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddEnergyInfo_Response, KitchenDataResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddEnergy_Response, OnMealResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_VIPAddEnergy_Response, OnEnergyBuyResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuarterCardGift_Response, OnQuarterCardGiftResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_QuarterCardInfo_Notice, ImpulseQuarterCardInfoNotice);
        }

        public static void SendGetEightDaysAward(int dayId)
        {
            PBMsgNewerSignRewardRequest req = new PBMsgNewerSignRewardRequest();
            // The int is cast to uint, so a negative dayId wraps; for example, -1 is sent as
            // 4294967295.
            req.id = (uint)dayId;
            SendToServer(EDalrotecMessageId.MSG_Sign_NewerReward_Request, req);
        }

        public static void SendGetLevelUpAward(int level)
        {
            PBMsgLevelRewardRequest req = new PBMsgLevelRewardRequest();
            req.id = (uint)level;
            SendToServer(EDalrotecMessageId.MSG_Sign_LevelReward_Request, req);
        }

        public static void SendDailySign(int day)
        {
            PBMsgDailySignRewardRequest req = new PBMsgDailySignRewardRequest();
            req.id = (uint)day;
            SendToServer(EDalrotecMessageId.MSG_Sign_DailyReward_Request, req);
        }

        public static void SendDailyResign(int day)
        {
            PBMsgDailyRetroactiveRequest req = new PBMsgDailyRetroactiveRequest();
            // The id is assigned directly, without the uint cast the other sign requests use.
            req.id = day;
            SendToServer(EDalrotecMessageId.Msg_Sign_DailyRetroactive_Requrst, req);
        }

        public static void SendDailySignReget(int day)
        {
            PBMsgDailySignVipRewardRequest req = new PBMsgDailySignVipRewardRequest();
            req.id = (uint)day;
            SendToServer(EDalrotecMessageId.MSG_Sign_DailyVipReward_Request, req);
        }

        public static void SendGetOnlineAward(int time)
        {
        }

        public static void SendRequestKitchen()
        {
            // The request carries no fields, and its answer arrives as MSG_AddEnergyInfo_Response,
            // which is handled by KitchenDataResponse.
            PBMsgAddEnergyInfoRequest request = new PBMsgAddEnergyInfoRequest();
            SendToServer(EDalrotecMessageId.MSG_AddEnergyInfo_Request, request);
        }
        /// <summary>
        /// 修真喂食
        /// </summary>
        public static void SendOnMealClick()
        {
            PBMsgAddEnergyRequest request = new PBMsgAddEnergyRequest();
            SendToServer(EDalrotecMessageId.MSG_AddEnergy_Request, request);
        }
        /// <summary>
        /// 维真购买
        /// </summary>
        public static void SendVipEnergyBuy()
        {
            PBMsgVIPAddEnergyRequest request = new PBMsgVIPAddEnergyRequest();
            SendToServer(EDalrotecMessageId.MSG_VIPAddEnergy_Request, request);
        }

        public static void OnDataResolve(ref BitMemStream msg)
        {
            // The configuration is handed to CfgDataResolve exactly as read, even if ReadPB
            // produced nothing.
            PBSignBaseConfig pb = msg.ReadPB<PBSignBaseConfig>();

            Singleton<WelfareManager>.GetInstance().CfgDataResolve(pb);
        }

        public static void OnEightDaysResponse(ref BitMemStream msg)
        {
            PBMsgNewerSignRewardResponse pb = msg.ReadPB<PBMsgNewerSignRewardResponse>();
            // A null payload is dropped silently, so the manager keeps its previous state.
            if (pb == null)
                return;
            // The helper returns true both for real errors and for the already-signed code, so in
            // either case the eight-day data is not refreshed.
            if (ShowErrorMsgIfErrorCode(pb.ret_code))
                return;

            Singleton<WelfareManager>.GetInstance().OnRefreshEightDays(pb);
        }

        public static void OnLevelUpResponse(ref BitMemStream msg)
        {
            PBMsgLevelRewardResponse pb = msg.ReadPB<PBMsgLevelRewardResponse>();
            if (pb == null)
                return;
            if (ShowErrorMsgIfErrorCode(pb.ret_code))
                return;

            Singleton<WelfareManager>.GetInstance().OnRefreshLevelUp(pb);
        }

        public static void OnDailySignResponse(ref BitMemStream msg)
        {
            PBMsgDailySignRewardResponse pb = msg.ReadPB<PBMsgDailySignRewardResponse>();
            if (pb == null)
                return;
            if (ShowErrorMsgIfErrorCode(pb.ret_code))
                return;

            // RefreshSignInData runs only after a successful ret_code.
            Singleton<WelfareManager>.GetInstance().RefreshSignInData(pb);
        }

        public static void OnDailyResignResponse(ref BitMemStream msg)
        {
            PBMsgDailyRetroactiveResponse pb = msg.ReadPB<PBMsgDailyRetroactiveResponse>();
            if (pb == null)
                return;
            if (ShowErrorMsgIfErrorCode(pb.ret_code))
                return;

            Singleton<WelfareManager>.GetInstance().RefreshReSignInData(pb);
        }

        public static void OnDailySignRegetResponse(ref BitMemStream msg)
        {
            PBMsgDailySignVipRewardResponse pb = msg.ReadPB<PBMsgDailySignVipRewardResponse>();
            if (pb == null)
                return;
            if (ShowErrorMsgIfErrorCode(pb.ret_code))
                return;
            // A successful re-get reply refreshes through RefreshReGetSignInData, which is
            // separate from the normal sign and retroactive refresh paths.
            Singleton<WelfareManager>.GetInstance().RefreshReGetSignInData(pb);
        }

        public static void OnOnlineAwardResponse(ref BitMemStream msg)
        {
        }

        public static void OnNotify(ref BitMemStream msg)
        {
            PBMsgSignInfo pb = msg.ReadPB<PBMsgSignInfo>();
            if (pb == null)
                return;

            Singleton<WelfareManager>.GetInstance().OnRefreshNotify(pb);
        }

        public static void KitchenDataResponse(ref BitMemStream msg)
        {
            PBMsgAddEnergyInfoResponse response = msg.ReadPB<PBMsgAddEnergyInfoResponse>();
            if (response == null)
                return;
            // The info reply has no return code, so its status is applied whenever the payload
            // parses.
            Singleton<WelfareManager>.GetInstance().OnRefreshKitchenData(response.status);
        }
        /// <summary>
        /// 修真喂食返回
        /// </summary>
        /// <param name="msg">Message.</param>
        public static void OnMealResponse(ref BitMemStream msg)
        {
            PBMsgAddEnergyResponse response = msg.ReadPB<PBMsgAddEnergyResponse>();
            if (response == null)
            {
                return;
            }
            // This reply names its code field retCode, not ret_code, but it goes through the same
            // helper.
            if (ShowErrorMsgIfErrorCode(response.retCode))
                return;
            Singleton<WelfareManager>.GetInstance().OnRefreshKitchenData(response.status);
        }
        /// <summary>
        /// 维真购买返回
        /// </summary>
        /// <param name="msg">Message.</param>
        public static void OnEnergyBuyResponse(ref BitMemStream msg)
        {
            var response = msg.ReadPB<PBMsgVIPAddEnergyResponse>();
            if (response == null)
                return;
            // A successful buy reply causes no further change in this handler.
            if (ShowErrorMsgIfErrorCode(response.retCode))
                return;

        }

        /// <summary>
        /// This handler is an instance method and checks the code inline, so it shows a message for
        /// every non-success code, including the already-signed code that the helper would
        /// suppress.
        /// </summary>
        void OnQuarterCardGiftResponse(ref BitMemStream msg)
        {
            var response = msg.ReadPB<PBMsgQuarterGiftResponse>();
            if (response == null)
                return;
            if (response.ret_code != (int)ReturnCodeType.ERet_Success)
            {
                MessageCodeMgr.GetInstance().ShowMessage(response.ret_code.ToString());
            }
        }

        public static void ImpulseQuarterCardInfoNotice(ref BitMemStream bms)
        {
            PBMsgQuarterCardNotice notice = bms.ReadPB<PBMsgQuarterCardNotice>();
            // The quarter-card notice updates VipManager through OnSeasonCardChanged instead of
            // WelfareManager.
            VipManager.GetInstance().OnSeasonCardChanged(notice);
        }

        public static void OnQuarterCardGiftRequest()
        {
            // The gift request carries no fields, and its reply is handled by
            // OnQuarterCardGiftResponse.
            PBMsgQuarterGiftRequest quarterCardGiftReq = new PBMsgQuarterGiftRequest();
            MsgSuperFather.SendToServer(EDalrotecMessageId.MSG_QuarterCardGift_Request, quarterCardGiftReq);
        }

        /// <summary>
        /// Returns false only for ERet_Success, which lets the caller continue, and returns true
        /// for any other code so the caller stops. For example, a reply carrying
        /// ERet_SignAlreadyExist returns true and shows nothing.
        /// </summary>
        static bool ShowErrorMsgIfErrorCode(int code)
        {
            if (code == (int)ReturnCodeType.ERet_Success) return false;

            if (code != (int)ReturnCodeType.ERet_SignAlreadyExist)
                MessageCodeMgr.GetInstance().ShowMessage(code.ToString());
            return true;
        }


    }
}
