/*
 * Renders one mall goods row from CMallPanel.m_SuperGoodList at this row's mIndex and handles its
 * try-on and buy buttons. Awake looks up the child controls once and binds both buy buttons to
 * OnClickBuyBtn. OnInitItem picks FillNear for the shop named "shopzhoubian" and Fill for any
 * other, then applies the selection state. The fill methods store the goods and its sheet in
 * mGoods and mItemSheet, which the click handlers read later. Try-on toggles a preview through
 * SuperTradeManager and raises GEMallTryChanged; buying either opens a link for that one shop or
 * checks conditions before showing mallbuy_panel.
 */
using System;
using System.Text;
using BellaZo;
using UnityEngine;
using T3GameClient;
using Common;
using LorvoNor;

/// <summary>
/// Mall goods list item
/// </summary>
public class MallItem : UIListItem
{
    private UILabel                     m_TryLabel;

    private UIButton                    m_TryFitBtn;

    private UIButton                    m_BuyBtn;

    private UIButton                    m_BuyMBtn;
    private UILabel                     m_BuyMBtnLabel;

    private GameObject                  m_GoodItem;
    private UIGameItemEx2               m_GoodUIItem;

    private UILabel                     m_Price;

    private ExUIRichLabel               m_Desc;

    private UISprite                    m_Type;

    private UISprite                    m_Icon;
    
    private UILabel m_OldPrice;

    /// <summary>
    /// Sheet and goods of the row currently shown. They are only replaced when a fill finds both,
    /// so a failed fill keeps the previous row's values.
    /// </summary>
    private ItemSheet                   mItemSheet;
    private CSuperGoods                 mGoods;
    /// <summary>
    /// Try-on state: OnInitItem sets it from whether this row is the selected index, and each
    /// try-fit click flips it.
    /// </summary>
    private bool                        mFittingFlag;

    /// <summary>
    /// Scratch buffer shared by the VIP condition text in Fill and by showBuyConditionNotice; each
    /// use resets Length to 0 first.
    /// </summary>
    private StringBuilder               mStrBuilder = new StringBuilder(32);

    /// <summary>
    /// partName keeps its last value across clicks, so an item type matching neither hair nor body
    /// reuses it; colorName is a one-slot array refilled on every fitting.
    /// </summary>
    private string partName = string.Empty;
    private string modelName = string.Empty;
    private string[] colorName = new string[1];

    #region mono
    void Awake()
    {
        #region Find Control
        // TryFit Button
        m_TryFitBtn = ObjectCommon.GetChildUIButton(this.gameObject, "b_try");
        if (m_TryFitBtn != null)
        {
            m_TryLabel = ObjectCommon.GetChildUILabel(m_TryFitBtn.gameObject, "l1");
            EventDelegate.Set(m_TryFitBtn.onClick, OnClickTryFitBtn);
        }

        // Buy button
        m_BuyBtn = ObjectCommon.GetChildUIButton(this.gameObject, "b_buy");
        if (m_BuyBtn != null)
        {
            EventDelegate.Set(m_BuyBtn.onClick, OnClickBuyBtn);
        }
        // Buy button
        m_BuyMBtn = ObjectCommon.GetChildUIButton(this.gameObject, "b_buy_M");
        if (m_BuyMBtn != null)
        {
            m_BuyMBtnLabel = ObjectCommon.GetChildUILabel(m_BuyMBtn.gameObject, "l1");
            // b_buy_M starts hidden and only becomes visible once Fill or FillNear runs for a row.
            m_BuyMBtn.gameObject.SetActive(false);
            // Both buy buttons share one handler, so what a click does depends only on the shop
            // name and the stored goods.
            EventDelegate.Set(m_BuyMBtn.onClick, OnClickBuyBtn);
        }

        // item control
        m_GoodItem = ObjectCommon.GetChild(this.gameObject, "it");
        if (m_GoodItem != null)
        {
            m_GoodUIItem = m_GoodItem.GetComponent<UIGameItemEx2>();
            if (m_GoodUIItem == null)
            {
                // Added when the prefab lacks it, so m_GoodUIItem is non-null whenever the "it"
                // child exists.
                m_GoodUIItem = m_GoodItem.AddComponent<UIGameItemEx2>() as UIGameItemEx2;
            }
        }

        // price
        m_Price = ObjectCommon.GetChildUILabel(this.gameObject, "price");

        // description
        m_Desc = ObjectCommon.GetChildExUIRichLabel(this.gameObject, "rl1");

        // Type
        m_Type = ObjectCommon.GetChildUISprite(this.gameObject, "bq");

        // Icon
        m_Icon = ObjectCommon.GetChildUISprite(this.gameObject, "icon");

        m_OldPrice = ObjectCommon.GetChildUILabel(this.gameObject, "price_old");
        if (m_OldPrice != null)
        {
            // Cleared up front so a row with no old price never shows leftover prefab text.
            m_OldPrice.text = string.Empty;
        }

        #endregion
    }

