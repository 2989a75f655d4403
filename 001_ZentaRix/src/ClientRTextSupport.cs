/// <summary>
/// Builds rich-text strings and label settings that show prices, costs, rewards, times and
/// countdowns in the client UI. Price helpers read the player's balance from MoneyManger, or a bag
/// count from PlayerInvManager. When the player holds less than the price, they wrap the number in
/// SLackRed markup or set the LackRed label colour. Item helpers fill the two static markup
/// templates from an item sheet's atlas, icon and ID. Time helpers turn a UTC second count into
/// local text through ClientTime and localised strings from StringManagerParser. The class holds no
/// instance state and its helpers are static.
/// </summary>
public class ClientRTextSupport
{
    /// <summary>
    /// Selects the output layout for the time helpers; values start at 1, and not every helper
    /// handles every value.
    /// </summary>
    public enum TDateTimeType
    {
        enDate = 1,
        enTimeHHmm,
        enTimeHHmmss,
        enDateTimeHHmm,
        enDateTimeHHmmss,
        enDatemmss,
        enDaymmss,
    }

    /// <summary>
    /// Composite format for item image markup: {0} receives the sheet's atlas and {1} its small
    /// icon name.
    /// </summary>
    static string strPriceImgStyle = "<I=1,30,30>#{0}:{1}</I>";
    /// <summary>
    /// Composite format that wraps content in tip-event markup: {0} receives the item sheet ID and
    /// {1} the inner text, which may be empty.
    /// </summary>
    static string strTipEveStyle = "<E=560,{0}>{1}</E>";

