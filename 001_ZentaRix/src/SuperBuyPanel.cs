/*
 * Purchase dialog for a single shop good: the player picks a quantity and the buy request goes
 * through SuperTradeManager. Before the panel is shown, callers set the static mShopType,
 * mGoodsSubType and mGoodsId, or leave a pending good in SuperTradeManager.mTempSuperGoods. OnShow
 * resolves the good, reads its price and currency, and derives mMaxQuantity from the player's
 * balance and the remaining stock. Every quantity change (+, -, max or typed input) goes through
 * trySetCommonValue, which clamps the value and redraws the total. Awake must have run before
 * OnShow does anything, and OnRemove drops the widget references and resets the price and limit
 * fields.
 */
using System.Text;
using UnityEngine;
using T3GameClient;
using BellaZo;

public class SuperBuyPanel : GameUIPanelBase
{
    /// <summary>
    /// Set at the end of Awake and cleared in OnRemove; OnShow returns at once while this is false.
    /// </summary>
    private bool mInitLized = false;
    private const int mMinQuantity = 0;
    /// <summary>
    /// Highest quantity the player may pick. OnShow computes it as balance divided by unit price,
    /// capped by remaining stock.
    /// </summary>
    private int mMaxQuantity = 1;
    private const int mMinBuyQuantity = 1;
    private const int mMaxBuyQuantity = 9999;
    private UIInput mInput;
    private UIGameItemEx2 mCurrentItem;
    private ExUIRichLabel mRLabelPrice;
    private ExUIRichLabel mRLabelTotalPrice;
    private StringBuilderEx mStrBuilder = new StringBuilderEx(32);