    void OnDestroy()
    {
        m_TryLabel                      = null;
        m_TryFitBtn                     = null;
        m_BuyBtn                        = null;
        m_BuyMBtn = null;
        m_GoodItem                      = null;

        if (m_GoodUIItem != null)
            m_GoodUIItem.Clear();
        m_GoodUIItem = null;

        m_Price                         = null;
        m_Desc                          = null;
        m_Type                          = null;
        m_Icon                          = null;
        mItemSheet                      = null;
        mGoods                          = null;
        mStrBuilder                     = null;
        m_OldPrice = null;
    }
    #endregion


    #region inherit interface
    public override void OnInitItem()
    {
        // A null list, or an index outside 0..Count-1, returns without touching the row and leaves
        // whatever an earlier fill put there.
        var goodsList = CMallPanel.m_SuperGoodList;
        if (goodsList == null) return;

        if (mIndex > -1 && mIndex < goodsList.Count)
        {
            var goods = goodsList[mIndex];
            if (goods == null)
                return;

            // The string compare picks the link-style layout for that one shop; every other shop
            // gets the full price and condition layout.
            if (CMallPanel.mShopNmae == "shopzhoubian")
                FillNear(goods);
            else
                Fill(goods);

            // Selection is re-derived on each refresh: with mSelectIndex 3, row 3 starts fitted
            // and every other row does not, and SetSelect then sets the try label from that flag.
            if (mSelectIndex == mIndex)
            {
                mFittingFlag = true;
            }
            else
            {
                mFittingFlag = false;
            }
            SetSelect(mFittingFlag);
        }
    }

