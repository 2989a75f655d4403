/*
 * Runs the panel for a shake-for-red-packet activity. Awake binds labels, buttons and item slots
 * found under fixed child paths. OnShow registers event handlers, asks the server for activity
 * info and arms shake detection, and OnClose unregisters the handlers. While
 * RedPackManager.m_BeginShake is true, Update reads the device's vertical acceleration each frame
 * and, on a sharp rise, sends the same request the shake button does. Server replies arrive as
 * client events: both the info-ready and shake-success handlers redraw the panel from
 * RedPackManager's fields, and a successful shake also disarms detection until the panel is shown
 * again.
 */
using Common;
using T3GameClient;
using UnityEngine;

public class CShakeRedPackPanel : GameUIPanelBase
{
	/// <summary>
	/// Number of award preview slots: Awake binds children it0 to it4 under the left node, and
	/// FlushUI fills at most this many.
	/// </summary>
	private const int m_AwardNum = 5;

	private UIGameItemEx2[] m_AwardItems = new UIGameItemEx2[m_AwardNum];

	private UILabel m_TotalCashLabel;
	private UILabel m_FinishTimeLabel;

	private UILabel m_TimeLabel;

	private UIGameItemEx2 m_TicketItem = new UIGameItemEx2();
	private UILabel m_LeftTicketLabel;
	private UILabel m_LeftTimeLabel;

	/// <summary>
	/// Records whether the handlers are registered, so SetListener never adds or removes them
	/// twice.
	/// </summary>
	private bool m_IsListener = false;

	private int m_LeftFinishTime;
	private float m_CurTime;
	private int m_LeftCDTime;

	/// <summary>
	/// Consecutive vertical acceleration readings; Update keeps the previous frame's value to
	/// measure the change.
	/// </summary>
	private float m_NewAcceleY;
	private float m_OldAcceleY;
	private float m_DifAcceleY;
    /// <summary>
    /// Shake threshold; OnShow replaces this default with a client setting, and Update compares
    /// against its absolute value.
    /// </summary>
    private float mAcceleration = 0.1f;
	//个人财富信息
	private CUserBalancePanel m_UserBalancePanel;

