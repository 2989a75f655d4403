/*
 * Lets the player pick a source ("old") and a target ("new") equipment, shows each item's
 * soul-ball total and the price, and sends a legacy request for the pair. A click on an empty icon
 * opens a selection list, and the chosen location is passed to OnFlushOldLegacyItemData or
 * OnFlushNewLegacyItemData. Each of these asks PlayerInvManager for the full item and stores a
 * sequence id, and the matching Handle callback drops any reply that carries a stale id. Once both
 * items are loaded, the price is computed. OnShow registers for enGEItemLegacyRet and OnClose
 * removes it, and the response then replaces both items with the server's versions.
 */
using Common;
using ProtoErrorCode = Common.GameErrorCode;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using LorvoNor;
using UnityEngine;


class CEquipInheritPanel : GameUIPanelBase
{
    public GameObject mOldItem;
    public GameObject mNewItem;
    private UIGameItemEx2 mOldUIItem = null;
    private UIGameItemEx2 mNewUIItem = null;

    public ExUIRichLabel mOldItemVitalize = null;
    public ExUIRichLabel mNewItemVitalize = null;

    public UILabel m_Price = null;

    int mOldItemSeqID = 0;
    int mNewItemSeqID = 0;
    private ZentaRix.PBMsgItem oldGameItem = null;
    private ZentaRix.PBMsgItem newGameItem = null;
    bool mEveListen = false;

    /// <summary>
    /// A click handler is set only when the component is added here; a component already on the
    /// object keeps whatever handler it had.
    /// </summary>
    override public void OnReflectionInit()
    {
        base.OnStart();
        if (mOldItem != null)
        {
            mOldUIItem = mOldItem.GetComponent<UIGameItemEx2>();
            if (mOldUIItem == null)
            {
                mOldUIItem = mOldItem.AddComponent<UIGameItemEx2>();
                mOldUIItem.SetOnClicked(OnOldLegacyItemClicked);
            }

        }

        if (mNewItem != null)
        {
            mNewUIItem = mNewItem.GetComponent<UIGameItemEx2>();
            if (mNewUIItem == null)
            {
                mNewUIItem = mNewItem.AddComponent<UIGameItemEx2>();
                mNewUIItem.SetOnClicked(OnNewLegacyItemClicked);
            }
        }

        // The panel starts empty: no items, blank score labels and a price of "0".
        ClearAllInfo();
    }

    /// <summary>
    /// Listening starts before the early returns, so result events arrive even when nothing is
    /// preloaded.
    /// </summary>
    override public void OnShow(object showParam=null)
    {
        SetEventListen(true);
        if (CEquipOperateManager.GetInstance().m_PBMsgVitaInfo == null)
        {
            return;
        }
        INVENTORY.TInvLocation loc = new INVENTORY.TInvLocation(CEquipOperateManager.GetInstance().m_PBMsgVitaInfo.item_slot);
        if (loc == null)
            return;
        GameItemSlot item = PlayerInvManager.GetInstance().GetItem(loc);
        // The old item is preloaded only when its enchant level is above zero; otherwise the
        // window opens empty.
        if (item == null || item.GetEnchantLv() <= 0)
            return;

        if (mOldUIItem != null)
        {
            mOldUIItem.SetInfo(loc);

            // The id is stored so that HandleOldItemInfo can ignore replies to earlier requests.
            mOldItemSeqID = PlayerInvManager.GetInstance().RequireItem(mOldUIItem.GetInfo(), HandleOldItemInfo);
        }
    }

    override public void OnClose()
    {
        SetEventListen(false);
    }

    override public void OnRemove()
    {

    }

    override public void GetRollbackdata(ref object data)
    {

    }

