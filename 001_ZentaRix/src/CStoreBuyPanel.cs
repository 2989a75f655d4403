/*
 * Shows a quantity dialog for buying one store item and sends the purchase. Awake wires the
 * window's buttons, the count input and the item icon once. OnShow takes a CShopGoods, fills the
 * panel through PlushInfo, and closes the window when the argument is missing or unusable. The
 * chosen count lives in m_NumValue and is bounded by m_MaxNumValue. The input, plus, minus and b3
 * handlers change the count, write it back to the input where needed and call SetPrice to redraw
 * the total. OnClickBuyBtn sends the count with the goods and store ids, then closes the panel.
 */
using Common;
using T3GameClient;
using UnityEngine;

internal class CStoreBuyPanel : GameUIPanelBase
{
    const int m_MaxNum = 9999;

    private UIGameItemEx2 mCurrentItem = null;
    private ExUIRichLabel m_Price;
    private UIInput mInput;

    /// <summary>
    /// Upper bound for the count. Starts at 1 and is recomputed by PlushInfo from affordable
    /// quantity, remaining stock, or a fixed 1 for refresh_type 3.
    /// </summary>
    private int m_MaxNumValue = 1;
    /// <summary>
    /// Count the player wants to buy. It stays 0 until PlushInfo sets it to 1.
    /// </summary>
    private int m_NumValue = 0;

    private CShopGoods m_CShopGoods;

