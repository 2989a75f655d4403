/*
 * Draws one row of the refreshable store list and handles buying from it. OnInitItem uses mIndex
 * to pick the row's goods from SuperTradeManager's refresh-store list and hands it to Fill. Fill
 * sets the item icon, sold marker, sale tag, currency icon, prices and a description line.
 * OnClickBuyBtn repeats the buy checks and, depending on the shop template's refresh_type, opens
 * either the buy panel or a confirmation dialog. The dialog's callback sends the purchase request.
 * Fill and the click handler both return early while the store or its template is missing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// List row component. mIndex comes from UIListItem and is also the goods index sent in the
/// purchase request.
/// </summary>
public class CStoreItem : UIListItem
{
    private UIButton m_BuyMBtn;
    private UIButton m_ButtonBg;
    private GameObject m_GoodItem;
    private UIGameItemEx2 m_GoodUIItem;
    private UILabel m_Price;
    private ExUIRichLabel m_Desc;
    private UISprite m_Type;
    private UISprite m_Icon;
    private UISprite m_Sell;
    private UILabel m_OldPrice;

    private BellaZo.ItemSheet mItemSheet;
    private CShopGoods mGoods;
    /// <summary>
    /// Shared scratch buffer for the VIP requirement text and the condition notice. Each user sets
    /// Length to 0 before writing to it.
    /// </summary>
    private System.Text.StringBuilder mStrBuilder = new System.Text.StringBuilder(32);

    /// <summary>
    /// Looks up child widgets by name; a child that isn't found leaves its field null. Both the buy
    /// button and the row's own UIButton route clicks to OnClickBuyBtn, so tapping anywhere on the
    /// row starts a purchase.
    /// </summary>
    void Awake()
    {
        m_BuyMBtn = ObjectCommon.GetChildUIButton(this.gameObject, "b_buy_M");
        if (m_BuyMBtn != null)
        {
            EventDelegate.Set(m_BuyMBtn.onClick, OnClickBuyBtn);
        }
        m_ButtonBg = gameObject.GetComponent<UIButton>();
        if (m_ButtonBg != null)
        {
            EventDelegate.Set(m_ButtonBg.onClick, OnClickBuyBtn);
        }
        m_GoodItem = ObjectCommon.GetChild(gameObject, "it", false);
        if (m_GoodItem != null)
        {
            m_GoodUIItem = m_GoodItem.GetComponent<UIGameItemEx2>();
            // When the item child exists but lacks a UIGameItemEx2, one is added, so Fill can call
            // SetSheet on it.
            if (m_GoodUIItem == null)
            {
                m_GoodUIItem = m_GoodItem.AddComponent<UIGameItemEx2>();
            }
        }
        m_Price = ObjectCommon.GetChildUILabel(this.gameObject, "price");
        m_Desc = ObjectCommon.GetChildExUIRichLabel(this.gameObject, "rl1");
        m_Type = ObjectCommon.GetChildUISprite(this.gameObject, "bq");
        m_Icon = ObjectCommon.GetChildUISprite(this.gameObject, "icon");
        m_Sell = ObjectCommon.GetChildUISprite(this.gameObject, "sell");
        // The sold marker starts hidden and the old price starts empty until Fill decides
        // otherwise.
        if (m_Sell != null)
        {
            m_Sell.gameObject.SetActive(false);
        }
        m_OldPrice = ObjectCommon.GetChildUILabel(this.gameObject, "price_old");
        if (m_OldPrice != null)
            m_OldPrice.text = string.Empty;
    }
    /// <summary>
    /// Clears the item widget through its Clear method, then drops every reference the row holds.
    /// </summary>
    void OnDestroy()
    {
        m_BuyMBtn = null;
        m_ButtonBg = null;
        m_GoodItem = null;
        if (m_GoodUIItem != null)
        {
            m_GoodUIItem.Clear();
        }
        m_GoodUIItem = null;
        m_Price = null;
        m_Desc = null;
        m_Type = null;
        m_Icon = null;
        m_Sell = null;
        mItemSheet = null;
        mGoods = null;
        m_OldPrice = null;
    }

    public override void OnInitItem()
    {
        List<CShopGoods> lstUnvisitedSuperG = SuperTradeManager.GetInstance().m_RefreshStore.m_RefreshStoreGoodList;
        if (lstUnvisitedSuperG == null) return;
        // A row whose index falls outside the current list is not refilled and keeps whatever it
        // showed before.
        if (mIndex > -1 && mIndex < lstUnvisitedSuperG.Count)
        {
            CShopGoods goods = lstUnvisitedSuperG[mIndex];
            if (goods == null) return;
            Fill(goods);
        }
    }

    public void Fill(CShopGoods goods)
    {
		// Returns until the store template, the goods and its item sheet are all found. Only after
		// that are mGoods and mItemSheet replaced, so a failed lookup leaves the earlier goods in
		// place for OnClickBuyBtn.
		if (SuperTradeManager.GetInstance().m_RefreshStore == null || SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl == null)
		{
			return;
		}
		if(goods == null || goods.m_SuperGoods == null)
		{
			return;
		}
		
		BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(goods.m_SuperGoods._GoodsSheet);
		if (itemSheet == null)
		{
		    return;
		}

        mGoods = goods;
        mItemSheet = itemSheet;
        // For refresh_type 0, only a remaining quantity of exactly 0 counts as sold out. SetSheet
        // gets only the sheet here, while other types also pass _StackSize.
        if (SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.refresh_type == 0) 
        {
    	    if (m_GoodUIItem != null)
    	    {
    	        m_GoodUIItem.SetSheet(itemSheet, false);
    	    }
	        // The sold state shows m_Sell, hides the buy button and disables the row's collider so
	        // the row takes no clicks. The buyable state reverses all three.
	        if (mGoods.m_SuperGoods._LeftQuantity == 0)
    	    {
    	        m_Sell.gameObject.SetActive(true);

    	        if (m_BuyMBtn != null)
    	        {
    	            m_BuyMBtn.gameObject.SetActive(false);
    	        }
    	        if (m_ButtonBg != null)
    	        {
    	            m_ButtonBg.collider.enabled = false;
    	        }
    	    }
    	    else
    	    {
    	        m_Sell.gameObject.SetActive(false);
    	        if (m_BuyMBtn != null)
    	        {
    	            m_BuyMBtn.gameObject.SetActive(true);
    	        }
    	        if (m_ButtonBg != null)
    	        {
    	            m_ButtonBg.collider.enabled = true;
    	        }
    	    }
        }
        else
        {
            if (m_GoodUIItem != null)
    	    {
    	        m_GoodUIItem.SetSheet(itemSheet, mGoods.m_SuperGoods._StackSize, true);
    	    }
	        if (m_Sell != null)
		    {
		        // For other refresh types, a nonzero sold_out always shows the row as sold.
		        // Otherwise a negative _LeftQuantity counts as buyable, and a non-negative one
		        // must cover at least one full stack. Example with _StackSize 5: left 3 is sold
		        // out, while left 5, 10 or -1 is buyable.
		        if (mGoods.sold_out == 0) 
    	        {
	                if (mGoods.m_SuperGoods._LeftQuantity < 0)
        	        {
		                m_Sell.gameObject.SetActive(false);
		                if (m_BuyMBtn != null)
		                {
		                    m_BuyMBtn.gameObject.SetActive(true);
		                }
		                if (m_ButtonBg != null)
		                {
		                    m_ButtonBg.collider.enabled = true;
		                }
		            }
		            else if (mGoods.m_SuperGoods._LeftQuantity < mGoods.m_SuperGoods._StackSize)
		            {
		                m_Sell.gameObject.SetActive(true);

		                if (m_BuyMBtn != null)
		                {
		                    m_BuyMBtn.gameObject.SetActive(false);
		                }
		                if (m_ButtonBg != null)
		                {
		                    m_ButtonBg.collider.enabled = false;
		                }
		            }
		            else
		            {
		                m_Sell.gameObject.SetActive(false);
		                if (m_BuyMBtn != null)
		                {
		                    m_BuyMBtn.gameObject.SetActive(true);
		                }
		                if (m_ButtonBg != null)
		                {
		                    m_ButtonBg.collider.enabled = true;
		                }
		            }
        	    }
        	    else 
        	    {
        	        m_Sell.gameObject.SetActive(true);

		            if (m_BuyMBtn != null)
		            {
		                m_BuyMBtn.gameObject.SetActive(false);
		            }
		            if (m_ButtonBg != null)
		            {
		                m_ButtonBg.collider.enabled = false;
		            }
        	    }
            }
        }

	    // Sale tags that match no listed case hide the tag sprite.
	    if (m_Type != null)
	    {
	        m_Type.gameObject.SetActive(true);
    	    switch(mGoods.m_SuperGoods._SaleTag)
    	    {
    	    case Common.GoodsSaleTag.New:
    	        m_Type.spriteName = "xinpin";
    	        break;
    	    case Common.GoodsSaleTag.HotSale:
    	        m_Type.spriteName = "remai";
    	        break;
    	    case Common.GoodsSaleTag.Promotion:
    	        m_Type.spriteName = "dazhe";
    	        break;
    	    case Common.GoodsSaleTag.Recommend:
    	        m_Type.spriteName = "tuijian";
    	        break;
    	    default:
    	        m_Type.gameObject.SetActive(false);
    	        break;
    	    }
	    }
        if (m_Icon != null)
        {
            // Price types not listed keep the sprite name already set on the icon.
            switch (mGoods.m_SuperGoods._Price_type)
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
                case 8:
                case 14:
                    m_Icon.spriteName = "tongqian";
                    break;
                case 17:
                    m_Icon.spriteName = "banggong";
                    break;
                case 19:
                    m_Icon.spriteName = "shengwang";
                    break;
                case 20:
                    m_Icon.spriteName = "gongxun";
                    break;
            }
        }
        // A nonzero _OldPrice adds a struck-through label, using the [s] markup, that holds the
        // localized prefix and the old amount. A zero _OldPrice clears the label.
        if (mGoods.m_SuperGoods._OldPrice == 0)
        {
    	    if (m_Price != null)
    	    {
    	        m_Price.text = mGoods.m_SuperGoods._Price.ToString();
    	    }

            if (m_OldPrice != null)
                m_OldPrice.text = string.Empty;
        }
        else
        {
            if (m_Price != null)
            {
                m_Price.text = mGoods.m_SuperGoods._Price.ToString();
            }
            if (m_OldPrice != null)
                m_OldPrice.text = string.Format("[s]{0} {1}[/s]", GalsaTix.StringManagerParser.instance().GetStaticStringVal("OldPrice"), mGoods.m_SuperGoods._OldPrice);
        }

        // 货币不足时将价格红显
        int playerMoneyValue = MoneyManger.GetInstance().GetMoneyValue((Common.TConsumeType)mGoods.m_SuperGoods._Price_type);
        // The price turns LackRed when the player's balance in the goods' price type is below
        // _Price; an equal balance counts as enough.
        if (playerMoneyValue < mGoods.m_SuperGoods._Price)
        {
            if (m_Price != null)
            {
                m_Price.color = PkgSetting.LackRed;
            }
        }
        else
        {
            if (m_Price != null)
            {
                m_Price.color = PkgSetting.MainText;
            }
        }

	    // Time-limited goods show the remaining time instead of any buy requirement. The text is
	    // LackRed while the sale has not yet begun.
	    if (mGoods.m_SuperGoods._TimeLimited)
	    {
	        System.DateTime NowTime = DateTime.Now;
	        System.DateTime LimitEndTime = Common.ClientTime.GetDataTime(mGoods.m_SuperGoods._EndTime);
	        if (Common.ClientTime.GetSecondsSince1970() < mGoods.m_SuperGoods._BeginTime)
	        {
	            m_Desc.color = PkgSetting.LackRed;
	        }
	        else
	        {
	            m_Desc.color = PkgSetting.MainText;
	        }
	        // hourCount is the total number of hours until _EndTime. hour holds whole days, min2
	        // the whole hours left within the day, and min the minutes, which are shown only when
	        // hour is 0. Example: 50.5 hours gives hour 2 and min2 2; 5.75 hours gives hour 0,
	        // min2 5 and min 45.
	        double hourCount = (LimitEndTime - NowTime).TotalHours;
	        int hour = (int)(hourCount / 24);
	        int min2 = (int)(hourCount - (double)hour * 24);
	        int min = (int)((hourCount - min2) * 60);

	        if (hour >= 1)
	            m_Desc.text = string.Format("{0}{1}{2}{3}", hour, GalsaTix.StringManagerParser.instance().GetStaticStringVal("day"), min2, GalsaTix.StringManagerParser.instance().GetStaticStringVal("time_hour"));
	        else
	            m_Desc.text = string.Format("{0}{1}{2}{3}", min2, GalsaTix.StringManagerParser.instance().GetStaticStringVal("hour"), min, GalsaTix.StringManagerParser.instance().GetStaticStringVal("minutes"));
	    }
	    else if (mGoods.m_SuperGoods.isBuyable())
	    {
	        // All buy conditions are met, so no requirement text is shown.
	        m_Desc.text = string.Empty;
	    }
	    else if (mGoods.m_SuperGoods.getGoodsCondition() == Common.EGoodsConditon.VipLevel)
	    {
	        // The VIP requirement appears as a rich-label image tag built from the limit; a limit
	        // of 3 yields the image name vip3.
	        mStrBuilder.Length = 0;
	        mStrBuilder.Append(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition"));
	        mStrBuilder.AppendFormat( "<I=1,80,34>#vip:vip{0}</I>" , mGoods.m_SuperGoods.getGoodsLimit());
            m_Desc.text = mStrBuilder.ToString();
	    }
	    else if (mGoods.m_SuperGoods.getGoodsCondition() == Common.EGoodsConditon.CharLevel)
	    {
	        // The other requirement types join the localized prefix, an optional type label, the
	        // limit from getGoodsLimit and the localized level suffix.
	        m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + mGoods.m_SuperGoods.getGoodsLimit() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
	    }
	    else if (mGoods.m_SuperGoods.getGoodsCondition() == Common.EGoodsConditon.ImmortalLevel)
	    {
	        m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalLevel") + mGoods.m_SuperGoods.getGoodsLimit() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
	    }
	    else if (mGoods.m_SuperGoods.getGoodsCondition() == Common.EGoodsConditon.ImmortalShopLevel)
	    {
	        m_Desc.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Buy_Condition") + GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalShopLevel") + mGoods.m_SuperGoods.getGoodsLimit() + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl");
	    }
    }
    
    public override void SetSelect(bool state)
    {
    }
    private void OnClickBuyBtn()
    {
		if(SuperTradeManager.GetInstance().m_RefreshStore == null || SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl == null)
		{ 
			return ;
		}
		if(mGoods == null || mGoods.m_SuperGoods == null)
		{
			return;
		}
		
	    uint tempServerTime = Common.ClientTime.GetSecondsSince1970();
	    // When the buy conditions are not met, a notice naming the condition type and its limit is
	    // shown and nothing else happens. Otherwise the time and quantity checks run before the
	    // refresh_type branches.
	    if (!mGoods.m_SuperGoods.isBuyable())
	    {
	        switch (mGoods.m_SuperGoods.getGoodsCondition())
	        {
	            case Common.EGoodsConditon.CharLevel:
	                showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CharLevel"), mGoods.m_SuperGoods.getGoodsLimit());
	                break;
	            case Common.EGoodsConditon.VipLevel:
	                showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("VipLevel"), mGoods.m_SuperGoods.getGoodsLimit());
	                break;
	            case Common.EGoodsConditon.ImmortalLevel:
	                showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalLevel"), mGoods.m_SuperGoods.getGoodsLimit());
	                break;
	            case Common.EGoodsConditon.ImmortalShopLevel:
	                showBuyConditionNotice(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ImmortalShopLevel"), mGoods.m_SuperGoods.getGoodsLimit());
	                break;
	            default:
	                break;
	        }
	    }
	    else
	    {
	        if (mGoods.m_SuperGoods._TimeLimited)
	        {
	            // The sale window is inclusive at both ends: a click at exactly _BeginTime or
	            // _EndTime passes.
	            if (tempServerTime > mGoods.m_SuperGoods._EndTime || tempServerTime < mGoods.m_SuperGoods._BeginTime)
	            {
	                Common.MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_time_error"), string.Empty);
    	            return;
	            }
	        }
	        if (mGoods.m_SuperGoods._QuantityLimited)
	        {
	            // _MaxQuantity is checked only when _QuantityLimited is set; a zero maximum blocks
	            // the purchase with a message.
	            if (mGoods.m_SuperGoods._MaxQuantity == 0)
	            {
	                Common.MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("shop_quantity_zero"), string.Empty);
	                return;
	            }
	        }
	        
    	    // The branches below repeat Fill's sold-out rules, so a click on a row drawn as sold
    	    // returns without opening anything.
    	    if (SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.refresh_type == 0)
    	    {
                  if (mGoods.m_SuperGoods._LeftQuantity == 0)
                  {
                      return;
                  }
                  else
                  {
                      // The row index is stored in the manager before buy_panel opens, and the
                      // goods object is passed as the window argument.
                      SuperTradeManager.GetInstance().m_StoreBuyIndex = mIndex;
                      GameUIManager.instance.ShowWindow("buy_panel", true, mGoods);
                      
                  }
    	    }
    	    else if (SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.refresh_type == 3)
    	    {
    	        // Type 3 and the remaining types share Fill's stack rule, and nothing happens for
    	        // either when the sold marker widget is missing. Type 3 opens buy_panel directly,
    	        // while the other types ask for confirmation first.
    	        if (m_Sell != null)
    	        {
    	            if (mGoods.sold_out == 0)
    	            {
        	            if (mGoods.m_SuperGoods._LeftQuantity < 0)
        	            {
    	                    SuperTradeManager.GetInstance().m_StoreBuyIndex = mIndex;

    	                    GameUIManager.instance.ShowWindow("buy_panel", true, mGoods);
    	                }
    	                else
    	                {
    	                    if (mGoods.m_SuperGoods._LeftQuantity < mGoods.m_SuperGoods._StackSize)
    	                    {
    	                        return;
    	                    }
    	                    else
    	                    {
        	                    SuperTradeManager.GetInstance().m_StoreBuyIndex = mIndex;

    	                        GameUIManager.instance.ShowWindow("buy_panel", true, mGoods);
    	                    }
    	                }
    	            }
    	            else
    	            {
    	                return;
    	            }
    	        }
    	    }
    	    else
    	    {
    	        if (m_Sell != null)
    	        {
    	            if (mGoods.sold_out == 0)
    	            {
        	            if (mGoods.m_SuperGoods._LeftQuantity < 0)
        	            {
        	                // The confirmation text formats the localized OnConfirmStoreBuy string
        	                // with the price followed by the currency icon markup. Confirming
        	                // calls OnConfirmBuyBtn.
        	                string value = mGoods.m_SuperGoods._Price + GetPriceIcon();
        	                AffrimManager.GetInstance().WarningWords =  string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("OnConfirmStoreBuy"), value);
        	                AffrimManager.GetInstance().OnAffirmed = new Common.VoidDelegate(OnConfirmBuyBtn);
    	                    GameUIManager.instance.ShowWindow("affirm_panel", true, null);
    	                }
    	                else
    	                {
    	                    if (mGoods.m_SuperGoods._LeftQuantity < mGoods.m_SuperGoods._StackSize)
    	                    {
    	                        return;
    	                    }
    	                    else
    	                    {
    	                        string value = mGoods.m_SuperGoods._Price + GetPriceIcon();
    	                        AffrimManager.GetInstance().WarningWords =  string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("OnConfirmStoreBuy"), value);
    	                        AffrimManager.GetInstance().OnAffirmed = new Common.VoidDelegate(OnConfirmBuyBtn);
    	                        GameUIManager.instance.ShowWindow("affirm_panel", true, null);
    	                    }
    	                }
    	            }
    	            else
    	            {
    	                return;
    	            }
    	        }
    	    }
	    }
    }
    
    /// <summary>
    /// Maps the price type to a 34x34 rich-label icon tag for dialog text. Unlisted types, or a
    /// missing goods, give an empty string, so the price then shows without an icon.
    /// </summary>
    private string GetPriceIcon()
    {
        string iconFrameStr = string.Empty;
        if (mGoods == null || mGoods.m_SuperGoods == null)
        {
            return iconFrameStr;
        }
        switch (mGoods.m_SuperGoods._Price_type)
        {
            case 5:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:xianyu</I>";
                break;
            case 6:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                break;
            case 7:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:rongyu</I>";
                break;
            case 10:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:zhenqi</I>";
                break;
            case 8:
            case 14:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:tongqian</I>";
                break;
            case 17:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:banggong</I>";
                break;
            case 19:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:shengwang</I>";
                break;
            case 20:
                iconFrameStr = "<I=1,34,34>#ui_icon_1:gongxun</I>";
                break;
            default:
                break;
        }

        return iconFrameStr;
    }

    /// <summary>
    /// Runs later as the dialog callback. It reads the manager's store and mGoods as they are at
    /// confirmation time, then sends the shop id, this row's index, the price as unsigned and the
    /// store NPC id.
    /// </summary>
    void OnConfirmBuyBtn()
    {
        // 购买商品
        LorvoNor.MsgTrade.SendShopGoodsBuyRequest(
            (int)SuperTradeManager.GetInstance().m_RefreshStore.m_ShopTmpl.shop_id,
            mIndex,
            (uint)mGoods.m_SuperGoods._Price,
            (uint)SuperTradeManager.GetInstance().m_StoreNpcID);
    }
    /// <summary>
    /// Formats the localized BuyConditionNotice with {0} as the condition name and {1} as the
    /// limit, then shows the result as a message.
    /// </summary>
    private void showBuyConditionNotice(string typeString, int value)
    {
        mStrBuilder.Length = 0;
        mStrBuilder.AppendFormat(
           GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuyConditionNotice")
            , typeString , value);
        Common.MessageCodeMgr.GetInstance().ShowClauseText(mStrBuilder.ToString(),string.Empty);
    }
}
