
/// <summary>
/// A singleton that holds the client's equipment endurance repair state. It keeps the per-slot
/// repair cost list pushed in through RefreshCostList, the chosen recover item id with counts for
/// two configured recover item sheets, and whether the endurance state tip is open. Endurance
/// counts as low wherever cur divided by max falls below Setting.EquipEnduranceStateTipMax.
/// CheckAllEquipEndurance and RefreshItemEnduranceInfo open the tip, and
/// CheckEquipEnduranceStateTipStatus, which runs after each recover or repair update, closes it
/// once no cost entry is low. Updates edit the shared cost entries in place and then raise
/// GEEnduranceRefresh so that views such as the repair list rows re-read them.
/// </summary>
public class CEquipFixManager : T3GameClient.Singleton<CEquipFixManager>
{
    /// <summary>
    /// Entries are looked up by slot and edited in place by the refresh methods; the list reference
    /// itself is taken over from RefreshCostList's caller.
    /// </summary>
    System.Collections.Generic.List<ZentaRix.PBEnduranceCostInfo> mCostListInfos;
    BellaZo.ItemSheet mSheetLeft;
    BellaZo.ItemSheet mSheetRight;
    /// <summary>
    /// Zero means no item is chosen, and GetEnduranceRecoverItemSheetCount then returns 0.
    /// </summary>
    uint mEnduranceRecoverItemSheetID = 0;
    int mEnduranceRecoverLeftSheetCount = 0;
    int mEnduranceRecoverRightSheetCount = 0;
    public EquipFixTabType m_EquipFixTabType;
    bool mIsEquipFixStateTipShow = false;
    /// <summary>
    /// Set after a scan of a non-empty equipment list; while it is set, CheckAllEquipEndurance
    /// returns at once until Clear resets it.
    /// </summary>
    bool m_CheckAllEquipEndurance = false;

    public BellaZo.ItemSheet SheetLeft
    {
        get
        {
            if (mSheetLeft == null)
            {
                // The sheet is looked up by name on first access and cached; a failed lookup stays
                // null and is retried on the next access.
                mSheetLeft = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(PkgSetting.EquipFixItemName) as BellaZo.ItemSheet;
            }
            return mSheetLeft;
        }
    }

    public BellaZo.ItemSheet SheetRight
    {
        get
        {
            if (mSheetRight == null)
            {
                mSheetRight = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(PkgSetting.EquipFixBigItemName) as BellaZo.ItemSheet;
            }
            return mSheetRight;
        }
    }

    public int EnduranceRecoverLeftSheetCount
    {
        get { return this.mEnduranceRecoverLeftSheetCount; }
        set { this.mEnduranceRecoverLeftSheetCount = value; }
    }

    public int EnduranceRecoverRightSheetCount
    {
        get { return this.mEnduranceRecoverRightSheetCount; }
        set { this.mEnduranceRecoverRightSheetCount = value; }
    }

    public void Clear() 
    {
        m_CheckAllEquipEndurance = false;
    }

    public void CheckAllEquipEndurance()
    {
        if (m_CheckAllEquipEndurance)
        {
            return;
        }

        System.Collections.Generic.List<INVENTORY.TInvLocation> list = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBagEquip, null);
        if (list == null)
        {
            return;
        }

        if (list.Count > 0)
        {
            // The flag is only set for a non-empty list, so an empty equipment bag is scanned
            // again on the next call.
            m_CheckAllEquipEndurance = true;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }

            GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(list[i]);
            if (item == null)
            {
                continue;
            }

            System.Collections.Generic.List<ZentaRix.PBProperty> enduranceList = item.GetEnduranceProList();
            if (enduranceList == null)
            {
                continue;
            }

            int maxEndurance = 0;
            int curEndurance = 0;
            // When several properties share a funcType, the later entry overwrites the earlier
            // one; properties with other funcTypes are ignored.
            for (int j = 0; j < enduranceList.Count; j++)
            {
                if (enduranceList[j] == null)
                {
                    continue;
                }

                if (enduranceList[j].funcType == 95)
                {
                    maxEndurance = enduranceList[j].value;
                }
                else if (enduranceList[j].funcType == 94)
                {
                    curEndurance = enduranceList[j].value;
                }
            }

