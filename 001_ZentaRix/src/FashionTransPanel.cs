/*
 * Drives the fashion transfer panel. The player picks a main and a vice fashion item from the bag,
 * and the panel shows the resulting target item and the transfer price. It then validates the pair
 * and sends the transfer request. The two inventory locations mMainInvLoc and mViceInvLoc are the
 * shared state: every Flush method re-reads the items from PlayerInvManager through them, and null
 * means that side is empty. Awake wires the widgets and subscribes to the transfer-success event,
 * and OnRemove unsubscribes it. A success event clears both locations and redraws the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Panel built on TempPanelBase; OnShow, OnClose and OnRemove are the overridden lifecycle hooks,
/// and Awake does the one-time widget lookup.
/// </summary>
internal class FashionTransPanel : TempPanelBase
{
    UILabel mLabPriceTQ;//消耗通券
    UILabel mLabPriceYB;//消耗元宝
    UILabel mLabPriceXQ;//消耗灵晶
    UIGameItemEx2 mItmMain;//主体时装
    UIGameItemEx2 mItmVice;//副体时装
    UIGameItemEx2 mItmTarget;//目标时装
    UIButton mBtnTrans;//转移按钮

    UILabel mMainLabel;//主体时装名称
    UILabel mViceLabel;//副体时装名称
    UILabel mTargetLabel;//目标时装名称

    AudioSource mSuccessAudio;
    /// <summary>
    /// Bag location of the chosen main fashion, set only after OnMainFashSelectd accepts an item;
    /// null means no main item is chosen.
    /// </summary>
    public INVENTORY.TInvLocation mMainInvLoc;
    /// <summary>
    /// Bag location of the chosen vice fashion, set only after OnViceFashSelectd accepts an item;
    /// null means no vice item is chosen.
    /// </summary>
    public INVENTORY.TInvLocation mViceInvLoc;

    UILabel mMainFashionLabel;
    UILabel mViceFashionLabel;

    private void Awake()
    {
        // Each lookup is null-checked before a handler is attached, so a prefab missing a child
        // still opens without throwing.
        mBtnTrans = ObjectCommon.GetChildUIButton(gameObject, "b_ok");
        if (mBtnTrans != null)
            EventDelegate.Set(mBtnTrans.onClick, onClickTrans);

        // The three item slots are added as UIGameItemEx2 components on existing children rather
        // than fetched, and each gets its own click handler.
        mItmMain = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "zb/it0");
        if (mItmMain != null)
            mItmMain.SetOnClicked(OnSelectMainFashionClick);

        mMainFashionLabel = ObjectCommon.GetChildUILabel(gameObject, "zb/l_tips0");

        mItmVice = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "zb/it1");
        if (mItmVice != null)
            mItmVice.SetOnClicked(OnSelectViceFashionClick);

        mViceFashionLabel = ObjectCommon.GetChildUILabel(gameObject, "zb/l_tips1");

        mItmTarget = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "zb/it3");
        if (mItmTarget != null)
            mItmTarget.SetOnClicked(OnShowTipClick);

        // The success sound source is enabled here but stopped in OnShow, so it plays only when
        // OnFashTransSuccess starts it.
        mSuccessAudio = ObjectCommon.GetChildComponent<AudioSource>(gameObject, "music/m_monster");
        if (null != mSuccessAudio)
            mSuccessAudio.enabled = true;

        mLabPriceTQ = ObjectCommon.GetChildUILabel(gameObject, "Label1");
        mLabPriceYB = ObjectCommon.GetChildUILabel(gameObject, "Label2");
        mLabPriceXQ = ObjectCommon.GetChildUILabel(gameObject, "Label3");

        mMainLabel = ObjectCommon.GetChildUILabel(gameObject, "l_name0");
        mViceLabel = ObjectCommon.GetChildUILabel(gameObject, "l_name1");
        mTargetLabel = ObjectCommon.GetChildUILabel(gameObject, "l_name2");

        // Registration is paired with RemoveProcessFunction in OnRemove; without that removal the
        // handler would stay subscribed after the panel is gone.
        ClientEventManager.Instance.AddProcessFunction(Common.GameEventID.GEFahsTransSuccess, OnFashTransSuccess);
    }

    public override void OnShow(object showParam = null)
    {
        // Name labels are cleared and hints shown before the flushes, because the flushes only
        // write names for slots that still resolve to an item.
        ClearTipsLabel();
        FlushItems();
        FlushPrice();
        if (null != mSuccessAudio)
            mSuccessAudio.Stop();
    }

    /// <summary>
    /// Opens a tooltip for the target item; it does nothing unless both locations are set, both
    /// resolve to items and FashionTransManager returns a target sheet.
    /// </summary>
    private void OnShowTipClick(UIGameItemEx2 currentSelect)
    {
        if (mMainInvLoc == null || mViceInvLoc == null)
            return;

        GameItemSlot mainItem = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        GameItemSlot viceItem = PlayerInvManager.Instance.GetItem(mViceInvLoc);

        if (mainItem == null || viceItem == null)
            return;

        BellaZo.ItemSheet targetSheet = FashionTransManager.Instance.GetTransTarget(mainItem, viceItem);
        if (targetSheet == null)
            return;

        if(targetSheet != null)
            CommonTipsManager.Instance.ShowItemToolTip(targetSheet as BellaZo.ItemSheet);
    }

    /// <summary>
    /// Drops both selections so the next OnShow starts empty; FlushTargeItem then clears the target
    /// slot and FlushPrice resets all three prices to 0.
    /// </summary>
    public override void OnClose()
    {
        if (mMainInvLoc != null)
            mMainInvLoc = null;

        if (mViceInvLoc != null)
            mViceInvLoc = null;

        FlushItems();
        FlushPrice();
    }

    public override void OnRemove()
    {
        // Unsubscribes first so a late success event cannot reach the widgets that are released
        // below.
        ClientEventManager.Instance.RemoveProcessFunction(Common.GameEventID.GEFahsTransSuccess, OnFashTransSuccess);
        mLabPriceTQ = null;
        mLabPriceYB = null;
        mLabPriceXQ = null;
        if (mItmMain != null)
            mItmMain.Clear();
        mItmMain = null;

        if (mItmVice != null)
            mItmVice.Clear();
        mItmVice = null;

        if (mItmTarget != null)
            mItmTarget.Clear();
        mItmTarget = null;
        mBtnTrans = null;

        mMainLabel = null;
        mViceLabel = null;
        mTargetLabel = null;

        if (mMainInvLoc != null)
            mMainInvLoc = null;

        if (mViceInvLoc != null)
            mViceInvLoc = null;

        FlushItems();
        FlushPrice();
    }

    /// <summary>
    /// Shows the main item in its slot, or clears the slot when bFlush is false or the location has
    /// no item with a sheet.
    /// </summary>
    void FlushMainItem(bool bFlush = true)
    {
        if (mItmMain == null)
            return;
        if (!bFlush)
        {
            mItmMain.Clear();
            return;
        }

        GameItemSlot item = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        if (item == null || item.GetSheet() == null)
        {
            mItmMain.Clear();
            return;
        }
        mItmMain.SetInfo(mMainInvLoc);

        // The displayed name comes from SheetManager by the item's sheet id; the label is left
        // unchanged if that lookup is not an ItemSheet.
        BellaZo.ItemSheet itemSheet = SheetManager.Instance.GetSheetByID(item.GetSheetID()) as BellaZo.ItemSheet;
        if (itemSheet != null && mMainLabel != null)
            mMainLabel.text = itemSheet.m_Name;
    }

    void FlushViceItem(bool bFlush = true)
    {
        if (mItmVice == null)
            return;
        if (!bFlush)
        {
            mItmVice.Clear();
            return;
        }

        GameItemSlot item = PlayerInvManager.Instance.GetItem(mViceInvLoc);
        if (item == null || item.GetSheet() == null)
        {
            mItmVice.Clear();
            return;
        }
        mItmVice.SetInfo(mViceInvLoc);

        BellaZo.ItemSheet itemSheet = SheetManager.Instance.GetSheetByID(item.GetSheetID()) as BellaZo.ItemSheet;
        if (itemSheet != null && mViceLabel != null)
            mViceLabel.text = itemSheet.m_Name;
    }

    /// <summary>
    /// Target preview: cleared when either side is unchosen; otherwise filled with the sheet
    /// FashionTransManager.GetTransTarget derives from the two items.
    /// </summary>
    void FlushTargeItem()
    {
        if (mItmTarget == null)
            return;

        if (mMainInvLoc == null || mViceInvLoc == null)
        {
            mItmTarget.Clear();
            return;
        }

        GameItemSlot mainItem = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        GameItemSlot viceItem = PlayerInvManager.Instance.GetItem(mViceInvLoc);

        // If either location resolves to no item, or no target sheet exists, the method returns
        // with the target slot left as it was.
        if (mainItem == null || viceItem == null)
            return;

        BellaZo.ItemSheet targetSheet = FashionTransManager.Instance.GetTransTarget(mainItem, viceItem);
        if (targetSheet == null)
            return;

        mItmTarget.SetSheet(targetSheet);
        if (mTargetLabel != null)
            mTargetLabel.text = targetSheet.m_Name;
    }

    void FlushItems()
    {
        FlushMainItem();
        FlushViceItem();
        FlushTargeItem();
    }

    /// <summary>
    /// Only the first price label is ever filled; the method is skipped entirely when that label is
    /// missing. The other two labels change only through ClearPrice.
    /// </summary>
    void FlushPrice()
    {
        if (mLabPriceTQ == null)
            return;

        if (mMainInvLoc == null || mViceInvLoc == null)
        {
            ClearPrice();
            return;
        }

        int price = 0;
        GameItemSlot mainItem = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        GameItemSlot viceItem = PlayerInvManager.Instance.GetItem(mViceInvLoc);

        if (mainItem == null || viceItem == null)
        {
            ClearPrice();
            return;
        }

        // ComputeTransPrice reports whether this pair has a price; false resets all three labels
        // to 0 rather than showing a partial value.
        if (!FashionTransManager.Instance.ComputeTransPrice(mainItem, viceItem, out price))
        {
            ClearPrice();
            return;
        }
        // The int is turned into text by concatenation, e.g. a price of 1200 shows as "1200".
        mLabPriceTQ.text = price + string.Empty;

        EmphasizeButton();
    }

    /// <summary>
    /// Re-reads both items and resets the price when either is missing. It stops when both share a
    /// slot, either lacks a sheet, or their m_ItemType values differ; otherwise it computes the
    /// price and reads the unbound money balance.
    /// </summary>
    void EmphasizeButton()
    {
        if (mBtnTrans == null)
            return;

        GameItemSlot mainItem = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        GameItemSlot viceItem = PlayerInvManager.Instance.GetItem(mViceInvLoc);

        if (mainItem == null || viceItem == null)
        {
            ClearPrice();
            return;
        }

        if (mainItem.GetSlot() == viceItem.GetSlot() || mainItem.GetSheet() == null || viceItem.GetSheet() == null || mainItem.GetSheet().m_ItemType != viceItem.GetSheet().m_ItemType)
            return;

        int needMoney = 0;
        FashionTransManager.Instance.ComputeTransPrice(mainItem, viceItem, out needMoney);

        int bindMoney = MoneyManger.Instance.GetMoneyValue(T3MoneyType.UNBOUND_MONEY);
    }

    /// <summary>
    /// Runs on GEFahsTransSuccess; the transferred items are released from the panel so the player
    /// must choose a new pair.
    /// </summary>
    void OnFashTransSuccess(ClientEvent eve)
    {
        if (eve == null)
            return;

        // Both locations are cleared before flushing, so the redraw shows empty slots and zero
        // prices instead of the items just consumed.
        mMainInvLoc = null;
        mViceInvLoc = null;
        ClearTipsLabel();
        FlushItems();
        FlushPrice();
        if (null != mSuccessAudio)
        {
            mSuccessAudio.Stop();
            // Stop before Play restarts the clip from the beginning when successes come close
            // together.
            mSuccessAudio.Play();
        }
    }

    /// <summary>
    /// Checks run in a fixed order and the first failure shows its message and returns: main
    /// missing, vice missing, same location, then the manager's CanTrans rule. Only a pair that
    /// passes all of them is sent.
    /// </summary>
    void onClickTrans()
    {
        if (mMainInvLoc == null)
        {
            Common.MessageCodeMgr.Instance.ShowMessage("PUT_MAINFASHION_FIRST");
            return;
        }

        BellaZo.ItemSheet mainItem = PlayerInvManager.Instance.GetItemSheet(mMainInvLoc);
        if(mainItem == null)
        {
            Common.MessageCodeMgr.Instance.ShowMessage("PUT_MAINFASHION_FIRST");
            return;
        }

        if (mViceInvLoc == null)
        {
            Common.MessageCodeMgr.Instance.ShowMessage("FASHION_TRANS_EMPTY");
            return;
        }

        BellaZo.ItemSheet viceItem = PlayerInvManager.Instance.GetItemSheet(mViceInvLoc);
        if(viceItem == null)
        {
            Common.MessageCodeMgr.Instance.ShowMessage("FASHION_TRANS_EMPTY");
            return;
        }

        // Compares the two locations with ==; the selection lists also exclude the other side's
        // location, so this is a second guard against choosing one item for both.
        if (mMainInvLoc == mViceInvLoc)
        {
            Common.MessageCodeMgr.Instance.ShowMessage("FATRANS_SAMEITEM");
            return;
        }

        string msg = string.Empty;
        // CanTrans supplies the message key through msg, which is shown as given.
        if (!FashionTransManager.Instance.CanTrans(mainItem, viceItem,out msg))
        {
            Common.MessageCodeMgr.Instance.ShowMessage(msg);
            return;
        }

        // Sends the request only; the panel changes state when the success event arrives, not
        // here.
        FashionTransManager.Instance.SendFashionTransQuest(mMainInvLoc, mViceInvLoc);
    }

    /// <summary>
    /// Acts as a toggle: an empty main slot opens the item picker, and a filled one is emptied.
    /// </summary>
    void OnSelectMainFashionClick(UIGameItemEx2 currentSelect)
    {
        if (mMainInvLoc == null)
        {
            // The vice item's location is passed as excluded, so the picker never lists the item
            // already chosen as vice.
            List<INVENTORY.TInvLocation> illegalIDs = new List<INVENTORY.TInvLocation>();
            mMainInvLoc = null;
            if (mViceInvLoc != null)
                illegalIDs.Add(mViceInvLoc);

            PlayerInvManager.CItemFilterParam filterData = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.FashTransMain);
            // Candidates are limited to bag equipment matching the FashTransMain filter and are
            // returned sorted; OnMainFashSelectd receives the chosen entry.
            List<INVENTORY.TInvLocation> idList = PlayerInvManager.Instance.GetSortedList(filterData, TItemAssemble.enBagEquip, illegalIDs);
            CommonSelectManager.Instance.ShowItemSelect(CommonSelectType.CST_InvLocation, OnMainFashSelectd, idList);
        }
        else
        {
            // Passing null makes setFashionSelete clear the main side, the target and the prices;
            // the labels are reset here because clearFashionItem leaves them.
            setFashionSelete(Common.FashionSelectType.MainFashion, null);
            if (mMainLabel != null)
                mMainLabel.text = string.Empty;

            if (mTargetLabel != null)
                mTargetLabel.text = string.Empty;
            if (mMainFashionLabel != null)
                mMainFashionLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Picker callback for the main slot; a param that is not a TInvLocation or has no item is
    /// ignored.
    /// </summary>
    public void OnMainFashSelectd(object param)
    {
        INVENTORY.TInvLocation invLocaton = param as INVENTORY.TInvLocation;
        if (invLocaton == null)
            return;

        GameItemSlot item = PlayerInvManager.Instance.GetItem(invLocaton);
        if (item == null)
            return;

        // An item rejected by mainFashionCanTrans is not stored, so mMainInvLoc keeps its earlier
        // value.
        if (!FashionTransManager.Instance.mainFashionCanTrans(item))
        {
            Common.MessageCodeMgr.Instance.ShowMessage("FATRANS_INVMAIN");
            return;
        }

        mMainInvLoc = invLocaton;
        if (mMainFashionLabel != null)
            mMainFashionLabel.gameObject.SetActive(false);

        FlushMainItem();
        // The target and price are refreshed only when a vice item is also present; with only one
        // side chosen they stay as they are.
        GameItemSlot viceFashion = PlayerInvManager.Instance.GetItem(mViceInvLoc);
        if (viceFashion == null)
            return;

        FlushTargeItem();
        FlushPrice();
    }

    /// <summary>
    /// Mirror of OnSelectMainFashionClick for the vice slot, excluding the main item's location
    /// from the picker.
    /// </summary>
    void OnSelectViceFashionClick(UIGameItemEx2 currentSelect)
    {
        if (mViceInvLoc == null)
        {
            List<INVENTORY.TInvLocation> illegalIDs = new List<INVENTORY.TInvLocation>();
            mViceInvLoc = null;
            if (mMainInvLoc != null)
                illegalIDs.Add(mMainInvLoc);

            PlayerInvManager.CItemFilterParam filterData = PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.FashTransVice);
            List<INVENTORY.TInvLocation> idList = PlayerInvManager.Instance.GetSortedList(filterData, TItemAssemble.enBagEquip, illegalIDs);

            CommonSelectManager.Instance.ShowItemSelect(CommonSelectType.CST_InvLocation, OnViceFashSelectd, idList);
        }
        else
        {
            setFashionSelete(Common.FashionSelectType.ViceFashion, null);
            if (mViceLabel != null)
                mViceLabel.text = string.Empty;

            if (mTargetLabel != null)
                mTargetLabel.text = string.Empty;
            if (mViceFashionLabel != null)
                mViceFashionLabel.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Mirror of OnMainFashSelectd for the vice slot, using viceFashionCanTrans and refreshing the
    /// target and price only when a main item exists.
    /// </summary>
    public void OnViceFashSelectd(object param)
    {
        INVENTORY.TInvLocation invLocaton = param as INVENTORY.TInvLocation;
        if (invLocaton == null)
            return;

        GameItemSlot item = PlayerInvManager.Instance.GetItem(invLocaton);
        if (item == null)
            return;

        if (!FashionTransManager.Instance.viceFashionCanTrans(item))
        {
            Common.MessageCodeMgr.Instance.ShowMessage("FATRANS_INVVICE");
            return;
        }

        mViceInvLoc = invLocaton;
        if (mViceFashionLabel != null)
            mViceFashionLabel.gameObject.SetActive(false);
        FlushViceItem();
        GameItemSlot mainItem = PlayerInvManager.Instance.GetItem(mMainInvLoc);
        if (mainItem == null)
            return;

        FlushTargeItem();
        FlushPrice();
    }

    /// <summary>
    /// With a null item or an item without a sheet, it clears the given side through
    /// clearFashionItem; both callers here pass null, so it clears in both cases.
    /// </summary>
    void setFashionSelete(Common.FashionSelectType mode, GameItemSlot fashionItem)
    {
        BellaZo.ItemSheet itemSheet = null;
        if (fashionItem != null)
            itemSheet = fashionItem.GetSheet();

        if (itemSheet == null)
        {
            clearFashionItem(mode);
            return;
        }
    }

    /// <summary>
    /// Clears one side's location and slot, then always clears the target slot and prices, because
    /// neither is valid once a side is missing.
    /// </summary>
    void clearFashionItem(Common.FashionSelectType mode)
    {
        if (mode == Common.FashionSelectType.MainFashion)
        {
            if (mMainInvLoc != null)
                mMainInvLoc = null;
            if (mItmMain != null)
                mItmMain.Clear();
        }
        else
        {
            if (mViceInvLoc != null)
                mViceInvLoc = null;
            if (mItmVice != null)
                mItmVice.Clear();
        }

        if (mItmTarget != null)
            mItmTarget.Clear();

        ClearPrice();
    }

    /// <summary>
    /// Writes "0" to each of the three price labels that exists.
    /// </summary>
    void ClearPrice()
    {
        if (mLabPriceTQ != null)
            mLabPriceTQ.text = "0";

        if (mLabPriceYB != null)
            mLabPriceYB.text = "0";

        if (mLabPriceXQ != null)
            mLabPriceXQ.text = "0";
    }

    /// <summary>
    /// Empties the three name labels and shows both "choose an item" hint labels again.
    /// </summary>
    void ClearTipsLabel()
    {
        if (mMainLabel != null)
            mMainLabel.text = string.Empty;

        if (mViceLabel != null)
            mViceLabel.text = string.Empty;

        if (mTargetLabel != null)
            mTargetLabel.text = string.Empty;

        if (mMainFashionLabel != null)
            mMainFashionLabel.gameObject.SetActive(true);

        if (mViceFashionLabel != null)
            mViceFashionLabel.gameObject.SetActive(true);
    }
}
