/*
 * Drives one purchasable card. SetIndex resolves a catalogue entry by position once and remembers
 * its corn idx; after that, everything is read from NewComerFoundationManager by that idx. Flush
 * fills the name, old and new price, icon, requirement tip and a charge progress bar, then sets
 * the buy button from the entry's buy state. A buy click goes through a confirmation or a
 * go-to-charge prompt before BuyNewComerFoundation is called, and two preview buttons open a
 * preview window for the entry. The card redraws whenever GENewComerFoundation fires; the handler
 * is registered in Awake and removed in OnRemove.
 */
using System;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using Common;

class UINewComerFoundationItem : TempPanelBase {
    /// <summary>
    /// Catalogue idx of the shown entry. It stays 0 until SetIndex finds an entry, and every lookup
    /// and request uses it.
    /// </summary>
    private uint m_CornIdx = 0;

    SimpleIcon mIcon = null;
    UILabel mLabelName = null;
    ExUIRichLabel mLabelOldPrice = null;
    ExUIRichLabel mLabelPrice = null;
    ExUIRichLabel mLabelStaticTips = null;
    UIButton mBtn = null;
    UISlider mProgressBar = null;
    UILabel mProgressText = null;

    void Awake() {
        mLabelName = ObjectCommon.GetChildUILabel(gameObject, "Name");
        if (mLabelName != null) {
            mLabelName.text = string.Empty;
        }
        mLabelPrice = ObjectCommon.GetChildRichLabel(gameObject, "p4/Label1");
        if (mLabelPrice != null) {
            mLabelPrice.text = string.Empty;
        }
        mLabelOldPrice = ObjectCommon.GetChildRichLabel(gameObject, "p4/Label2");
        if (mLabelOldPrice != null) {
            mLabelOldPrice.text = string.Empty;
        }
        mLabelStaticTips = ObjectCommon.GetChildRichLabel(gameObject, "rl3");
        if (mLabelStaticTips != null) {
            mLabelStaticTips.text = string.Empty;
        }
        // The icon component is attached to child ss1 and given that child's sliced sprite to draw
        // into.
        mIcon = ObjectCommon.AddChildComponent<SimpleIcon>(gameObject, "ss1");
        if (mIcon != null) {
            mIcon.mSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss1");
        }
        mBtn = ObjectCommon.GetChildUIButton(gameObject, "Btn1");
        if (mBtn != null) {
            EventDelegate.Set(mBtn.onClick, OnPurchaseClick);
        }
        // Btn2 and Btn0 both open the same preview.
        var btnShow = ObjectCommon.GetChildUIButton(gameObject, "Btn2");
        if (btnShow != null) {
            EventDelegate.Set(btnShow.onClick, OnShowClick);
        }
        btnShow = ObjectCommon.GetChildUIButton(gameObject, "Btn0");
        if (btnShow != null) {
            EventDelegate.Set(btnShow.onClick, OnShowClick);
        }

        // The progress bar and text are optional; Flush skips whichever is missing.
        mProgressBar = ObjectCommon.GetChildUISlider(gameObject, "bar");
        mProgressText = ObjectCommon.GetChildUILabel(gameObject, "l_number");

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnRemove() {
        mLabelOldPrice = null;
        mLabelPrice = null;
        mLabelStaticTips = null;
        mProgressBar = null;
        mProgressText = null;
        mBtn = null;
        if (mIcon != null) {
            mIcon.ClearIcon();
        }
        mIcon = null;

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewComerFoundation, OnNewComerFoundationChange);
    }

    public override void OnShow(object showParam = null) {
    }

    public override void OnClose() {
    }

    /// <summary>
    /// Releases the icon and drops the label references. Flush then skips those parts, while the
    /// name, progress and button still update.
    /// </summary>
    public void Clear() {
        if(mIcon != null)
        {
            mIcon.ClearIcon();
        }
        mIcon = null;
        mLabelOldPrice = null;
        mLabelPrice = null;
        mLabelStaticTips = null;
    }

    /// <summary>
    /// Position is turned into an idx only here. If no entry exists at the index, the idx keeps its
    /// previous value and nothing is drawn.
    /// </summary>
    public void SetIndex(int index) {
        PBOneNewRoleCorn newRoleCorn = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationContentByIndex(index);
        if (newRoleCorn == null) {
            return;
        }
        m_CornIdx = newRoleCorn.idx;
        Flush();
    }

    /// <summary>
    /// Every part is redrawn from manager data, so Flush can run any number of times. A missing
    /// entry leaves the card as it is.
    /// </summary>
    public void Flush() {
        PBOneNewRoleCorn newRoleCorn = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationContentByCornIdx(m_CornIdx);
        if (newRoleCorn == null) {
            return;
        }
        if (mLabelName != null) {
            mLabelName.text = newRoleCorn.name;
        }
        if (mLabelOldPrice != null) {
            string oldPriceText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BowlItemOldPrice");
            mLabelOldPrice.text = String.Format(oldPriceText, ClientRTextSupport.GetMoneyRTextEx(TConsumeType.UnBoundYuanBao, (int)newRoleCorn.old_price));
        }
        if (mLabelPrice != null) {
            string priceText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BowlItemPrice");
            mLabelPrice.text = String.Format(priceText, ClientRTextSupport.GetMoneyRTextEx(TConsumeType.UnBoundYuanBao, (int)newRoleCorn.price));
        }
        if (mIcon != null) {
            mIcon.SetIcon(NewComerFoundationManager.GetAtlas(newRoleCorn),
                NewComerFoundationManager.GetIcon(newRoleCorn), false);
        }
        if (mLabelStaticTips != null) {
            string staticTips = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BowlStaticTips");
            mLabelStaticTips.text = String.Format(staticTips, ClientRTextSupport.GetMoneyRTextEx(TConsumeType.UnBoundYuanBao, (int)newRoleCorn.cond_value));
        }

        // Progress is charge points over the entry's cond_value. For example, 300 of 1000 shows
        // "300/1000" and a bar at 0.3; a cond_value of 0 shows a full bar.
        int chargePoint = Singleton<NewComerFoundationManager>.GetInstance().GetChargePoint();
        int maxChargePoint = (int)newRoleCorn.cond_value;
        if (mProgressText != null) {
            mProgressText.text = String.Format("{0}/{1}", chargePoint.ToString(), maxChargePoint.ToString());
        }
        if (mProgressBar != null) {
            mProgressBar.value = maxChargePoint > 0 ? 1.0f * chargePoint / maxChargePoint : 1.0f;
        }

        OnSetPurchaseBtnState();
    }