    /// <summary>
    /// Records the last state passed to SetEventListen, so repeated calls with the same value do
    /// nothing.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Every lookup is relative to "Anchor/Window", and a missing child is skipped, so its control
    /// just stays unwired. b2 and b4 both close the panel. EventDelegate.Set replaces any earlier
    /// click callbacks, while the input's handler is appended with Add.
    /// </summary>
    private void Awake()
    {
        UIButton tmpBtn = null;

        UnityEngine.GameObject winobj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (winobj != null)
        {
            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv1/b1");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickBuyBtn));
            }

            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv1/b2");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
            }

            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv1/b3");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickMaxBtn));
            }

            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv1/b4");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
            }

            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv2/b-");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickReduceBtn));
            }

            tmpBtn = ObjectCommon.GetChildUIButton(winobj, "lv2/b+");
            if (tmpBtn != null)
            {
                EventDelegate.Set(tmpBtn.onClick, new EventDelegate.Callback(this.OnClickAddBtn));
            }
            m_Price = ObjectCommon.GetChildRichLabel(winobj, "lv2/rl3");
            mInput = ObjectCommon.GetChildUIInput(winobj, "lv2/Input/ss1");
            if (mInput != null)
            {
                EventDelegate.Add(mInput.onChange, new EventDelegate.Callback(this.OnInputChanged));
            }
            UnityEngine.GameObject tmpObj = ObjectCommon.GetChild(winobj, "lv2/it1", false);
            if (tmpObj != null)
            {
                // Reuses an item component already on the object and adds one only if none exists.
                mCurrentItem = tmpObj.GetComponent<UIGameItemEx2>();
                if (mCurrentItem == null)
                    mCurrentItem = tmpObj.AddComponent<UIGameItemEx2>();
            }
        }
    }
    /// <summary>
    /// If the store has no refresh data, this returns without closing or refreshing, so the panel
    /// keeps whatever the previous show left.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (SuperTradeManager.GetInstance().m_RefreshStore == null)
        {
            return;
        }

        if (showParam == null)
        {
            GameUIManager.instance.CloseWindowToRollback("buy_panel");
            return;
        }
        // The as cast gives null for any other argument type, so a wrong type closes the window
        // the same way a null does.
        m_CShopGoods = showParam as CShopGoods;
        if (m_CShopGoods == null || m_CShopGoods.m_SuperGoods == null)
        {
            GameUIManager.instance.CloseWindowToRollback("buy_panel");
            return;
        }

        // The fields must be filled before listening is switched on.
        PlushInfo();
        SetEventListen(true);
    }
    public override void OnClose()
    {
        SetEventListen(false);
    }
    /// <summary>
    /// Clears the item icon before dropping the reference, then releases the cached widgets and
    /// goods.
    /// </summary>
    public override void OnRemove()
    {
        m_Price = null;
        mInput = null;
        if (mCurrentItem != null)
        {
            mCurrentItem.Clear();
        }
        mCurrentItem = null;
        m_CShopGoods = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    /// <summary>
    /// Returns early when the state is unchanged. Otherwise it only stores the new flag.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    /// <summary>
    /// Returns early, leaving the earlier count, bound and price text in place, when the store
    /// template, the goods or the item sheet is missing.
    /// </summary>
    private void PlushInfo()
    {
        if (SuperTradeManager.GetInstance().m_RefreshStore == null || SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl == null)
        {
            return;
        }
        if (m_CShopGoods == null || m_CShopGoods.m_SuperGoods == null)
        {
            return;
        }

        BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(m_CShopGoods.m_SuperGoods._GoodsSheet);
        if (itemSheet == null)
        {
            return;
        }

        if (mCurrentItem != null)
        {
            mCurrentItem.SetSheet(itemSheet, false);
        }
        int tmpMoney = 0;
        tmpMoney = MoneyManger.GetInstance().GetMoneyValue((TConsumeType)m_CShopGoods.m_SuperGoods._Price_type);
        // Integer division truncates. For example, 250 held at a price of 30 gives a bound of 8.
        m_MaxNumValue = tmpMoney / m_CShopGoods.m_SuperGoods._Price;

        // Money below one unit's price gives 0, which is raised to 1, so one unit can always be
        // chosen; SetPrice then shows the total in the lacking style.
        if (m_MaxNumValue == 0)
            m_MaxNumValue = 1;

        // Refresh type 3 fixes both bound and count at 1, whatever the player can afford.
        if (SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.refresh_type == 3u)
        {
            m_MaxNumValue = 1;

            m_NumValue = 1;

            if (mInput != null)
            {
                mInput.value = m_NumValue.ToString();
            }
        }
        else if (m_CShopGoods.m_SuperGoods._MaxQuantity > 0 || m_CShopGoods.m_SuperGoods._PerQuantity > 0)
        {
            // Goods with a total or per-purchase quantity use the remaining quantity as the bound
            // instead of the money-based one. That bound can be above what the player can afford.
            m_MaxNumValue = m_CShopGoods.m_SuperGoods._LeftQuantity;

            m_NumValue = 1;

            if (mInput != null)
            {
                mInput.value = m_NumValue.ToString();
            }
        }
        else
        {
            // Otherwise the money-based bound from above stays in force.
            m_NumValue = 1;
            if (mInput != null)
            {
                mInput.value = m_NumValue.ToString();
            }
        }

        SetPrice(m_NumValue);
    }

    /// <summary>
    /// The parameter shadows the field of the same name, so the total uses the value passed in. The
    /// text is rich-label markup: an icon chosen by price type, followed by _Price times the count.
    /// </summary>
    private void SetPrice(int m_NumValue)
    {
        if (m_CShopGoods == null)
        {
            return;
        }

        if (m_Price != null)
        {
            int tmpMoney = 0;
            // Money is read again on each call, so the colouring follows the current balance.
            tmpMoney = MoneyManger.GetInstance().GetMoneyValue((TConsumeType)m_CShopGoods.m_SuperGoods._Price_type);
            bool Lack = false;
            // A negative balance is never flagged as lacking. Example: price 30, count 4, balance
            // 100 gives a total of 120, so Lack is true and the total is wrapped in the SLackRed
            // style.
            if (tmpMoney >= 0 && tmpMoney < m_CShopGoods.m_SuperGoods._Price * m_NumValue)
                Lack = true;

            // A price type not listed below leaves the label text unchanged.
            switch (m_CShopGoods.m_SuperGoods._Price_type)
            {
                case (int)TConsumeType.CONSUME_TYPE_JADE:               //翡翠
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "xianyu", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "xianyu", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                case (int)TConsumeType.CONSUME_TYPE_JINBI:
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "jinyuanbao", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "jinyuanbao", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                case (int)TConsumeType.CONSUME_TYPE_RONGYU:
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "rongyu", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "rongyu", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                case (int)TConsumeType.CONSUME_TYPE_LINGQI:
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "lingqi", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "lingqi", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;

                case (int)TConsumeType.CONSUME_TYPE_GONGXUN:
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "xiuwei", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "xiuwei", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                // Both money types share one icon and one display.
                case (int)TConsumeType.CONSUME_TYPE_MONEY:              //铜钱
                case (int)TConsumeType.CONSUME_BIND_MONEY:

                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "tongqian", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "tongqian", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                case (int)TConsumeType.CONSUME_TYPE_SALARY:              //工资
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "gongzi", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "gongzi", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
                case (int)TConsumeType.CONSUME_PROFFER:              //帮贡
                    if (Lack)
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I><S=SLackRed>{2}</S>", "ui_icon_1", "banggong", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    else
                    {
                        m_Price.text = string.Format("<I=1,30,30>#{0}:{1}</I>{2}", "ui_icon_1", "banggong", (m_CShopGoods.m_SuperGoods._Price * m_NumValue));
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Reads UIInput.current, the input that raised the event, rather than mInput.
    /// </summary>
    private void OnInputChanged()
    {
        int count = 0;
        bool IsNum = int.TryParse(UIInput.current.value, out count);
        // Text that is not a number, and zero or below, all reset the count to 1. Writing the value back
        // raises this handler again with "1".
        if (!IsNum || count <= 0)
        {
            m_NumValue = 1;
            UIInput.current.value = "1";
        }
        else
        {
            // Example: with a bound of 8, typing 12 sets the count to 8 and rewrites the text to
            // "8".
            if (count > m_MaxNumValue)
            {
                count = m_MaxNumValue;
                UIInput.current.value = count.ToString();
            }

            m_NumValue = count;
        }

        SetPrice(m_NumValue);
    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("buy_panel");
    }
    /// <summary>
    /// Sends the request and closes the panel at once, without waiting for any reply. The shop id,
    /// count, goods id, unit price and store NPC id are each cast to the request's integer types.
    /// </summary>
    private void OnClickBuyBtn()
    {
        if (SuperTradeManager.GetInstance().m_RefreshStore == null || SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl == null)
        {
            return;
        }

        // The money or bound is not checked again here; the count is whatever the handlers last
        // stored.
        LorvoNor.MsgTrade.SendShopGoodsBuyRequest((int)SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.shop_id, (uint)m_NumValue, (uint)m_CShopGoods.m_SuperGoods._ID, (uint)m_CShopGoods.m_SuperGoods._Price, (uint)SuperTradeManager.GetInstance().m_StoreNpcID);
        GameUIManager.instance.CloseWindowToRollback("buy_panel");
    }

    private void OnClickMaxBtn()
    {
        SetMaxValue();
    }

    /// <summary>
    /// Steps the count up by ten rather than jumping straight to the bound. Example: bound 25,
    /// count 3 goes to 10, then 20, then 25. Pressing again at 25 shows a message.
    /// </summary>
    private void SetMaxValue()
    {
        if (SuperTradeManager.GetInstance().m_RefreshStore == null || SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl == null)
        {
            return;
        }
        if (m_CShopGoods == null || m_CShopGoods.m_SuperGoods == null)
        {
            return;
        }

        // At the bound, the check below decides which message to show by whether one more unit
        // would be affordable.
        if (m_NumValue == m_MaxNumValue)
        {
            // Cost of one unit more than the current count, compared with the current balance.
            int price = m_CShopGoods.m_SuperGoods._Price * (m_NumValue + 1);
            int hadmoney = 0;
            hadmoney = MoneyManger.GetInstance().GetMoneyValue((TConsumeType)m_CShopGoods.m_SuperGoods._Price_type);
            if (hadmoney < price)
            {
                MessageCodeMgr.GetInstance().ShowMessage("MallBuyIsNotFullMoney");
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage("MallBuyIsTopLimit");
            }
        }
        else
        {
            // A count under 10 becomes exactly 10 instead of count plus 10.
            if (m_NumValue < 10)
                m_NumValue = 10;
            else
                m_NumValue = m_NumValue + 10;

            // Clamping keeps the count within the bound after either step.
            if (m_NumValue > m_MaxNumValue)
                m_NumValue = m_MaxNumValue;
            if (mInput != null)
            {
                mInput.value = m_NumValue.ToString();
            }

            SetPrice(m_NumValue);
        }
    }
    /// <summary>
    /// The count never drops below 1. At 1 a message is shown and nothing is redrawn.
    /// </summary>
    private void OnClickReduceBtn()
    {
        if (m_CShopGoods == null || m_CShopGoods.m_SuperGoods == null)
        {
            return;
        }
        if (m_NumValue > 1)
        {
            m_NumValue--;
        }
        else
        {
            MessageCodeMgr.GetInstance().ShowMessage("MallBuyIsNotZero");
            return;
        }
        if (mInput != null)
        {
            mInput.value = m_NumValue.ToString();
        }
        SetPrice(m_NumValue);

    }

    /// <summary>
    /// Adds one unit up to the bound. At the bound it shows the same money-or-limit message as the
    /// b3 button and leaves the count as it is.
    /// </summary>
    private void OnClickAddBtn()
    {
        if (m_CShopGoods == null || m_CShopGoods.m_SuperGoods == null)
        {
            return;
        }
        if (m_NumValue < m_MaxNumValue)
        {
            m_NumValue++;
        }
        else
        {
            // If money is short, the not-enough-money message is shown; otherwise the bound came
            // from stock or the refresh type, and the limit message is shown.
            int price = m_CShopGoods.m_SuperGoods._Price * (m_NumValue + 1);
            int hadmoney = 0;
            hadmoney = MoneyManger.GetInstance().GetMoneyValue((TConsumeType)m_CShopGoods.m_SuperGoods._Price_type);
            if (hadmoney < price)
            {
                MessageCodeMgr.GetInstance().ShowMessage("MallBuyIsNotFullMoney");
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage("MallBuyIsTopLimit");
            }
            return;
        }

        if (mInput != null)
        {
            mInput.value = m_NumValue.ToString();
        }

        // Redraws the total for the new count, including the lacking style when the balance is too
        // low.
        SetPrice(m_NumValue);
    }
}