    private void FillNear(CSuperGoods goods)
    {
        if (m_BuyMBtnLabel != null)
        {
            // The label is set before the null checks, so it changes even when the goods or its
            // sheet cannot be found.
            m_BuyMBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("b_buy_Go");
        }
        if (goods == null)
            return;

        ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
        if (item == null)
            return;

        mGoods = goods;
        mItemSheet = item;
        // The try-fit and normal buy buttons are hidden and b_buy_M is shown; in this layout its
        // click leads to OnClickBuyBtn's link branch.
        if (m_TryFitBtn != null)
            m_TryFitBtn.gameObject.SetActive(false);

        if (m_BuyBtn != null)
        {
            m_BuyBtn.gameObject.SetActive(false);
        }

        if (m_BuyMBtn != null)
        {
            m_BuyMBtn.gameObject.SetActive(true);
        }
        if (m_GoodUIItem != null)
        {
            m_GoodUIItem.SetSheet(item, false);
        }

        // Type
        if (m_Type != null)
        {
            m_Type.gameObject.SetActive(true);

            // Each known sale tag maps to a fixed sprite name; any other tag hides the badge.
            switch (goods._SaleTag)
            {
                case GoodsSaleTag.New:
                    m_Type.spriteName = "xinpin";
                    break;
                case GoodsSaleTag.HotSale:
                    m_Type.spriteName = "remai";
                    break;
                case GoodsSaleTag.Promotion:
                    m_Type.spriteName = "dazhe";
                    break;
                case GoodsSaleTag.Recommend:
                    m_Type.spriteName = "tuijian";
                    break;
                default:
                    m_Type.gameObject.SetActive(false);
                    break;
            }
        }
        // Icon
        if (m_Icon != null)
        {
            // This layout has no currency icon, price or description, so all three are blanked
            // rather than left from a previous goods.
            m_Icon.gameObject.SetActive(false);
        }

        if (m_Price != null)
            m_Price.text = string.Empty;

        // description
        if (m_Desc != null)
            m_Desc.text = string.Empty;
    }
    private void Fill(CSuperGoods goods)
    {
        if (m_BuyMBtnLabel != null)
        {
            // Restores the normal buy text that FillNear may have replaced on a reused row.
            m_BuyMBtnLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("b_buy_M");
        }
        if (goods == null)
            return;

        ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(goods._GoodsSheet);
        if (item == null)
            return;

        mGoods = goods;
        mItemSheet = item;

        if (m_TryFitBtn != null)
            m_TryFitBtn.gameObject.SetActive(false);

        if (m_BuyBtn != null)
        {
            m_BuyBtn.gameObject.SetActive(false);
        }

        if (m_BuyMBtn != null)
        {
            m_BuyMBtn.gameObject.SetActive(true);
        }

        // _MaxQuantity wins over _PerQuantity. With Max 10, Per 5 and Left 0, the call is
        // SetSheet(item, 0, 10, true); the last flag is true only when nothing is left. With both
        // limits at 0, the plain overload is used.
        if (goods._MaxQuantity > 0)
        {
            if (m_GoodUIItem != null)
            {

                if (goods._LeftQuantity <= 0)
                {
                    m_GoodUIItem.SetSheet(item, goods._LeftQuantity, goods._MaxQuantity, true);
                }
                else
                {
                    m_GoodUIItem.SetSheet(item, goods._LeftQuantity, goods._MaxQuantity, false);
                }
            }
        }
        else if (goods._PerQuantity > 0)
        {
            if (m_GoodUIItem != null)
            {

                if (goods._LeftQuantity <= 0)
                {
                    m_GoodUIItem.SetSheet(item, goods._LeftQuantity, goods._PerQuantity, true);
                }
                else
                {
                    m_GoodUIItem.SetSheet(item, goods._LeftQuantity, goods._PerQuantity, false);
                }
            }
        }
        else
        {
            if (m_GoodUIItem != null)
            {
                m_GoodUIItem.SetSheet(item, false);
            }
        }

        // Type
        if (m_Type != null)
        {
            m_Type.gameObject.SetActive(true);

            switch (goods._SaleTag)
            {
                case GoodsSaleTag.New:
                    m_Type.spriteName = "xinpin";
                    break;
                case GoodsSaleTag.HotSale:
                    m_Type.spriteName = "remai";
                    break;
                case GoodsSaleTag.Promotion:
                    m_Type.spriteName = "dazhe";
                    break;
                case GoodsSaleTag.Recommend:
                    m_Type.spriteName = "tuijian";
                    break;
                default:
                    m_Type.gameObject.SetActive(false);
                    break;
            }
        }

        // Icon
        if (m_Icon != null)
        {
            // The icon is shown for every price type, but an unlisted type keeps the sprite name
            // from whatever the row showed before.
            m_Icon.gameObject.SetActive(true);

            switch (goods._Price_type)
            {
                case 5:
                    m_Icon.spriteName = "xianyu";
                    break;
                case 6:
                    m_Icon.spriteName = "jinyuanbao";
                    break;
                case 7:
                    m_Icon.spriteName = "rongyu";
                    break;
                case 10:
                    m_Icon.spriteName = "xiuwei";
                    break;
                case 14:
                    m_Icon.spriteName = "tongqian";
                    break;
                case 17:
                    m_Icon.spriteName = "banggong";
                    break;
                default:
                    break;
            }
        }

        // Price
        int money = Singleton<MoneyManger>.GetInstance().GetMoneyValue((TConsumeType)(int)goods._Price_type);

        // A zero _OldPrice means no discount, so the old-price label is emptied. Otherwise it is
        // wrapped in NGUI's [s]...[/s] strikethrough markup after a localized prefix.
        if (goods._OldPrice == 0)
        {
            if (m_Price != null)
                m_Price.text = goods._Price.ToString();
            if (m_OldPrice != null)
                m_OldPrice.text = string.Empty;
        }
        else
        {
            if (m_Price != null)
                m_Price.text = goods._Price.ToString();
            if (m_OldPrice != null)
                m_OldPrice.text = "[s]" + GalsaTix.StringManagerParser.instance().GetStaticStringVal("OldPrice") + " " + goods._OldPrice + "[/s]";
        }
        // The balance is read in the goods' own currency by casting _Price_type through int. The
        // price turns red when the balance is below it, e.g. 99 against 100; equal amounts count
        // as affordable.
        if (money < goods._Price)
        {
            if (m_Price != null)
                m_Price.color = PkgSetting.LackRed;
        }
        else
        {
            if (m_Price != null)
                m_Price.color = PkgSetting.MainText;
        }
        // Time Limited
        if (goods._TimeLimited)
        {
            // Remaining time is measured from the countdown manager's clock to _EndTime, while the
            // start check below uses ClientTime's seconds.
            DateTime current = ClientTime.GetDataTime(Singleton<CountDownManager>.GetInstance().GetTimeNow());
            DateTime endTime = ClientTime.GetDataTime(goods._EndTime);

            // Before the sale window opens, when the current seconds are below _BeginTime, the
            // countdown text is red.
            if (ClientTime.GetSecondsSince1970() < goods._BeginTime)
            {
                m_Desc.color = PkgSetting.LackRed;
            }
            else
            {
                m_Desc.color = PkgSetting.MainText;
            }

            // The hours left are split into whole days and remaining hours: 50.5 hours gives day 2
            // and hour 2, shown as days plus hours. Under 24 hours, hours and minutes are shown
            // instead.
            double distance = (endTime - current).TotalHours;
            int day = (int)(distance / 24);
            int hour = (int)(distance - day * 24);
            int min = (int)((distance - hour) * 60);

            if (day >= 1)
                m_Desc.text = day.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("day") + hour.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("time_hour");
            else
                m_Desc.text = hour.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("hour") + min.ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("minutes");
        }
        else if (goods.isBuyable())
        {
            // Reached only for goods that are not time limited; a buyable row has no condition
            // text.
            m_Desc.text = string.Empty;
        }
        else if (goods.getGoodsCondition() == EGoodsConditon.VipLevel)
        {
            mStrBuilder.Length = 0;
            mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition"));
            // The VIP limit becomes part of an inline rich-label image tag instead of plain
            // digits.
            mStrBuilder.AppendFormat("<I=1,80,34>#vip:vip{0}</I>", goods.getGoodsLimit());
            m_Desc.text = mStrBuilder.ToString();
        }
        else if (goods.getGoodsCondition() == EGoodsConditon.CharLevel)
        {
            // Character, immortal and immortal-shop conditions are built the same way: condition
            // prefix, an optional localized name, the limit, then the level suffix. An unlisted
            // condition leaves the previous description.
            m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + goods.getGoodsLimit().ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
        }
        else if (goods.getGoodsCondition() == EGoodsConditon.ImmortalLevel)
        {
            m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalLevel") + goods.getGoodsLimit().ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
        }
        else if (goods.getGoodsCondition() == EGoodsConditon.ImmortalShopLevel)
        {
            m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalShopLevel") + goods.getGoodsLimit().ToString() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
        }
    }