    private int mCurQuantity = 0;
    /// <summary>
    /// Unit price and its currency, held as the integer value of Common.TConsumeType; every total
    /// and balance check uses these two.
    /// </summary>
    private int mPrice= 0;
    private int mPriceType = 0;
    private ItemSheet mGoodsSheet;
    private ItemSheet mPriceSheet;
    /// <summary>
    /// These are static so callers can choose the good before the panel opens. OnShow overwrites
    /// mGoodsId with the resolved good's _ID, and buying forces mShopType to NewShop.
    /// </summary>
    static public Common.TSHOPTYPE mShopType = Common.TSHOPTYPE.Unknown;
    static public Common.GoodsSubTab mGoodsSubType;
    static public int mGoodsId = -1;
    static public Common.VoidDelegate OnVipAffirmed = null;
    /// <summary>
    /// Invoked once and then cleared when the panel is quit.
    /// </summary>
    static public Common.VoidDelegate OnVipCanceled = null;
    private UIButton mButtonPresent;
    private CSuperGoods superGoods;
    void Awake()
    {
		// All controls are looked up under Anchor/Window: lv1 holds the action buttons and lv2
		// holds the quantity controls, labels and icon.
		GameObject goSelectView = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
		//buy
		UIButton button = ObjectCommon.GetChildUIButton(goSelectView, "lv1/b1");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnButtonOkClicked);
        }

        //send
        mButtonPresent = ObjectCommon.GetChildUIButton(goSelectView, "lv1/b4");
        if(mButtonPresent!=null)
        {
            // The present button starts hidden; its handler only shows a message.
            mButtonPresent.gameObject.SetActive(false);
            EventDelegate.Set(mButtonPresent.onClick, OnButtonPresentedClicked);
        }
        UIButton buttonExit = ObjectCommon.GetChildUIButton(goSelectView, "lv1/b2");
        if (buttonExit != null)
        {
            EventDelegate.Set(buttonExit.onClick, OnButtonQuitClicked);
        }

        UIButton buttonmax = ObjectCommon.GetChildUIButton(goSelectView, "lv1/b3");
        if (buttonmax != null)
        {
            EventDelegate.Set(buttonmax.onClick, OnButtonMaxClicked);
        }

        UIButton buttonadd = ObjectCommon.GetChildUIButton(goSelectView, "lv2/b+");
        if (buttonadd != null)
        {
            EventDelegate.Set(buttonadd.onClick, OnButtonAddClicked);
        }

        UIButton buttonReduce = ObjectCommon.GetChildUIButton(goSelectView, "lv2/b-");
        if (buttonReduce != null)
        {
            EventDelegate.Set(buttonReduce.onClick, OnButtonReduceClicked);
        }

        mInput = ObjectCommon.GetChildComponent<UIInput>(goSelectView, "lv2/Input/ss1");
        if (mInput != null)
        {
            // Added rather than Set, so this stacks with any existing onChange callbacks; OnRemove
            // clears all of them.
            EventDelegate.Add(mInput.onChange, OnInputChanged);
        }

        GameObject itemIcon = ObjectCommon.GetChild(goSelectView, "lv2/it1", false);
        if (itemIcon != null)
        {
            // The icon slot gets a UIGameItemEx2 at runtime, and clicks on it open tooltips
            // through OnButtonIconClicked.
            mCurrentItem = itemIcon.AddComponent<UIGameItemEx2>();
            if (mCurrentItem != null)
            {
                mCurrentItem.SetOnClicked(OnButtonIconClicked);
            }
        }

        mRLabelPrice = ObjectCommon.GetChildRichLabel(goSelectView, "lv2/rl2");
        mRLabelTotalPrice = ObjectCommon.GetChildRichLabel(goSelectView, "lv2/rl3");

        mInitLized = true;
    }

    private void OnButtonIconClicked(UIGameItemEx2 currentItem)
    {
        // Up to two tooltips can open: first one for the bag item matching the icon's info, then
        // one for the goods sheet whenever mGoodsSheet is set.
        if (currentItem != null)
        {
            GameItemSlot bagItem = PlayerInvManager.Instance.GetItem(currentItem.GetInfo());
            if (bagItem != null)
            {
                ItemSheet sheet = bagItem.GetSheet();
                if (sheet != null)
                {
                    GameUITooltip.ShowTextEx(sheet.GetDefaultToolTip(), string.Empty, Common.TItemClass.White, null, true);
                }
            }
        }
        if(mGoodsSheet!=null)
        {
            Singleton<CommonTipsManager>.Instance.ShowItemToolTip(mGoodsSheet, ShowTipsType.STT_ItemSheet);
        }
    }

    void OnButtonPresentedClicked()
    {
        Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("SERVICE_NOT_OPEN");
    }

	public override void OnClose()
	{
	}

    public override void OnRemove()
    {
        // Clearing the flag makes OnShow do nothing until Awake runs again.
        mInitLized = false;

        if (mInput != null)
        {
            mInput.onChange.Clear();
        }
        mInput = null;

        if(mCurrentItem!=null)
        {
            mCurrentItem.Clear();
        }
        mCurrentItem = null;
        mRLabelPrice = null;
        mRLabelTotalPrice = null;
        mMaxQuantity = 1;
        mPrice = 0;
        mGoodsSheet = null;
        mPriceSheet = null;

        mButtonPresent = null;
    }

    public override void OnShow(object showParam = null)
    {
        if (!mInitLized)
            return;

        //查找物品信息
        // 特殊处理：处于推送中的item直接使用推送中的item
        if (SuperTradeManager.Instance.mTempSuperGoods != null)
        {
            superGoods = SuperTradeManager.Instance.mTempSuperGoods;
            // Clearing the pending good makes it one-shot: the next OnShow falls back to the
            // lookup by shop type, sub-tab and id.
            SuperTradeManager.Instance.mTempSuperGoods = null;
        }
        else
        {
            //针对一般情况，去super trade manager里面找
            superGoods = SuperTradeManager.Instance.GetGoods(mShopType, mGoodsSubType, mGoodsId);
        }


        // When no good is found, the panel closes through the quit path, which also fires
        // OnVipCanceled, instead of showing stale data.
        if(superGoods==null)
        {
            OnButtonQuitClicked();
            return;
        }
        // Written back to the static id so that buying targets the resolved good, including a
        // pending one.
        mGoodsId = superGoods._ID;

        ItemSheet sheet = SheetManager.Instance.GetItemSheet(superGoods._GoodsSheet);
        // A missing sheet stops here, before the price, currency and quantity are set up.
        if(sheet == null)
        {
            return;
        }
        mGoodsSheet = sheet;
        mPrice = superGoods._Price;
        mPriceType = (int)superGoods._Price_type;

        if (mCurrentItem != null)
        {
            mCurrentItem.SetSheet(sheet, false);
        }

        UserEntity entity = EntityManager.Instance.GetUserEntity();

        int ownTotalValue = 0;

        // Each currency reads the player's own balance and writes the unit price after that
        // currency's icon markup. Prestige and guild contribution come from the user entity and
        // stay 0 without one. An unknown currency gives 0 and leaves the price label unchanged.
        switch (superGoods._Price_type)
        {
            case (uint)Common.TConsumeType.Bound_Money:
                ownTotalValue = MoneyManger.Instance.GetMoneyValue(T3GameClient.T3MoneyType.BOUND_MONEY);
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + superGoods._Price;
                break;
            case (uint)Common.TConsumeType.Money:
                ownTotalValue = MoneyManger.Instance.GetMoneyValue(T3GameClient.T3MoneyType.UNBOUND_MONEY);
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + superGoods._Price;
                break;
            case (uint)Common.TConsumeType.Bound_YuanBao:
                ownTotalValue = MoneyManger.Instance.GetMoneyValue(T3GameClient.T3MoneyType.BOUND_YUANBAO);
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>" + superGoods._Price;
                break;
            case (uint)Common.TConsumeType.YuanBao:
                ownTotalValue = MoneyManger.Instance.GetMoneyValue(T3GameClient.T3MoneyType.UNBOUND_YUANBAO);
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:xianyu</I>" + superGoods._Price;
                break;
            case (uint)Common.TConsumeType.Prestige:
                if (entity!=null)
                    ownTotalValue = (int)entity.mPvPHonor;
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:rongyu</I>" + superGoods._Price;
                break;
            case (uint)Common.TConsumeType.GuildContribution:
                if (entity!=null)
                    ownTotalValue = entity.GetGuildContribution();
                if (mRLabelPrice != null)
                    mRLabelPrice.text = "<I=1,34,34>#ui_icon_1:banggong</I>" + superGoods._Price;
                break;
            default:
                ownTotalValue = 0;
                break;
        }

        //拥有的货币不足单价
        if(ownTotalValue < superGoods._Price)
        {
            // Red when even a single unit is unaffordable.
            if (mRLabelPrice != null)
                mRLabelPrice.color = PkgSetting.LackRed;
        }
        else
        {
            if (mRLabelPrice != null)
                mRLabelPrice.color = PkgSetting.MainText;
        }

        // For bound YuanBao prices the maximum also counts unbound YuanBao, while the colour test
        // above used only the bound balance.
        if (superGoods._Price_type == (uint)Common.TConsumeType.Bound_YuanBao)
        {
            ownTotalValue += MoneyManger.Instance.GetMoneyValue(T3GameClient.T3MoneyType.UNBOUND_YUANBAO);
        }
        // Integer division: 250 owned at a price of 30 gives 8.
        mMaxQuantity = ownTotalValue / superGoods._Price;

        // The stock cap applies only when the good has a total or per-player limit; for example,
        // funds for 8 with 3 left gives 3.
        if(superGoods._MaxQuantity>0 || superGoods._PerQuantity>0)
        {
            if(mMaxQuantity > superGoods._LeftQuantity)
            {
                mMaxQuantity = superGoods._LeftQuantity;
            }
        }

        // Starts at 1 even when mMaxQuantity is 0, because trySetCommonValue turns any
        // out-of-range value into 1.
        trySetCommonValue(1);
    }

    void OnButtonOkClicked()
    {
        // CheckOk shows a currency-specific prompt and returns false when the total exceeds the
        // balance. For bound YuanBao it passes OnOkClicked as the WantConsume callback.
        if (!CheckOk())
        {
            return;
        }

        // An out-of-range quantity shows the top-limit message instead of buying; the panel closes
        // in both cases.
        if (mCurQuantity >= 1 && mCurQuantity <=mMaxQuantity)
        {
            // Purchases always go out as NewShop, whatever shop type opened the panel.
            mShopType = Common.TSHOPTYPE.NewShop;
            SuperTradeManager.Instance.BuyGoods(mShopType, mGoodsId, (uint)mCurQuantity);
        }
        else
        {
            Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsTopLimit");
        }
        GameUIManager.instance.CloseWindowToRollback("mallbuy_panel");
    }

    void OnButtonQuitClicked()
    {
        if(OnVipCanceled!=null)
        {
            OnVipCanceled();
            OnVipCanceled = null;
        }
        GameUIManager.instance.CloseWindowToRollback("mallbuy_panel");
    }

    void OnButtonAddClicked()
    {
        // At the cap, the message depends on whether one more unit is affordable. With price 30,
        // quantity 8 and balance 250, 270 is needed, so it reports not enough money; otherwise it
        // reports the top limit.
        if (mCurQuantity + 1 > mMaxQuantity)
        {
            int total = mPrice * (mCurQuantity + 1);
            int numHeld = MoneyManger.Instance.GetMoneyValue((Common.TConsumeType)mPriceType);
            if(numHeld<total)
            {
                Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsNotFullMoney");
            }
            else
            {
                Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsTopLimit");
            }            
            return;
        }
        trySetCommonValue(mCurQuantity + 1);
    }

    void OnButtonReduceClicked()
    {
        // Quantity never drops below 1; reducing from 1 shows a message instead.
        if(mCurQuantity - 1 <= 0)
        {
            Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsNotZero");
            return;
        }

        trySetCommonValue(mCurQuantity - 1);
    }
    void OnButtonMaxClicked()
    {
        // Already at the maximum: the same two messages as for +, chosen by whether one more unit
        // is affordable.
        if (mCurQuantity == mMaxQuantity)
        {
            int total = mPrice * (mCurQuantity + 1);
            int numHeld = MoneyManger.Instance.GetMoneyValue((Common.TConsumeType)mPriceType);
            if(numHeld<total)
            {
                Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsNotFullMoney");
            }
            else
            {
                Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MallBuyIsTopLimit");
            }            
            return;
        }
        // Jumps to 10 from below 10, otherwise adds 10, then clamps to mMaxQuantity. So 3 becomes
        // 10 and 14 becomes 24, or 20 when the maximum is 20.
        if(mCurQuantity < 10)
        {
            mCurQuantity = 10;
        }
        else
        {
            mCurQuantity = mCurQuantity + 10;
        }
        if(mCurQuantity > mMaxQuantity)
        {
            mCurQuantity = mMaxQuantity;
        }
        trySetCommonValue(mCurQuantity);
    }
    void OnInputChanged()
    {
        int inputValue = 0;
        // UIInput.current is the input that fired onChange. Non-numeric text or 0 clears the field
        // and leaves mCurQuantity unchanged, and a value above the maximum is written back as the
        // maximum.
        bool result = int.TryParse(UIInput.current.value, out inputValue);
        if(!result || inputValue == 0)
        {
            UIInput.current.value = string.Empty;
            return;
        }

        if (inputValue > mMaxQuantity)
        {
            inputValue = mMaxQuantity;
            UIInput.current.value = inputValue.ToString();
        }        

        // A negative value reaches trySetCommonValue, which turns it into 1.
        trySetCommonValue(inputValue);
    }
    void CanNotAffordNotice(int quantity)
    {
        // Only a quantity of 0 opens the charge prompt; any other value does nothing.
        if (quantity == 0)
        {
            AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Blue_Stone"), OnShowChargePanel, null, Common.TConsumeFunction.None);
            return;
        }
    }

    void OnShowChargePanel()
    {
        ChargeManager.Instance.Go2Charge();
    }

    private bool CheckOk()
    {
        // Compares mPrice × mCurQuantity with the balance looked up by mPriceType alone, so for
        // bound YuanBao this test ignores the unbound balance that OnShow counted.
        int total = mPrice * mCurQuantity;
        int numHeld = MoneyManger.Instance.GetMoneyValue((Common.TConsumeType)mPriceType);
        if (numHeld < total)
        {
            switch (mPriceType)
            {
                case (int)Common.TConsumeType.Bound_Money:
                    Singleton<Common.MessageCodeMgr>.Instance.ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("xiuxian_money_not_enough"), string.Empty);
                    break;
                case (int)Common.TConsumeType.Money:
                    Singleton<Common.MessageCodeMgr>.Instance.ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("xiuxian_money_not_enough"), string.Empty);
                    break;
                case (int)Common.TConsumeType.Bound_YuanBao:
                    // Bound YuanBao hands the total to VItemManager with OnOkClicked as the
                    // callback, whereas plain YuanBao offers the charge panel.
                    VItemManager.Instance.WantConsume(Common.TConsumeFunction.enBuyBYBGoods, total, OnOkClicked, null, null, false, null, 0);
                    break;
                case (int)Common.TConsumeType.YuanBao:
                    AffrimManager.Instance.ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Blue_Stone"), OnShowChargePanel, null, Common.TConsumeFunction.None);
                    break;
                case (int)Common.TConsumeType.Prestige:
                    Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("NO_PVP_HONOR");
                    break;
                case (int)Common.TConsumeType.GuildContribution:
                    Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("MALL_NO_CONTRIBUTE");
                    break;
                default:
                    // Accessed without the null check used elsewhere, so an unknown currency needs
                    // the total label to exist.
                    mRLabelTotalPrice.text = string.Empty;
                    break;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sends the same request as the direct buy path but does not recheck the quantity range.
    /// </summary>
    void OnOkClicked()
    {
        mShopType = Common.TSHOPTYPE.NewShop;
        SuperTradeManager.Instance.BuyGoods(mShopType, mGoodsId, (uint)mCurQuantity);
        GameUIManager.instance.CloseWindowToRollback("mallbuy_panel");
    }

    /// <summary>
    /// Single place that commits a quantity. Anything above mMaxQuantity or below 1 becomes 1, not
    /// the nearest bound, and then the input text, total label and its colour are refreshed. For
    /// example, price 30 and quantity 4 shows 120, in red if the balance is under 120.
    /// </summary>
    private void trySetCommonValue(int quantity)
    {
        if (quantity > mMaxQuantity || quantity < 1)
        {
            quantity = 1;
        }

        mCurQuantity = quantity;

        // mInput is used without a null check, so this may only run after Awake has found the
        // input.
        mInput.value = mCurQuantity.ToString();
        
        int total = mPrice * mCurQuantity;

        int numHeld = MoneyManger.Instance.GetMoneyValue((Common.TConsumeType)mPriceType);

        switch (mPriceType)
        {
            case (int)Common.TConsumeType.Bound_Money:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + total;
                break;
            case (int)Common.TConsumeType.Money:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + total;
                break;
            case (int)Common.TConsumeType.Bound_YuanBao:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>" + total;
                break;
            case (int)Common.TConsumeType.YuanBao:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:xianyu</I>" + total;
                break;
            case (int)Common.TConsumeType.Prestige:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:rongyu</I>" + total;
                break;
            case (int)Common.TConsumeType.GuildContribution:
                if (mRLabelTotalPrice != null)
                    mRLabelTotalPrice.text = "<I=1,34,34>#ui_icon_1:banggong</I>" + total;
                break;
            default:
                mRLabelTotalPrice.text= string.Empty;
                break;
        }

        if(numHeld < total)
        {
            if (mRLabelTotalPrice != null)
                mRLabelTotalPrice.color = PkgSetting.LackRed;
        }
        else
        {
            if (mRLabelTotalPrice != null)
                mRLabelTotalPrice.color = PkgSetting.MainText;
        }
    }
}