            // For example, max 200 and cur 50 give 0.25, which opens the tip if the threshold is
            // above 0.25.
            float value = curEndurance * 1.0f / maxEndurance;
            if (value < xyjClient.Setting.EquipEnduranceStateTipMax)  //装备耐久阈值配表
            {
                T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(true, Common.StateTipType.EquipEnduranceFix, Common.StateTipStatus.Open, 0);
                mIsEquipFixStateTipShow = true;
                // The scan stops at the first low item. It only ever opens the tip; closing is
                // left to CheckEquipEnduranceStateTipStatus.
                return;
            }
        }
    }

    public bool IsEquipFixStateTipShow()
    {
        // The first query therefore triggers the one-time equipment scan before the flag is read.
        CheckAllEquipEndurance();

        return mIsEquipFixStateTipShow;
    }

    public void SetEnduranceRecoverItemSheetID(uint index)
    {
        this.mEnduranceRecoverItemSheetID = index;
    }

    public uint GetEnduranceRecoverItemSheetID()
    {
        return this.mEnduranceRecoverItemSheetID;
    }

    //包内拥有道具数量
    public int GetEnduranceRecoverItemSheetCount()
    {
        int ownCount = 0;
        uint itemID = GetEnduranceRecoverItemSheetID();
        if (itemID != 0)
        {
            // For the left sheet the result is the smaller of the stored count and the bag count,
            // so stored 5 with 3 in the bag gives 3; the right sheet's stored count is returned
            // without a bag check.
            if (SheetLeft != null && SheetLeft.sheetID != null && SheetLeft.sheetID.ID == itemID)
            {
                ownCount = this.mEnduranceRecoverLeftSheetCount;

                int bagHavCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(SheetLeft, TItemAssemble.enBag);

                if (bagHavCount < this.mEnduranceRecoverLeftSheetCount)
                {
                    ownCount = bagHavCount;
                }

                return ownCount;
            }
            else if (SheetRight != null && SheetRight.sheetID != null && SheetRight.sheetID.ID == itemID)
            {
                ownCount = this.mEnduranceRecoverRightSheetCount;
                return ownCount;
            }
        }

        return ownCount;
    }

    public ZentaRix.PBEnduranceCostInfo GetEnduranceCostInfoBySlot(int slot)
    {
        if (null == this.mCostListInfos)
        {
            return null;
        }

        // The first entry with a matching slot wins, and any later duplicates are ignored.
        for (int i = 0, iMax = mCostListInfos.Count; i < iMax; ++i)
        {
            if (mCostListInfos[i] != null && mCostListInfos[i].slot == slot)
            {
                return mCostListInfos[i];
            }
        }

        return null;
    }

    public System.Collections.Generic.List<ZentaRix.PBEnduranceCostInfo> GetCostListInfos()
    {
        return this.mCostListInfos;
    }

    //刷新修理价格列表
    public void RefreshCostList(System.Collections.Generic.List<ZentaRix.PBEnduranceCostInfo> list)
    {
        if (this.mCostListInfos != null)
        {
            // The previous list object is emptied before the new reference is stored, so anyone
            // still holding it from GetCostListInfos sees it empty.
            this.mCostListInfos.Clear();
        }

        this.mCostListInfos = list;

        ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEnduranceRefresh);
        if (evt != null)
        {
            evt.SetID(Common.GameEventID.GEEnduranceRefresh);
        }
    }

    public void RefreshEnduranceRecoverValue(int slot, int cur_endurance, int max_endurance, int after_endurance)
    {
        ZentaRix.PBEnduranceCostInfo info = GetEnduranceCostInfoBySlot(slot);
        if (info != null)
        {
            // The gain is computed before max_endurance is overwritten, so a stored max of 80 and
            // a new max of 100 report 20; no message is shown when the max stays the same or
            // drops.
            int recover = max_endurance - info.max_endurance;

            info.cur_endurance = cur_endurance;
            info.max_endurance = max_endurance;
            info.after_endurance = after_endurance;

            //提升收到服务器推送消息
            if (recover > 0)
            {
                string strMsg = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RecoverPropTips"), recover);
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMsgText(strMsg);
            }
        }

        // The tip may close here, and only after that is the refresh event raised, so listeners
        // see the final tip state.
        CheckEquipEnduranceStateTipStatus();

        ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEnduranceRefresh);
        if (evt != null)
        {
            evt.SetID(Common.GameEventID.GEEnduranceRefresh);
        }
    }

    //手动修理之后，需要刷新当前修理格子的那一行
    public void RefreshCurEnduranceCostInfo(int slot, int endurance)
    {
        ZentaRix.PBEnduranceCostInfo info = GetEnduranceCostInfoBySlot(slot);
        if (info != null)
        {
            info.cur_endurance = endurance;

            //修理好，物理攻击防御都修好到100%.下面当前和修理之后值等于当前耐久值。
            info.max_endurance = endurance;
            info.after_endurance = endurance;
            info.money = 0;
            info.xianfu = 0;

            string strMsg = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RecoverPropSucceedTips");
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMsgText(strMsg);
        }

        CheckEquipEnduranceStateTipStatus();

        ClientEvent evt = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEnduranceRefresh);
        if (evt != null)
        {
            evt.SetID(Common.GameEventID.GEEnduranceRefresh);
        }
    }

    public System.Collections.Generic.List<INVENTORY.TInvLocation> GetEnduranceRecoverItems()
    {
        // The result stays null rather than empty when no equipped item has EnduranceRecover above
        // 0, so callers must check for null.
        System.Collections.Generic.List<INVENTORY.TInvLocation> list = null;
        System.Collections.Generic.List<INVENTORY.TInvLocation> slotList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBagEquip, null);

        for (int i = 0; i < slotList.Count; i++ )
        {
            if (slotList[i] != null)
            {
                GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(slotList[i]);
                if (item != null)
                {
                    BellaZo.ItemSheet sheet = item.GetSheet();
                    if (sheet != null)
                    {
                        if (sheet.EnduranceRecover() > 0)
                        {
                            if (list == null)
                            {
                                list = new System.Collections.Generic.List<INVENTORY.TInvLocation>();
                            }

                            list.Add(slotList[i]);
                        }
                    }
                }
            }
        }

        return list;
    }

    public void RefreshItemEnduranceInfo(ZentaRix.PBMsgItemEnduranceNotice pb)
    {
        if (pb == null)
        {
            return;
        }

        // Only the notice's own values are tested. Below the threshold, the new current endurance
        // is written to the equipped item whose slot matches and the tip is opened; at or above
        // it, nothing is written.
        float value = pb.cur_endurance * 1.0f / pb.max_endurance;
        if (value < xyjClient.Setting.EquipEnduranceStateTipMax)  //装备耐久阈值配表
        {
            System.Collections.Generic.List<INVENTORY.TInvLocation> slotList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBagEquip, null);

            for (int i = 0; i < slotList.Count; i++)
            {
                if (slotList[i] == null)
                {
                    continue;
                }

                GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(slotList[i]);
                if (item == null)
                {
                    continue;
                }

                if (pb.slot == item.GetSlot())
                {
                    item.SetEnduranceValue(pb.cur_endurance);

                    T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(true, Common.StateTipType.EquipEnduranceFix, Common.StateTipStatus.Open, 0);
                    mIsEquipFixStateTipShow = true;
                }
            }
        }

        // Both events are raised whether or not the threshold was crossed.
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattleScoreChanged);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEEquipDurableLost);
    }

    //刷新状态信息
    void CheckEquipEnduranceStateTipStatus()
    {
        //检查所有的装备耐久是不是都不低于阈值，如果是，就关闭提示
        if (null == this.mCostListInfos)
        {
            return;
        }

        for (int i = 0, iMax = mCostListInfos.Count; i < iMax; ++i)
        {
            if (mCostListInfos[i] == null)
            {
                continue;
            }

            // A single low entry keeps the tip open by returning early; reaching the end of the
            // loop closes it, while a null list leaves it unchanged.
            float value = mCostListInfos[i].cur_endurance * 1.0f / mCostListInfos[i].max_endurance;
            if (value < xyjClient.Setting.EquipEnduranceStateTipMax)  //装备耐久阈值配表
            {
                return;
            }
        }

        T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(false, Common.StateTipType.EquipEnduranceFix, Common.StateTipStatus.Open, 0);
        mIsEquipFixStateTipShow = false;
    }

    public bool isLeftItemSupport()
    {
        if (this.SheetLeft != null)
        {
            int ownCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(this.SheetLeft, TItemAssemble.enBag);
            return ownCount > 0;
        }
        // The result is true when the sheet cannot be found, and false only when the sheet exists
        // and the bag holds none of it.
        return true;
    }

    public bool isRightItemSupport()
    {
        if (this.SheetRight != null)
        {
            int ownCount = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(this.SheetRight, TItemAssemble.enBag);
            return ownCount > 0;
        }
        return true;
    }
}