    public override void SetSelect(bool state)
    {
        // The state argument is not read; the label follows mFittingFlag, which OnInitItem sets
        // just before calling this.
        if (mFittingFlag)
        {
            m_TryLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TakeOffThe");
        }
        else
        {
            m_TryLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Fitting");
        }
    }
    #endregion

    #region Button events
    private void OnClickTryFitBtn()
    {
        // Nothing happens until a fill has stored an item sheet.
        if (mItemSheet == null)
            return;

        mFittingFlag = !mFittingFlag;

        if (mFittingFlag)
        {
            m_TryLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("TakeOffThe");
        }
        else
        {
            m_TryLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Fitting");
        }

        // Hair and body pick the part name; wings are handled by their own calls below, and other
        // types keep the previous partName.
        if (mItemSheet.m_ItemType == TItemType.BeginFashion)
            partName = "hair";
        else if (mItemSheet.m_ItemType == TItemType.Fashion_Raiment)
            partName = "body";

        // Change model: Update fitting model
        if (!mFittingFlag)
        {
            // Take off
            if (mItemSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                // Taking off asks SuperTradeManager to refresh only the slot matching the item
                // type; types other than body, hair and wing change nothing on the model.
                Singleton<SuperTradeManager>.GetInstance().RefreshBodyInfo();
            }
            else if (mItemSheet.m_ItemType == TItemType.BeginFashion)
            {
                Singleton<SuperTradeManager>.GetInstance().RefreshHairInfo();
            }
            else if (mItemSheet.m_ItemType == TItemType.Fashion_Wing)
            {
                Singleton<SuperTradeManager>.GetInstance().RefreshWingInfo();
            }
        }
        else
        {
            //　Fitting!
            modelName = mItemSheet.mItemMesh;
            // Mesh and colour come from the sheet; the colour goes into the reused one-element
            // array passed along with the part name.
            colorName[0] = mItemSheet.mItemColor;
            if (mItemSheet.m_ItemType == TItemType.Fashion_Wing)
            {
                Singleton<SuperTradeManager>.GetInstance().ChangeWingInfo(mItemSheet);
            }
            else
            {
                Singleton<SuperTradeManager>.GetInstance().ChangeEquipmentInfo(partName, modelName, colorName);
            }
        }

        // Notify others
        if (mFittingFlag)
        {
            // Putting an item on also marks this row selected in the list view, and the event
            // carries the goods; taking it off sends the same event with a null parameter.
            this.listView.SetSelectByIndex(mIndex);
            ClientEvent ev = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMallTryChanged);
            if (ev != null)
            {
                ev.AddParameter(mGoods);
            }
        }
        else
        {
            ClientEvent ev = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMallTryChanged);
            if (ev != null)
            {
                ev.AddParameter(null);
            }
        }
    }

    private void OnClickBuyBtn()
    {
        if (CMallPanel.mShopNmae == "shopzhoubian")
        {
            if (mItemSheet == null)
                return;
            // For that shop, the buy button opens the item's background description as a URL
            // instead of purchasing.
            string url = mItemSheet.GetItemBackGroundDescription();
            Application.OpenURL(url);
            return;
        }
        if (mGoods == null)
            return;

        uint now = Common.ClientTime.GetSecondsSince1970();
        // An unbuyable goods shows a notice naming its unmet condition and limit, then stops; an
        // unlisted condition returns silently.
        if (!mGoods.isBuyable())
        {
            switch (mGoods.getGoodsCondition())
            {
                case EGoodsConditon.CharLevel:
                    showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CharLevel"), mGoods.getGoodsLimit());
                    break;

                case EGoodsConditon.VipLevel:
                    showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("VipLevel"), mGoods.getGoodsLimit());
                    break;
                case EGoodsConditon.ImmortalLevel:
                    showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalLevel"), mGoods.getGoodsLimit());
                    break;
                case EGoodsConditon.ImmortalShopLevel:
                    showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalShopLevel"), mGoods.getGoodsLimit());
                    break;
                default:
                    break;
            }
            return;
        }

        if (mGoods._TimeLimited)
        {
            // Outside the sale window the time error is shown, e.g. now 1000 with _BeginTime 1200,
            // or with _EndTime 900.
            if (now > mGoods._EndTime || now < mGoods._BeginTime)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_time_error"), string.Empty);
                return;
            }
        }

        // Only a quantity-limited goods whose _MaxQuantity is 0 is refused here. Otherwise the
        // shop type and goods id go into SuperBuyPanel's static fields, and then mallbuy_panel is
        // shown.
        if (mGoods._QuantityLimited && mGoods._MaxQuantity == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_quantity_zero"), string.Empty);
        }
        else
        {
            SuperBuyPanel.mShopType = Singleton<SuperTradeManager>.GetInstance().GetShopType();
            SuperBuyPanel.mGoodsId = mGoods._ID;
            GameUIManager.instance.ShowWindow("mallbuy_panel", true, null, null);
        }
    }
    #endregion

    #region util
    private void showBuyConditionNotice(string typeString, int value)
    {
        mStrBuilder.Length = 0;
        // The localized pattern receives typeString as format argument 0 and value as argument 1.
        mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuyConditionNotice"), typeString, value);
        Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(mStrBuilder.ToString(), string.Empty);
    }
    #endregion
}