    //富文本格式化货币消耗
    public static string GetMoneyRTextEx(Common.TConsumeType tConsumeType,int nCount)
    {
        string sNum = string.Empty;
        // The coin image markup is fetched at the fixed 30 size, so this helper cannot produce
        // other icon sizes.
        string szCoinImg = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetImgRTxt(tConsumeType, Common.TSizeType.TST_30);

        switch(tConsumeType)
        {
            case Common.TConsumeType.BoundMoney:
                T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3GameClient.T3MoneyType.BOUND_MONEY);
                break;
            case Common.TConsumeType.UnBoundMoney:
                T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3GameClient.T3MoneyType.UNBOUND_MONEY);
                break;
            case Common.TConsumeType.BoundYuanBao:
                T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3GameClient.T3MoneyType.BOUND_YUANBAO);
                break;
            case Common.TConsumeType.UnBoundYuanBao:
                T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(T3GameClient.T3MoneyType.UNBOUND_YUANBAO);
                break;
            case Common.TConsumeType.LingQi:
                T3GameClient.Singleton<Riches>.GetInstance().GetRiches(Common.TRichesType.LingQi);
                break;
            case Common.TConsumeType.ZhenQi:
                break;
            default:
                break;
        }

        // The count comes before the image, e.g. nCount 20 gives "20" followed by the coin markup,
        // with no shortage colouring.
        sNum = string.Format("{0}{1}", nCount, szCoinImg);
        return sNum;
    }
    /// <summary>
    /// 强烈建议使用物品系统中的图片格式。因为旧图集中有些图片，会报错
    /// </summary>
    public static string GetItemImg(BellaZo.ItemSheet tItemSheet)
    {
        // A null sheet yields an empty string, which GetPriceRichTextEx then passes on as its own
        // empty result.
        if (tItemSheet == null)
        {
            return string.Empty;
        }
        return string.Format(strPriceImgStyle, tItemSheet.m_Atlas, tItemSheet.m_SmallIcon);
    }
    /// <summary>
    /// Builds "price", or "held/price" when bNeedFortune is set, followed by the item icon wrapped
    /// in tip markup keyed by the sheet ID.
    /// </summary>
    public static string GetPriceRichTextEx(BellaZo.ItemSheet tPriceSheet, int price, bool bNeedFortune = false)
    {
        if (tPriceSheet == null)
        {
            return string.Empty;
        }
        string imgTxt = string.Empty;
        imgTxt = GetItemImg(tPriceSheet);

        if (string.IsNullOrEmpty(imgTxt))
        {
            return string.Empty;
        }

        bool bLacked = false;
        int count = 0;
        // Non-currency items are counted in the bag; currency items map their sheet name to a
        // consume type and read the wallet balance instead.
        if (!tPriceSheet.IsCurrency())
        {
            // Only this branch can set bLacked, so a currency price is never shown in red by this
            // method even when the balance is below the price.
            count = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(tPriceSheet, TItemAssemble.enBag, false);
            //item格式不足报警
            if (count < price)
            {
                bLacked = true;
            }
        }
        else
        {
            Common.TConsumeType consumeType = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetConsumeTypeFromCurrencyItem(tPriceSheet.sheetID.Name);
            count = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(consumeType);
        }

        
        // Without bNeedFortune only the price is shown and count is not used.
        string szCountRichText = price.ToString();
        if (bNeedFortune)
        {
            szCountRichText = string.Format("{0}/{1}", count, price);
        }

        // Red wrapping needs both a shortage and the held/price form, e.g. 3 held against a price
        // of 5 gives "<S=SLackRed>3/5</S>".
        if (bLacked && bNeedFortune)
        {
            // 缺失为红色 
            szCountRichText = string.Format("<S=SLackRed>{0}</S>", szCountRichText);
        }

        // The icon markup becomes the inner content of the tip template, keyed by the sheet's ID.
        imgTxt = string.Format(strTipEveStyle, tPriceSheet.sheetID.ID, imgTxt);
        
        //如何布局
        szCountRichText += imgTxt;

        return szCountRichText;
    }

    public static string GetStoneTexTips(BellaZo.ItemSheet tPriceSheet, int num)
    {
        // A sheetID is also required, since its ID keys the tip markup.
        if (tPriceSheet == null || tPriceSheet.sheetID == null)
        {
            return string.Empty;
        }

        string imgTxt = string.Empty;
        string szCountRichText = string.Format("x{0}", num);
        // The tip markup gets empty inner text, so no icon image is inserted here.
        imgTxt = string.Format(strTipEveStyle, tPriceSheet.sheetID.ID, string.Empty);

        //如何布局
        szCountRichText = imgTxt + szCountRichText;

        return szCountRichText;
    }

    //富文本格式化带货币价格
    public static string GetPriceRichTextEx(Common.TConsumeType tConsumeType, int price, Common.TSizeType st = Common.TSizeType.TST_30)
    {
        string szPrice = string.Empty;
        string szCoinImg = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetImgRTxt(tConsumeType, st);
        // The balance for the same consume type decides whether the price is coloured as lacking.
        int myTypeMoney = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(tConsumeType);

        bool lacked = false;
        // A negative balance never counts as lacking; e.g. balance 40 with price 100 sets lacked,
        // and balance 100 with price 100 does not.
        if (myTypeMoney >= 0 && myTypeMoney < price)
        {
            lacked = true;
        }
        if (lacked)
        {
            // Only the price number is red; the coin image follows uncoloured.
            szPrice = string.Format("<S=SLackRed>{0}</S>{1}", price, szCoinImg);
        }
        else
        {
            szPrice = string.Format("{0}{1}", price, szCoinImg);
        }

        return szPrice;
    }

    //富文本格式化带货币价格(货币图片在左)
    public static string GetPriceRichTextEx1(Common.TConsumeType tConsumeType, int price, Common.TSizeType st = Common.TSizeType.TST_30)
    {
        string szPrice = string.Empty;
        // Same lookups and shortage rule as the overload above, but the coin image is placed
        // before the price.
        string szCoinImg = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetImgRTxt(tConsumeType, st);
        int myTypeMoney = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(tConsumeType);

        bool lacked = false;
        if (myTypeMoney >= 0 && myTypeMoney < price)
        {
            lacked = true;
        }
        if (lacked)
        {
            // The image is on the left and the red price on the right, e.g. the coin markup then
            // "<S=SLackRed>100</S>".
            szPrice = string.Format("{0}<S=SLackRed>{1}</S>", szCoinImg, price);
        }
        else
        {
            szPrice = string.Format("{0}{1}", szCoinImg, price);
        }

        return szPrice;
    }

    public static void SetPriceLabelText(Common.TConsumeType tConsumeType, int price, UILabel label)
    {
        // A null label makes the call do nothing, and no balance is read.
        if (label == null)
        {
            return;
        }

        int myTypeMoney = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(tConsumeType);

        bool lacked = false;
        // Uses the same shortage rule as the rich-text overloads, so the label colour and the rich
        // text agree for the same balance.
        if (myTypeMoney >= 0 && myTypeMoney < price)
        {
            lacked = true;
        }

        label.text = price.ToString();

        // The colour is set on every call, so a reused label returns to MainText once the balance
        // covers the price.
        if (lacked)
        {
            label.color = PkgSetting.LackRed;
        }
        else
        {
            label.color = PkgSetting.MainText;
        }
    }
    /// <summary>
    /// 奖励物品的富文本
    /// </summary>
    public static string GetRewardRTextEx(BellaZo.ItemSheet sItemSheet, int nCount)
    {
        // A null sheet or a non-positive count produces no reward text.
        if (sItemSheet == null || nCount <= 0)
        {
            return string.Empty;
        }

        // RewardTipsLabelStyle receives, in this order, the atlas, the full icon, the coloured
        // name, the localised "multiplication" sign and the count.
        string szDesc = string.Format(xyjClient.Setting.RewardTipsLabelStyle, sItemSheet.m_Atlas, sItemSheet.m_Icon,
                sItemSheet.GetNameWithColor(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("multiplication"), nCount);

        return szDesc;
    }

    public static bool GetLocalTimeRTextEx(uint uUTCTime, TDateTimeType tDateTimeType,ref string rOutStrRet)
    {
        // ClientTime converts the UTC second count to the local DateTime used by every format
        // below.
        System.DateTime localTime = Common.ClientTime.GetDataTime(uUTCTime);

        // The full date-time default also applies to enDaymmss and any unlisted value.
        string rtFormat = "yyyy-MM-dd HH:mm:ss";
        switch (tDateTimeType)
        {
            case TDateTimeType.enDate:
                rtFormat = "yyyy-MM-dd";
                break;
            case TDateTimeType.enTimeHHmm:
                rtFormat = "HH:mm";
                break;
            case TDateTimeType.enTimeHHmmss:
                rtFormat = "HH:mm:ss";
                break;
            case TDateTimeType.enDateTimeHHmm:
                rtFormat = "yyyy-MM-dd HH:mm";
                break;
            case TDateTimeType.enDateTimeHHmmss:
                rtFormat = "yyyy-MM-dd HH:mm:ss";
                break;
            case TDateTimeType.enDatemmss:
                // enDatemmss shows only the minutes and seconds of the local time, e.g. 14:05:09
                // gives "05:09".
                rtFormat = "mm:ss";
                break;
            default:
                break;
        }

        rOutStrRet = localTime.ToString(rtFormat);

        // Always reports success, so the bool carries no error information.
        return true;
    }
    public static bool GetLocalTimeRTextEx1(uint uUTCTime,ref string rOutStrRet)
    {
        System.DateTime localTime = Common.ClientTime.GetDataTime(uUTCTime);
        // Elapsed time is measured against the local clock, and a timestamp in the future is
        // clamped to zero.
        System.TimeSpan elapsed = System.DateTime.Now - localTime;
        if (elapsed < System.TimeSpan.Zero)
        {
            elapsed = System.TimeSpan.Zero;
        }
        // Adding the span to DateTime.MinValue, which is January 1 of year 1, turns it into
        // calendar fields, so subtracting 1 from Year, Month and Day gives whole units; e.g. 40
        // days lands on February 10, giving months 1 and days 9, so "Monthsago" is used with 1.
        System.DateTime ago = System.DateTime.MinValue.Add(elapsed);
        int years = ago.Year - 1;
        int months = ago.Month - 1;
        int days = ago.Day - 1;
        // Checks run from the largest unit down, and the first non-zero one decides the text;
        // smaller units are dropped.
        if (years > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Yearsago"), years);
            return true;
        }

        if (months > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Monthsago"), months);
            return true;
        }

        if (days > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Daysago"), days);
            return true;
        }

        if (ago.Hour > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Hoursago"), ago.Hour);
            return true;
        }

        if (ago.Minute > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Minutesago"), ago.Minute);
            return true;
        }

        if (ago.Second > 0)
        {
            rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Secondsago"), ago.Second);
            return true;
        }

        // When less than one second has passed, no branch assigns, so rOutStrRet keeps the
        // caller's value.
        return true;
    }

    public static bool GetLocalTimeRTextEx2(uint uUTCTime, TDateTimeType tDateTimeType, ref string rOutStrRet)
    {
        System.DateTime localTime = Common.ClientTime.GetDataTime(uUTCTime);

        // Each case looks up a localised format by key and fills it with numeric parts instead of
        // .NET date patterns; enDatemmss, enDaymmss and other values leave rOutStrRet unchanged.
        switch (tDateTimeType)
        {
            case TDateTimeType.enDate:
                rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("yyyy-MM-dd"), localTime.Year, localTime.Month, localTime.Day);
                break;
            case TDateTimeType.enTimeHHmm:
                rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("HH:mm"), localTime.Hour, localTime.Minute);
                break;
            case TDateTimeType.enTimeHHmmss:
                rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("HH:mm:ss"), localTime.Hour, localTime.Minute, localTime.Second);
                break;
            case TDateTimeType.enDateTimeHHmm:
                rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("yyyy-MM-dd HH:mm"), localTime.Year, localTime.Month, localTime.Day, localTime.Hour, localTime.Minute);
                break;
            case TDateTimeType.enDateTimeHHmmss:
                rOutStrRet = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("yyyy-MM-dd HH:mm:ss"), localTime.Year, localTime.Month, localTime.Day, localTime.Hour, localTime.Minute, localTime.Second);
                break;
            default:
                break;
        }

        return true;
    }

    //根据秒数返回格式化的字符串
    public static string GetCountDownRTextEx(float time)
    {
        //mmdd hh:mm:ss,00:mm:ss
        string format = string.Empty;

        // The cast binds before the division, so fractional seconds are dropped first.
        int hour = (int)time / 3600;
        int min = (int)time / 60 - hour * 60;
        // For example, 3725 gives hour 1, min 62-60=2 and seconds 3725-120-3600=5, so the output
        // is "01:02:05".
        int active_time = (int)time - min * 60 - hour * 3600;

        // From one day up, minutes and seconds are dropped; e.g. 90061 gives hour 25, so day 1 and
        // hour_ 1, shown as 1 with the localised day word and 1 with the hour word.
        if (hour >= 24)
        {
            int day = hour / 24;
            int hour_ = hour % 24;
            // Exact multiples of 24 hours show days only.
            if (hour_ == 0)
            {
                format = string.Format("{0}{1}", day, GalsaTix.StringManagerParser.instance().GetStaticStringVal("day"));
            }
            else
            {
                format = string.Format("{0}{1}{2}{3}", day, GalsaTix.StringManagerParser.instance().GetStaticStringVal("day"), hour_, GalsaTix.StringManagerParser.instance().GetStaticStringVal("hour"));
            }
            
            return format;
        }
        else if (hour <= 0)
        {
            // Under an hour the hour field is fixed at "00", e.g. 125 gives "00:02:05".
            format = string.Format("00:{0:D2}:{1:D2}", min, active_time);
            return format;
        }

        format = string.Format("{0:D2}:{1:D2}:{2:D2}", hour, min, active_time);

        return format;
    }

}