    /// <summary>
    /// Also passed as the cancel action of every prompt below, so closing a prompt re-applies the
    /// button state. CanBuy enables the button; HasBuy and Cannot disable it; any other state hides
    /// it, and no code here shows it again. A missing buy record leaves the button unchanged.
    /// </summary>
    void OnSetPurchaseBtnState() {
        if (mBtn == null) {
            return;
        }
        PBNewRoleBuyState buyState = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationBuyStatusByCornIdx(m_CornIdx);
        if (buyState == null) {
            return;
        }
        switch (buyState.buy_state) {
            case enNewRoleBuyState.enNewRoleBuyState_CanBuy:
                mBtn.isEnabled = true;
                break;
            case enNewRoleBuyState.enNewRoleBuyState_HasBuy:
            case enNewRoleBuyState.enNewRoleBuyState_Cannot:
                mBtn.isEnabled = false;
                break;
            default:
                mBtn.gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Reads both the entry and its buy state at click time; if either is missing, the click is
    /// ignored.
    /// </summary>
    void OnPurchaseClick() {
        PBOneNewRoleCorn newRoleCorn = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationContentByCornIdx(m_CornIdx);
        PBNewRoleBuyState buyState = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationBuyStatusByCornIdx(m_CornIdx);
        if (newRoleCorn == null || buyState == null) {
            return;
        }
        string alertContent = string.Empty;
        // In the Cannot state the player lacks the charge requirement: the prompt quotes
        // cond_value, and its confirm action opens charging.
        if (buyState.buy_state == enNewRoleBuyState.enNewRoleBuyState_Cannot) {
            string notEnoughText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NewComerFoundationNotEnoughTips");
            alertContent = String.Format(notEnoughText, ClientRTextSupport.GetMoneyRTextEx(TConsumeType.UnBoundYuanBao, (int)newRoleCorn.cond_value));
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(alertContent, OnNotEnoughAffrimed, OnSetPurchaseBtnState, TConsumeFunction.None);
            return;
        }
        // 确认
        if (buyState.buy_state == enNewRoleBuyState.enNewRoleBuyState_CanBuy) {
            // Funds are checked before confirming; too little money shows the charge prompt
            // instead of the purchase confirmation.
            long bound_yuanbao = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
            if (bound_yuanbao < newRoleCorn.price) {
                string noMony = GalsaTix.StringManagerParser.instance().GetStaticStringVal("No_Blue_Stone");
                Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(noMony, OnNotEnoughAffrimed, OnSetPurchaseBtnState, TConsumeFunction.None);
                return;
            }
            string purchaseText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NewComerFoundationPurchaseTips");
            alertContent = String.Format(purchaseText, ClientRTextSupport.GetMoneyRTextEx(TConsumeType.UnBoundYuanBao, (int)newRoleCorn.price), newRoleCorn.name);
            // Confirming sends the purchase through OnPurchaseAffrimed, which looks the entry up
            // again.
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(alertContent, OnPurchaseAffrimed, OnSetPurchaseBtnState, TConsumeFunction.None);
            return;
        }
        // Reached only in states other than Cannot and CanBuy, where the purchase is requested
        // without a prompt.
        Singleton<NewComerFoundationManager>.GetInstance().BuyNewComerFoundation(newRoleCorn.idx);
   }

    void OnPurchaseAffrimed() {
        PBOneNewRoleCorn newRoleCorn = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationContentByCornIdx(m_CornIdx);
        if (newRoleCorn == null) {
            return;
        }
        Singleton<NewComerFoundationManager>.GetInstance().BuyNewComerFoundation(newRoleCorn.idx);
    }

    void OnNotEnoughAffrimed() {
        if (Singleton<ChargeManager>.GetInstance() != null) {
            Singleton<ChargeManager>.GetInstance().Go2Charge();
        }
    }

    void OnShowClick() {
        PBOneNewRoleCorn newRoleCorn = Singleton<NewComerFoundationManager>.GetInstance().GetNewComerFoundationContentByCornIdx(m_CornIdx);
        if (newRoleCorn == null) {
            return;
        }
        // Passes the catalogue entry itself as the parameter of the preview window.
        GameUIManager.instance.ShowWindow("jvbaopen_yulan_panel", true, newRoleCorn, null);
    }

    /// <summary>
    /// Redraws on every activity change, including responses about other entries, since all cards
    /// read the same records.
    /// </summary>
    private void OnNewComerFoundationChange(ClientEvent evt) {
        Flush();
    }
}
