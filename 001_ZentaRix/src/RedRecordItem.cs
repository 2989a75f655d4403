/*
 * Renders one row of the exchange record list. OnInitItem takes the record at this row's mIndex
 * from RedPackManager.m_ExchangeRecordList and fills the date, token and amount labels. If the
 * index is out of range or the entry is null, the row is left untouched.
 */
using Common;
using T3GameClient;
using UnityEngine;

public class RedRecordItem : UIListItem
{
	private UILabel m_TimeLabel;
	private UILabel m_ExchangCodeLabel;
	private UILabel m_ExchangeLabel;
	private UILabel m_MoneyLabel;

	private void Awake()
	{
		m_TimeLabel = ObjectCommon.GetChildUILabel(base.gameObject, "time");
		m_ExchangCodeLabel = ObjectCommon.GetChildUILabel(base.gameObject, "exchange_code");
		m_ExchangeLabel = ObjectCommon.GetChildUILabel(base.gameObject, "l_exchange");
		m_MoneyLabel = ObjectCommon.GetChildUILabel(base.gameObject, "exchange_money");
	}

	public override void OnInitItem()
	{
		var exchangeRecords = Singleton<RedPackManager>.GetInstance().m_ExchangeRecordList;
		if (exchangeRecords == null || mIndex >= exchangeRecords.Count || exchangeRecords[mIndex] == null)
		{
			return;
		}

		var record = exchangeRecords[mIndex];

		if (m_TimeLabel != null)
		{
			var time = ClientTime.GetDataTime(record.gen_time);
			// Only the month and day of the generation time are passed to the localized template.
			m_TimeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GetCodeData"), time.Month, time.Day);
		}

		if (m_ExchangCodeLabel != null)
		{
			m_ExchangCodeLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ExchangeCode"), record.weixin_token);
		}

		if (m_MoneyLabel != null)
		{
			// Amounts are in hundredths, so 500 displays as 5.00.
			var money = record.jifen * 0.01f;
			m_MoneyLabel.text = money.ToString("0.00");
		}
	}
}