    /// <summary>
    /// 设置事件监听
    /// </summary>
    void SetEventListen(bool bListen)
    {
        // This guard keeps the handler from being registered twice, and mEveListen mirrors whether
        // it is registered.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemLegacyRet, OnReceiveLegacyEvent);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemLegacyRet, OnReceiveLegacyEvent);
            mEveListen = false;
        }
    }

    /// <summary>
    /// 刷新被遗承装备
    /// </summary>
    public void OnFlushOldLegacyItemData(object param)
    {

        INVENTORY.TInvLocation loc = param as INVENTORY.TInvLocation;
        if (null == loc)
        {
            return;
        }

        if (mOldUIItem != null)
        {
            mOldUIItem.SetInfo(loc);
            mOldItemSeqID = PlayerInvManager.GetInstance().RequireItem(mOldUIItem.GetInfo(), HandleOldItemInfo);
        }
    }

    //刷新被遗承的装备的信息
    void HandleOldItemInfo(int retCode, int seqID, List<ZentaRix.PBMsgItem> itemList)
    {
        if (retCode != (int)ProtoErrorCode.SUCCESS)
        {
            return;
        }

        // A reply to an older selection is dropped; for example, if A is requested with id 5 and
        // then B with id 6, the reply for id 5 is ignored.
        if (seqID != mOldItemSeqID)
        {
            return;
        }

        if (null != itemList && itemList.Count > 0)
        {
            // Only the first returned item is used.
            oldGameItem = itemList[0];
            // Unlike HandleNewItemInfo, this path does not recompute the price.
            FlushOldItem(oldGameItem);
        }

    }

    //刷新被遗承的装备的属性
    void FlushOldItem(ZentaRix.PBMsgItem msgItem)
    {
        if (null == msgItem && mOldItemVitalize != null)
        {
            mOldItemVitalize.text = string.Empty;
        }
        // GetVitalize returns 0 for missing data, so the label can read the score text followed by
        // "+0%".
        int Vitalize = GetVitalize(msgItem);
        if (mOldItemVitalize != null)
        {
            mOldItemVitalize.text = string.Format("{0} +{1}%", GalsaTix.StringManagerParser.instance().GetStaticStringVal("equip_upgrade_score"), Vitalize);
        }
    }

    /// <summary>
    /// 刷新遗承装备
    /// </summary>
    public void OnFlushNewLegacyItemData(object param)
    {

        INVENTORY.TInvLocation loc = param as INVENTORY.TInvLocation;
        if (null == loc)
        {
            return;
        }

        if (mNewUIItem != null)
        {
            mNewUIItem.SetInfo(loc);
            mNewItemSeqID = PlayerInvManager.GetInstance().RequireItem(mNewUIItem.GetInfo(), HandleNewItemInfo);
        }
    }

    //刷新遗承的装备的信息
    void HandleNewItemInfo(int retCode, int seqID, List<ZentaRix.PBMsgItem> itemList)
    {
        if (retCode != (int)ProtoErrorCode.SUCCESS)
        {
            // A failed request shows a message keyed by the return code and logs an error, while
            // the old-item path returns silently.
            MessageCodeMgr.GetInstance().ShowMessage(retCode.ToString());
            UnityEngine.Debug.LogError("请求物品信息失败！");
            return;
        }
        if (seqID != mNewItemSeqID)
        {
            return;
        }
        if (null != itemList && itemList.Count > 0)
        {
            newGameItem = itemList[0];
            FlushNewItem(newGameItem);
        }

        // The price is computed only once both items have been loaded.
        if (oldGameItem != null && newGameItem != null)
        {
            FlushCalculateResult(oldGameItem, newGameItem);
        }
    }

    //刷新遗承的属性
    void FlushNewItem(ZentaRix.PBMsgItem msgItem)
    {
        if (null == msgItem && mNewItemVitalize != null)
        {
            mNewItemVitalize.text = string.Empty;
        }
        int Vitalize = GetVitalize(msgItem);
        if (mNewItemVitalize != null)
        {
            mNewItemVitalize.text = string.Format("{0} +{1}%", GalsaTix.StringManagerParser.instance().GetStaticStringVal("equip_upgrade_score"), Vitalize);
        }
    }

    /// <summary>
    /// 计算强化度
    /// </summary>
    private int GetVitalize(ZentaRix.PBMsgItem msgItem)
    {
        // Sums the value of every non-null ball in the enOnHolding or enLowerHolding state; for
        // example, balls of 5 (OnHolding), 3 (LowerHolding) and 4 (another state) give 8.
        if (msgItem == null || msgItem.slot_info == null || msgItem.slot_info.ball_info == null)
        {
            return 0;
        }

        int allValue = 0;
        for (int ii = 0; ii < msgItem.slot_info.ball_info.Count; ++ii)
        {
            if (null == msgItem.slot_info.ball_info[ii])
            {
                continue;
            }
            if (msgItem.slot_info.ball_info[ii].state != (int)ZentaRix.PBM_TSoulBallState.enOnHolding
                && msgItem.slot_info.ball_info[ii].state != (int)ZentaRix.PBM_TSoulBallState.enLowerHolding)
            {
                continue;
            }
            allValue += msgItem.slot_info.ball_info[ii].value;
        }

        return allValue;
    }

    //清空显示
    void ClearAllInfo()
    {
        if (mOldUIItem != null)
        {
            mOldUIItem.Clear();
        }
        if (mNewUIItem != null)
        {
            mNewUIItem.Clear();
        }
        if (mOldItemVitalize != null)
        {
            mOldItemVitalize.text = string.Empty;
        }
        if (mNewItemVitalize != null)
        {
            mNewItemVitalize.text = string.Empty;
        }
        if (m_Price != null)
        {
            m_Price.text = "0";
        }
        oldGameItem = null;
        newGameItem = null;
        // Called with nulls, this sets the price label to "0".
        FlushCalculateResult(null, null);
    }

    /// <summary>
    /// 刷新计算结果
    /// </summary>
    void FlushCalculateResult(ZentaRix.PBMsgItem oldItem, ZentaRix.PBMsgItem newItem)
    {
        if (null == m_Price)
        {
            return;
        }
        if (null == oldItem || null == newItem)
        {
            m_Price.text = "0";
            return;
        }
        ItemSheet oldItemSheet = SheetManager.GetInstance().GetSheetByID(oldItem.slot_info.sheet_id) as ItemSheet;
        if (null == oldItemSheet)
        {
            m_Price.text = "0";
            return;
        }
        ItemSheet newItemSheet = SheetManager.GetInstance().GetSheetByID(newItem.slot_info.sheet_id) as ItemSheet;
        if (null == newItemSheet)
        {
            m_Price.text = "0";
            return;
        }
        int leacyCost = PolishInvManager.GetInstance().GetLegacyCostValue(oldItemSheet, newItemSheet, oldItem.slot_info.enchant_lv);
        // A cost of -1 from GetLegacyCostValue is treated as "no price".
        if (leacyCost == -1)
        {
            m_Price.text = "0";
            return;
        }
        ClientRTextSupport.SetPriceLabelText(TConsumeType.UnBoundMoney, leacyCost, m_Price);
    }

    /// <summary>
    /// 操作按钮被点击
    /// </summary>

    void OnBtnLegacyClicked()
    {
        if (mOldItem == null || mNewItem == null)
        {
            return;
        }

        // Both icons and both loaded messages, including the new item's ball list, are required;
        // otherwise the player is asked to reload.
        if (null == mOldUIItem.GetInfo() || null == mNewUIItem.GetInfo()
            || null == oldGameItem || null == oldGameItem.slot_info
            || null == newGameItem || null == newGameItem.slot_info || null == newGameItem.slot_info.ball_info)
        {
            MessageCodeMgr.GetInstance().ShowMessage("LEGACY_RELODA");
            return;
        }

        int iOldItemLevel = oldGameItem.slot_info.enchant_lv;
        int iNewItemLevel = GetMaxLevel(newGameItem);
        // Compares the old enchant level with the new item's count of usable balls; for example, 5
        // against 4 shows a confirmation first, and the request is sent only through
        // OnConfirmEquipInherit.
        if (iOldItemLevel > iNewItemLevel)
        {
            AffrimManager.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("OnConfirmEquipInherit");
            AffrimManager.GetInstance().OnAffirmed = OnConfirmEquipInherit;

            GameUIManager.instance.ShowWindow("affirm_panel", true);

            return;
        }

        MsgItem.SendLegacyRequest(mOldUIItem.GetInfo(), mNewUIItem.GetInfo());
    }

    void OnConfirmEquipInherit()
    {
        MsgItem.SendLegacyRequest(mOldUIItem.GetInfo(), mNewUIItem.GetInfo());
    }

    /// <summary>
    /// Counts the non-null balls that are not in the enPreInheriting or enInheriting state; for
    /// example, 6 balls with 1 inheriting and 1 null give 4.
    /// </summary>
    private int GetMaxLevel(ZentaRix.PBMsgItem newGameItem)
    {
        int maxLevel = 0;
        if (null == newGameItem || null == newGameItem.slot_info || null == newGameItem.slot_info.ball_info)
        {
            return 0;
        }
        for (int i = 0; i < newGameItem.slot_info.ball_info.Count; ++i)
        {
            if (null == newGameItem.slot_info.ball_info[i])
            {
                continue;
            }
            if (newGameItem.slot_info.ball_info[i].state == (int)ZentaRix.PBM_TSoulBallState.enPreInheriting
                || newGameItem.slot_info.ball_info[i].state == (int)ZentaRix.PBM_TSoulBallState.enInheriting)
            {
                continue;
            }
            maxLevel++;
        }
        return maxLevel;
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    void OnClickCloseBtn()
    {
        // Closes the window through the rollback path, using the panel's registered name.
        GameUIManager.instance.CloseWindowToRollback("equip_inherit_panel");
    }
    /// <summary>
    /// 被遗承物品图标单击
    /// </summary>
    /// <param name="currentSelect">被单击的物品图标</param>
    void OnOldLegacyItemClicked(UIGameItemEx2 currentSelect)
    {
        //若物品图标上已有装备信息，清空显示
        if (mOldUIItem != null)
        {
            // Clicking a filled old icon clears both sides and the price instead of opening the
            // list.
            if (mOldUIItem.GetInfo() != null || mOldUIItem.GetPBMsgItem() != null)
            {
                ClearAllInfo();
                return;
            }
        }


        //显示可被遗承的装备
        PlayerInvManager.CItemFilterParam FilterParam = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.Legacy);
        // Candidates are bag equipment passed through the Legacy selection filter, and the chosen
        // location goes to OnFlushOldLegacyItemData.
        List<INVENTORY.TInvLocation> ivlist = PlayerInvManager.GetInstance().GetSortedList(FilterParam, TItemAssemble.enBagEquip);
        CommonSelectManager.GetInstance().ShowItemSelect(CommonSelectType.CST_InvLocation, OnFlushOldLegacyItemData, ivlist);
    }


    void OnNewLegacyItemClicked(UIGameItemEx2 currentSelect)
    {
        //若物品图标上已有装备信息，清空遗承装备的显示
        if (mNewUIItem != null)
        {
            // Clicking a filled new icon clears only the new side; the old item stays.
            if (mNewUIItem.GetInfo() != null || mNewUIItem.GetPBMsgItem() != null)
            {
                mNewUIItem.Clear();
                if (mNewItemVitalize != null)
                {
                    mNewItemVitalize.text = string.Empty;
                }
                if (m_Price != null)
                {
                    m_Price.text = "0";
                }
                FlushCalculateResult(null, null);
                return;
            }
        }

        // The target list needs a chosen old item; if the old icon holds neither a location nor a
        // message item, nothing opens.
        if (mOldItem == null)
            return;

        if (null != mOldUIItem.GetInfo())
        {
            GameItemSlot curSlot = PlayerInvManager.GetInstance().GetItem(mOldUIItem.GetInfo());
            if (null == curSlot || null == curSlot.GetSheet())
                return;

            ItemSheet curSheet = curSlot.GetSheet();
            TItemType itemType = curSheet.m_ItemType;
            // Candidates must match the old item's type, and the old enchant level minus one is
            // passed as the enVitalizeMax parameter; for example, 5 gives 4.
            int enchangLv = curSlot.GetEnchantLv() - 1;

            TItemFilterType LegacyItemFilter = (TItemFilterType)(TItemFilterType.enType | TItemFilterType.enVitalizeMax);
            PlayerInvManager.CItemFilterParam pa = PlayerInvManager.GetInstance().GetFilterParam(LegacyItemFilter);
            if (null != pa)
            {
                pa.SetParam(TItemFilterType.enType, itemType);
                pa.SetParam(TItemFilterType.enVitalizeMax, enchangLv);
            }
            List<INVENTORY.TInvLocation> ivlist = PlayerInvManager.GetInstance().GetSortedList(pa, TItemAssemble.enBagEquip);
            CommonSelectManager.GetInstance().ShowItemSelect(CommonSelectType.CST_InvLocation, OnFlushNewLegacyItemData, ivlist);
        }
        else if (null != mOldUIItem.GetPBMsgItem() && mOldUIItem.GetPBMsgItem().slot_info != null)
        {
            ItemSheet curSheet = SheetManager.GetInstance().GetItemSheet(mOldUIItem.GetPBMsgItem().slot_info.sheet_id);
            if (null == curSheet)
                return;

            TItemType itemType = curSheet.m_ItemType;
            int enchangLv = mOldUIItem.GetPBMsgItem().slot_info.enchant_lv - 1;

            TItemFilterType LegacyItemFilter = (TItemFilterType)(TItemFilterType.enType | TItemFilterType.enVitalizeMax);
            PlayerInvManager.CItemFilterParam pa = PlayerInvManager.GetInstance().GetFilterParam(LegacyItemFilter);
            if (null != pa)
            {
                pa.SetParam(TItemFilterType.enType, itemType);
                pa.SetParam(TItemFilterType.enVitalizeMax, enchangLv);
            }
            List<INVENTORY.TInvLocation> ivlist = PlayerInvManager.GetInstance().GetSortedList(pa, TItemAssemble.enBagEquip);
            CommonSelectManager.GetInstance().ShowItemSelect(CommonSelectType.CST_InvLocation, OnFlushNewLegacyItemData, ivlist);
        }
    }

    public void OnReceiveLegacyEvent(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
            return;
        ZentaRix.PBMsgLegacyResponse reqMsg = null;
        eve.GetParameter(ref reqMsg, 0);
        if (reqMsg == null)
            return;
        if (reqMsg.ret_code != (int)ProtoErrorCode.SUCCESS)
        {
            MessageCodeMgr.GetInstance().ShowMessage(reqMsg.ret_code.ToString());
            return;
        }

        // These locals shadow the fields, so the assignments below need "this.".
        ZentaRix.PBMsgItem oldGameItem = reqMsg.old_item;
        ZentaRix.PBMsgItem newGameItem = reqMsg.new_item;

        if (null == oldGameItem || null == newGameItem)
        {
            return;
        }

        if (mOldUIItem != null)
        {
            // The icons now hold message data, which OnOldLegacyItemClicked and
            // OnNewLegacyItemClicked check for.
            mOldUIItem.SetMsgItem(oldGameItem);
        }
        if (mNewUIItem != null)
        {
            mNewUIItem.SetMsgItem(newGameItem);
        }

        this.oldGameItem = oldGameItem;
        this.newGameItem = newGameItem;

        // Only the score labels are refreshed here; the price is not recomputed.
        FlushOldItem(oldGameItem);
        FlushNewItem(newGameItem);

        MessageCodeMgr.GetInstance().ShowMessage("LEGACY_SUCCESS");

    }


}
