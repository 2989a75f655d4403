/*
 * Sends red-packet requests and applies their replies. Each static Send method builds a request
 * with no fields set and sends it with SendToServer. RegisterMessageHandler binds the four reply
 * ids to instance handlers. Every handler drops a null decode, shows a non-1 ret_code through
 * MessageCodeMgr and returns, and otherwise passes the data to the RedPackManager singleton.
 */
using UnityEngine;
using Common;
using T3GameClient;
using ZenraLix;
using ZentaRix;

/// <summary>
/// The class sits outside the LorvoNor namespace, so its base class is written with the namespace
/// prefix.
/// </summary>
internal class MsgRedPack : LorvoNor.MsgSuperFather
{
    public MsgRedPack()
    {
    }

    public override void RegisterMessageHandler()
    {
        AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RedPacketShake_Response, OnRedPacketShakeResponse);
        AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RedPacketInfo_Response, OnRedPacketInfoResponse);
        AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RedPacketWeixinExchange_Response, OnRedPacketWeixinResponse);
        AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RedPacketExchangeInfo_Response, OnRedPacketExchangeInfoResponse);
    }
    
    
    public static void SendPacketShakeRequst()
    {
        PBMsgRedpacketShakeRequest msg = new PBMsgRedpacketShakeRequest();

        SendToServer(EDalrotecMessageId.MSG_RedPacketShake_Request, msg);

    }

    void OnRedPacketShakeResponse(ref BitMemStream msg)
    {
        PBMsgRedpacketShakeResponse reply = msg.ReadPB<PBMsgRedpacketShakeResponse>();
        if (reply == null) return;

        // A failure code becomes a message key; ret_code 3, for example, shows the entry keyed
        // "3".
        if (reply.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(reply.ret_code.ToString());
            return;
        }

        // On success the whole reply goes to RedPackManager.RedPacketShakeResponse.
        Singleton<RedPackManager>.GetInstance().RedPacketShakeResponse(reply);
       
    }

    public static void SendPacketInfoRequest()
    {
        PBMsgRedpacketInfoRequest msg = new PBMsgRedpacketInfoRequest();

        SendToServer(EDalrotecMessageId.MSG_RedPacketInfo_Request, msg);
    }

    void OnRedPacketInfoResponse(ref BitMemStream msg)
    {
        PBMsgRedpacketInfoResponse reply = msg.ReadPB<PBMsgRedpacketInfoResponse>();
        if (reply == null) return;

        if (reply.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(reply.ret_code.ToString());
            return;
        }

        Singleton<RedPackManager>.GetInstance().RedPacketInfoResponse(reply);
    }

    public static void SendRedPacketWeixinRequest()
    {
        PBMsgRedpacketWeixinExchangeRequest msg = new PBMsgRedpacketWeixinExchangeRequest();

        SendToServer(EDalrotecMessageId.MSG_RedPacketWeixinExchange_Request, msg);
    }

    void OnRedPacketWeixinResponse(ref BitMemStream msg)
    {
        PBMsgRedpacketWeixinExchangeResponse reply = msg.ReadPB<PBMsgRedpacketWeixinExchangeResponse>();
        if (reply == null) return;
        if (reply.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(reply.ret_code.ToString());
            return;
        }

        // The manager fields are set before the event fires and the window opens, so both see the
        // new amount and code. m_TotalMoney is zeroed in the same step.
        Singleton<RedPackManager>.GetInstance().m_ExchangeGetMoneyNum = reply.jifen;
        Singleton<RedPackManager>.GetInstance().m_ExchangeCode = reply.weixin_token;
        Singleton<RedPackManager>.GetInstance().m_TotalMoney = 0;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GeShakeRedPackSuccess);
        // Opens redpack_affirm_panel with "exchange" as its argument.
        GameUIManager.instance.ShowWindow("redpack_affirm_panel", true, "exchange");
    }


    public static void SendRedPacketExchangeRecordRequest()
    {
        PBMsgRedpacketTokenRecordRequest msg = new PBMsgRedpacketTokenRecordRequest();

        SendToServer(EDalrotecMessageId.MSG_RedPacketExchangeInfo_Request, msg);
    }

    void OnRedPacketExchangeInfoResponse(ref BitMemStream msg)
    {
        PBMsgRedpacketTokenRecordResponse reply = msg.ReadPB<PBMsgRedpacketTokenRecordResponse>();
        if (reply == null) return;

        if (reply.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.Instance.ShowMessage(reply.ret_code.ToString());
            return;
        }

        // The token record reply is forwarded whole, and this handler keeps no state of its own.
        Singleton<RedPackManager>.GetInstance().RedpacketTokenRecordResponse(reply);
       
    }
}