	private void Awake()
	{
		// Without the record node nothing is bound, so the null checks in the flush methods skip
		// every label update.
		var reward = ObjectCommon.GetChild(gameObject, "Anchor/Window/jilu");

		if (reward == null)
		{
			return;
		}

		var left = ObjectCommon.GetChild(reward, "l");

		if (left != null)
		{
			for (var i = 0; i < m_AwardNum; i++)
			{
				m_AwardItems[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(left, "it" + i);
			}
		}

		var right = ObjectCommon.GetChild(reward, "r");

		if (right != null)
		{
			m_TotalCashLabel = ObjectCommon.GetChildUILabel(right, "l_get_value");
			m_FinishTimeLabel = ObjectCommon.GetChildUILabel(right, "l_finish_time");
			m_TimeLabel = ObjectCommon.GetChildUILabel(right, "time");

			var shakeBtn = ObjectCommon.GetChildUIButton(right, "shake");

			if (shakeBtn != null)
			{
				EventDelegate.Set(shakeBtn.onClick, OnClickShakeBtn);
			}

			var exchangeBtn = ObjectCommon.GetChildUIButton(right, "btn1");

			if (exchangeBtn != null)
			{
				EventDelegate.Set(exchangeBtn.onClick, OnClickExchangListBtn);
			}

			var withdrawBtn = ObjectCommon.GetChildUIButton(right, "btn");

			if (withdrawBtn != null)
			{
				EventDelegate.Set(withdrawBtn.onClick, OnClickWithDrawalBtn);
			}

			m_TicketItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(right, "it0");
			m_LeftTicketLabel = ObjectCommon.GetChildUILabel(right, "item/l2");
			m_LeftTimeLabel = ObjectCommon.GetChildUILabel(right, "item/left_time");
		}

		var closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");

		if (closeBtn != null)
		{
			EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
		}

		var infoAnchor = ObjectCommon.GetChild(gameObject, "trAnchor");

		// Reuses a balance component already on the anchor and adds one only if none exists, so
		// the anchor holds a single instance.
		if (infoAnchor != null)
		{
			m_UserBalancePanel = infoAnchor.GetComponent<CUserBalancePanel>();

			if (m_UserBalancePanel == null)
			{
				m_UserBalancePanel = infoAnchor.AddComponent<CUserBalancePanel>();
			}
		}
	}

    public override void OnShow(object showParam = null)
	{
		// Handlers are registered before the info request goes out, so they are in place when the
		// reply raises GERedPackInfoReady.
		SetListener(true);
			MsgRedPack.SendPacketInfoRequest();
		Singleton<RedPackManager>.Instance.m_BeginShake = true;

		PlushMoney();

		if (m_TimeLabel != null)
		{
			m_TimeLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_finish_time_des");
		}
        // The threshold is re-read from settings every time the panel is shown.
        mAcceleration = xyjClient.Setting.ShakeRedPointAndroid;
	}

	public override void OnRemove()
	{
	}

	public override void OnClose()
	{
		SetListener(false);
	}

	private void Update()
	{
		if (!Singleton<RedPackManager>.GetInstance().m_BeginShake)
		{
			return;
		}

		// Only a rise between frames counts: with a 0.1 threshold, readings 0.2 then 0.5 give 0.3
		// and send a request, while 0.5 then 0.2 give -0.3 and do not. Detection continues frame
		// by frame until a success reply clears m_BeginShake.
		m_NewAcceleY = Input.acceleration.y;
		m_DifAcceleY = m_NewAcceleY - m_OldAcceleY;
		m_OldAcceleY = m_NewAcceleY;

		if (m_DifAcceleY > Mathf.Abs(mAcceleration))//设置灵敏度参数来限制摇动幅度
		{
			OnClickShakeBtn();
		}
	}

	private void SetListener(bool mlistener)
	{
		// The platform flag follows every call, even when registration is already in the requested
		// state and the method returns early.
		PlatformManger.instance.CanRedPack = mlistener;

        if (m_IsListener == mlistener)
		{
			return;
		}

		if (mlistener)
		{
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERedPackInfoReady, RedPackInfoReady);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GeShakeRedPackSuccess, ShakeRedPackSuccess);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
		}
		else
		{
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERedPackInfoReady, RedPackInfoReady);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GeShakeRedPackSuccess, ShakeRedPackSuccess);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserCreated, RefreshMoneyInfo);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
		}

		m_IsListener = mlistener;
	}

	private void RefreshMoneyInfo(ClientEvent eve)
	{
		PlushMoney();
	}

	private void PlushMoney()
	{
		if (m_UserBalancePanel != null)
		{
			m_UserBalancePanel.RefreshBalanceInfo();
		}
	}

	/// <summary>
	/// Redraws everything from RedPackManager: award previews, total, open time, remaining count
	/// and the ticket item with its bag count.
	/// </summary>
	private void FlushUI()
	{
		if (m_AwardItems != null)
		{
			var list = Singleton<RedPackManager>.GetInstance().m_AwardPreList;

			var i = 0;

			for (; i < list.Count; i++)
			{
				if (list[i] == null || i >= m_AwardItems.Length || m_AwardItems[i] == null)
				{
					continue;
				}

				var sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(list[i]);

				m_AwardItems[i].SetSheet(sheet, false);
			}

			// i continues from list.Count, so the unused slots are hidden: with 3 entries, slots 3
			// and 4 are hidden, and with 5 or more, none are.
			for (; i < m_AwardItems.Length; i++)
			{
				if (m_AwardItems[i] == null)
				{
					continue;
				}

				m_AwardItems[i].gameObject.SetActive(false);
			}
		}

		FlushTotalMoney();
		FlushFinishTime();
		FlushLeftTime();

		var sheetItem = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<RedPackManager>.GetInstance().m_TicketSheetName);

		if (m_LeftTicketLabel != null)
		{
			var ticketCount = Singleton<PlayerInvManager>.Instance.GetItemCount(sheetItem, TItemAssemble.enBag);

			// The flag is written only here, and only when the ticket label exists;
			// PacketShakeRequst reads it to refuse a shake without a ticket.
			Singleton<RedPackManager>.GetInstance().m_TicketEnough = ticketCount > 0 ? true : false;

			m_LeftTicketLabel.text = ticketCount.ToString();
		}

		if (m_TicketItem != null)
		{
			m_TicketItem.SetSheet(sheetItem, false);
		}
	}

	private void FlushFinishTime()
	{
		if (m_FinishTimeLabel == null)
		{
			return;
		}

		m_FinishTimeLabel.text = Singleton<RedPackManager>.GetInstance().GetRedPackOpenTime();
	}

	private void FlushTotalMoney()
	{
		if (m_TotalCashLabel != null)
		{
			// m_TotalMoney is held in hundredths, so 1234 displays as ￥12.34.
			var money = Singleton<RedPackManager>.GetInstance().m_TotalMoney * 0.01f;
			m_TotalCashLabel.text = string.Format("￥{0}", money.ToString("0.00"));
		}
	}

	private void FlushLeftTime()
	{
		if (m_LeftTimeLabel != null)
		{
			// The localized template is filled with the remaining and total counts that
			// TimeManager reports.
			m_LeftTimeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RedPackLeftTime"), Singleton<TimeManager>.GetInstance().GetLeftNum((uint)0, 32), Singleton<TimeManager>.GetInstance().GetTotalTime((uint)0, 32));
		}
	}

	private void OnClickShakeBtn()
	{
		Singleton<RedPackManager>.GetInstance().PacketShakeRequst();
	}

	private void OnClickCloseBtn()
	{
        GameUIManager.instance.CloseWindowToRollback("shake_red_pack_panel");
	}

	private void OnClickExchangListBtn()
	{
		MsgRedPack.SendRedPacketExchangeRecordRequest();
	}

	private void OnClickWithDrawalBtn()
	{
		// A zero or negative total shows a message instead of sending the withdrawal request.
		if (Singleton<RedPackManager>.GetInstance().m_TotalMoney <= 0)
		{
			Singleton<MessageCodeMgr>.Instance.ShowMessage("_REDPACK_MONEY_NOT_ENOUTH");
			return;
		}

		MsgRedPack.SendRedPacketWeixinRequest();
	}

	private void RedPackInfoReady(ClientEvent eve)
	{
		FlushUI();
	}

	/// <summary>
	/// Clearing m_BeginShake stops Update from detecting shakes until OnShow sets the flag again.
	/// </summary>
	private void ShakeRedPackSuccess(ClientEvent eve)
	{
		Singleton<RedPackManager>.GetInstance().m_BeginShake = false;
		FlushUI();
	}
}
