/*
 * Holds shared client state for the red-packet activity, filled from server replies. Each response
 * handler ignores a null message, copies fields from it, and then either raises a client event the
 * panel listens for or opens a window. PacketShakeRequst gates the shake request on the server
 * clock and on the ticket flag that the panel computes.
 */
using System.Collections.Generic;
using ZentaRix;
using Common;
using T3GameClient;

class RedPackManager : Singleton<RedPackManager>
{
	public int															m_TotalMoney;

	public int															m_GetMoney;
	public List<PBMsgReward>											m_ShakeResultItemList = new List<PBMsgReward>();
	public PBShakeResultType											m_ShakeResultType;

	public bool															m_ActiveIsOpen;
	public uint															m_StartTime;
	public uint															m_EndTime;
	public List<string>													m_AwardPreList = new List<string>();
	public string														m_TicketSheetName;

	public List<PBWeixinExchangeInfo>									m_ExchangeRecordList = new List<PBWeixinExchangeInfo>();
	public string														m_ExchangeCode;
	public int															m_ExchangeGetMoneyNum;

	public bool															m_BeginShake;

	public bool															m_TicketEnough;

	public void RedPacketShakeResponse(PBMsgRedpacketShakeResponse shakeRes)
	{
		if (shakeRes == null)
		{
			return;
		}

		// After a shake, the total is overwritten with the reply's jifen value rather than added
		// to it.
		m_GetMoney		= shakeRes.jifen;
		m_ShakeResultType = shakeRes.result_type;
		 m_ShakeResultItemList = shakeRes.reward_item;
		m_TotalMoney = m_GetMoney;

		// The event lets the open panel refresh before the confirmation window is shown.
		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GeShakeRedPackSuccess);
		GameUIManager.instance.ShowWindow("redpack_affirm_panel", true);
	}

	public void RedPacketInfoResponse(PBMsgRedpacketInfoResponse infoRes)
	{
		if (infoRes == null)
		{
			return;
		}

		m_ActiveIsOpen		= infoRes.is_opened;
		m_TotalMoney		= infoRes.jifen;
		m_StartTime			= infoRes.start_time;
		m_EndTime			= infoRes.end_time;
		m_TicketSheetName	= infoRes.menpiao_sheet;
		// The preview list is taken by reference from the message, replacing the previous list.
		m_AwardPreList		= infoRes.show_reward_sheet;

		Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERedPackInfoReady);
	}

	public void RedpacketTokenRecordResponse(PBMsgRedpacketTokenRecordResponse recordRes)
	{
		if (recordRes == null)
		{
			return;
		}

		m_ExchangeRecordList = recordRes.weixin_exchange_info;
		GameUIManager.instance.ShowWindow("redpack_record_panel", true);
	}

	/// <summary>
	/// Formats start and end as local times with the HHmm date-time type, joined by a dash.
	/// </summary>
	public string GetRedPackOpenTime()
	{
		var startTime = string.Empty;
		ClientRTextSupport.GetLocalTimeRTextEx(m_StartTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmm, ref startTime);
		var endTime = string.Empty;
		ClientRTextSupport.GetLocalTimeRTextEx(m_EndTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmm, ref endTime);
		return string.Format("{0} - {1}", startTime, endTime);
	}

	public void PacketShakeRequst()
	{
		// The window is half-open: with start 100 and end 200, times 100 to 199 may shake, 200 or
		// later reports the end has passed, and anything below 100 reports the activity has not
		// started.
		if (ClientCommon.GetServerCurTime() >= m_StartTime && ClientCommon.GetServerCurTime() < m_EndTime)
		{
			if (!m_TicketEnough)
			{
				Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NOT_ENOUGH_TICKET");
				return;
			}

			MsgRedPack.SendPacketShakeRequst();
		}
		else if (ClientCommon.GetServerCurTime() >= Singleton<RedPackManager>.GetInstance().m_EndTime)
		{
			Singleton<MessageCodeMgr>.Instance.ShowMessage("PASS_END_TIME");
		}
		else if (ClientCommon.GetServerCurTime() < Singleton<RedPackManager>.GetInstance().m_StartTime)
		{
			Singleton<MessageCodeMgr>.Instance.ShowMessage("NOT_ARRIVE_START_TIME");
		}
	}
}
