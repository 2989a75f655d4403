/*
 * Keeps the client's copies of the player's bag, equipment, group warehouse, rune and rune-equip
 * inventories and answers queries over them. Server messages come in through the On* methods.
 * These rewrite slots via UpdatePBSlot or UpdatePBPlayerInvInfo, refresh the sorted bag list or
 * the warehouse and mount managers, and then post client events. The constructor routes several of
 * those events back to the Set*NewItem handlers, which keep the new-item markers. Queries build a
 * cloned list of locations with GetSortedList and narrow it with filter handlers chosen by bits of
 * one shared CItemFilterParam, so GetFilterParam must come before SetParam and the query.
 * Item-info requests pair a sequence number with a callback in CItemQueue until the reply arrives.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Common;
using ZentaRix;
using T3GameClient;
using LorvoNor;
using BellaZo;
using UnityEngine;
using Sheet = BellaZo.EntitySheet;

/// <summary>
/// Reached through Singleton&lt;PlayerInvManager&gt;. The static filter handlers below also fetch
/// that singleton to resolve locations, so they read whichever instance the singleton holds, not
/// necessarily the one whose GetSortedList called them.
/// </summary>
public class PlayerInvManager : Singleton<PlayerInvManager>
{
    /// <summary>
    /// Used as the fallback minimum level in FilterLvMin when that filter's parameter does not
    /// unbox to int.
    /// </summary>
    public const int InvaidGameSlot = 268435455;
    private const int ItemCacheMax = 16;
    private InvBag mInvBag;
    private InvEquip mInvEquip;
    private InvGroupWarehouse mInvGroupWarehouse;
    private InvRune mInvRune;
    private InvRuneEquip mInvRuneEquip;
    /// <summary>
    /// Source of the bag part of every GetSortedList result and of the occupied count in
    /// GetBagItemCntInfo. The message handlers call its OnItemChanged after bag slots change.
    /// </summary>
    private SortBagList mSortedBagList = null;

    /// <summary>
    /// Pairs outstanding item-info requests with their callbacks by sequence number.
    /// RequireItemList recreates it if it is null.
    /// </summary>
    private PlayerInvManager.CItemQueue mItemRequestQueue;
    /// <summary>
    /// One instance shared by every filtered query. GetFilterParam wipes and returns it, so a
    /// caller must finish its query before anything else calls GetFilterParam.
    /// </summary>
    private PlayerInvManager.CItemFilterParam mItemFilterParam;

    /// <summary>
    /// Per-slot expansion costs copied from the sheet's Exp array by Init. CalcBagExpandCost sums
    /// entries from the first unopened index up to the target index.
    /// </summary>
    private long[] mBagExpandCost;
    private long[] mRuneExpandCost;
    /// <summary>
    /// Parallel to m_OpenGiftCountList: entry i of each describes the same opened-gift item,
    /// because OpenGiftInfoSelectPanel always adds to both together. Both grow until
    /// ClearOpenGiftListData empties them.
    /// </summary>
    public List<INVENTORY.TInvLocation> m_OpenGiftIvnLocationList;
    public List<int> m_OpenGiftCountList;
    /// <summary>
    /// Scratch values for IsBagFull. They are kept as fields rather than locals and are reset at
    /// the start of each call.
    /// </summary>
    private int temp_hasCount;
    private int temp_slotCount;
    private bool temp_ret;
    /// <summary>
    /// The position in this array is the filter's bit. GetSortedList runs handler i only when bit
    /// (1 &lt;&lt; i) of CItemFilterParam.mType is set, and SetParam stores values at the same
    /// positions. Reordering the array therefore changes which TItemFilterType flag selects which
    /// filter. With 17 handlers, bits 0 through 16 are used.
    /// </summary>
    private HandleItemFilter[] mItemFilterHandles = new HandleItemFilter[]
    {
        new HandleItemFilter(FilterClass),
        new HandleItemFilter(FilterType),
        new HandleItemFilter(FilterSheetID),
        new HandleItemFilter(FilterSheetName),
        new HandleItemFilter(FilterRole),
        new HandleItemFilter(FilterLvMin),
        new HandleItemFilter(FilterBind),
        new HandleItemFilter(FilterEquipment),
        new HandleItemFilter(FilterClassList),
        new HandleItemFilter(FilterTypeList),
        new HandleItemFilter(FilterSheetIDList),
        new HandleItemFilter(FilterSheetNameList),
        new HandleItemFilter(FilterRoleList),
        new HandleItemFilter(FilterVitalizeMin),
        new HandleItemFilter(FilterVitalizeMax),
        new HandleItemFilter(FilterSellAble),
        new HandleItemFilter(FilterComposeEquip)
    };

    /// <summary>
    /// Recently added item locations, with at most one entry per inventory type and slot pair.
    /// AddNewItemList trims the oldest entries so the count stays at the limit in
    /// xyjClient.Setting.mAddNewPackage.
    /// </summary>
    public List<INVENTORY.TInvLocation> mAddNewIvnList = new List<INVENTORY.TInvLocation>();

    /// <summary>
    /// Creating the singleton instance also subscribes the handlers below with ClientEventManager.
    /// Until this constructor runs, the new-item bookkeeping and item-use confirmation are not
    /// connected to any event.
    /// </summary>
    public PlayerInvManager()
    {
        // Init Inventory
        this.mInvBag = new InvBag();
        this.mInvEquip = new InvEquip();
        this.mInvGroupWarehouse = new InvGroupWarehouse();
        this.mInvRune = new InvRune();
        this.mInvRuneEquip = new InvRuneEquip();
        this.mSortedBagList = new SortBagList();
        // Sized to the handler count so every filter bit has a parameter slot. SetParam ignores
        // bits beyond this size.
        this.mItemFilterParam = new CItemFilterParam(this.mItemFilterHandles.Length);
        this.mItemRequestQueue = new CItemQueue();

        // Regist Event
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENBItemUse, new ClientEventManager.VoidDelegate(this.OnConfirmUseItemEx));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEREQUIREITEMINFO, new ClientEventManager.VoidDelegate(this.GetLinkItemInfo));
        // enGEItemInfo is posted by DelegateItemInfo, the default callback for item-info replies.
        // GetItemInfo turns it into a tooltip for the first returned item.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemInfo, new ClientEventManager.VoidDelegate(this.GetItemInfo));
        // enGEItemAdd, enGEItemRemove and the equip/unequip events are posted by OnMsgItemAdd,
        // OnMsgItemRemove and OnMsgItemMove after their slot updates, so these handlers look up
        // slots that already hold the new data.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, new ClientEventManager.VoidDelegate(this.SetAddNewItem));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, new ClientEventManager.VoidDelegate(this.SetRemoveNewItem));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemUnEquip, new ClientEventManager.VoidDelegate(this.SetMoveNewItem));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemEquip, new ClientEventManager.VoidDelegate(this.SetMoveNewItem));
    }

    /// <summary>
    /// Call once sheets are available. A missing or wrongly typed sheet leaves the matching cost
    /// table unchanged, and lookups return 0 while a table is null.
    /// </summary>
    public void Init()
    {
        this.InitBagExpandCostSheet();
        this.InitRuneExpandCostSheet();
    }

    /// <summary>
    /// Empties only the new-item location list. Inventories and the bag cost table are reset by
    /// Clear instead.
    /// </summary>
    public void ClearData()
    {
        if(mAddNewIvnList != null)
        {
            mAddNewIvnList.Clear();
        } 
    }

    public void InitBagExpandCostSheet()
    {
        // The as-cast yields null for a sheet of another type, which is handled the same as a
        // missing sheet.
        BellaZo.XpTableSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName("bagexpandcost.xp_table") as BellaZo.XpTableSheet;
        if (sheet != null)
        {
            this.mBagExpandCost = sheet.Exp;
        }
    }

    public void InitRuneExpandCostSheet()
    {
        BellaZo.XpTableSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName("runebagexpandcost.xp_table") as BellaZo.XpTableSheet;
        if (sheet != null)
        {
            this.mRuneExpandCost = sheet.Exp;
        }
    }

    /// <summary>
    /// Indices outside the table cost 0. A missing table, before Init or after Clear sets it back
    /// to null, also costs 0.
    /// </summary>
    public long GetBagExpandCostBySlotIndex(int slotIndex)
    {
        if (this.mBagExpandCost == null || slotIndex < 0 || slotIndex >= this.mBagExpandCost.Length)
        {
            return 0L;
        }
        return this.mBagExpandCost[slotIndex];
    }

    /// <summary>
    /// Follows the same bounds rules as the bag lookup. Clear does not set this table back to null,
    /// so rune costs keep their values after Clear.
    /// </summary>
    public long GetRuneExpandCostBySlotIndex(int slotIndex)
    {
        if (this.mRuneExpandCost == null || slotIndex < 0 || slotIndex >= this.mRuneExpandCost.Length)
        {
            return 0L;
        }
        return this.mRuneExpandCost[slotIndex];
    }

    /// <summary>
    /// Sums the per-slot costs from the first unopened index nOpenCount through nDestSlotIndex,
    /// inclusive. Example: nOpenCount 10 and nDestSlotIndex 12 add the costs at 10, 11 and 12. A
    /// target below nOpenCount costs 0, and indices past the table add 0. Each long cost is cast to
    /// int before it is added to an int total.
    /// </summary>
    public int CalcBagExpandCost(int nOpenCount, int nDestSlotIndex)
    {
        int cost = 0;
        if (nDestSlotIndex >= nOpenCount)
        {
            for (int i = nOpenCount; i <= nDestSlotIndex; i++)
            {
                cost += (int)this.GetBagExpandCostBySlotIndex(i);   
            }
        }
        return cost;
    }

    /// <summary>
    /// Same inclusive range rule as CalcBagExpandCost, reading the rune table instead. Example:
    /// nOpenCount 4 and nDestSlotIndex 4 return just the cost at index 4.
    /// </summary>
    public int CalcRuneExpandCost(int nOpenCount, int nDestSlotIndex)
    {
        int cost = 0;
        if (nDestSlotIndex >= nOpenCount)
        {
            for (int i = nOpenCount; i <= nDestSlotIndex; i++)
            {
                cost += (int)this.GetRuneExpandCostBySlotIndex(i);   
            }
        }
        return cost;
    }

    /// <summary>
    /// Only sends the request; the reply is handled by OnBagExpandResponse. type defaults to the
    /// bag.
    /// </summary>
    public void BagExpand(int nDestSlot, [Optional, DefaultParameterValue(INVENTORY.TInventory.enBag)] INVENTORY.TInventory type)
    {
        MsgItem.BagExpandRequest(nDestSlot, type);
    }

    /// <summary>
    /// ret_code 1 is the only value taken as success. bag_type 2 rewrites the bag grid and 3 the
    /// rune grid. Any other bag_type still posts GEFlushBagPage and shows the success message but
    /// changes no grid.
    /// </summary>
    public void OnBagExpandResponse(PBMsgExternBagResponse pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }
        int retCode = pbMsg.ret_code;
        if (retCode == 1)
        {
            PBMsgInvGrid bag_grid = pbMsg.bag_grid;
            if (pbMsg.bag_type == 2)
            {
                this.UpdatePBPlayerInvInfo(INVENTORY.TInventory.enBag, bag_grid);
            }
            else if (pbMsg.bag_type == 3)
            {
                this.UpdatePBPlayerInvInfo(INVENTORY.TInventory.enRune, bag_grid);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushBagPage, null);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BAG_EXPAND_SUCCESS");
            
        }
        else
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BAG_EXPAND_FAILED");
        }
    }
    /// <summary>
    /// Empties the five inventories and drops the bag cost table. The new-item list, open-gift
    /// lists, filter state and request queue are left untouched.
    /// </summary>
    public void Clear()
    {
        if (this.mInvEquip != null)
        {
            this.mInvEquip.Clear();
        }
        if (this.mInvGroupWarehouse != null)
        {
            this.mInvGroupWarehouse.Clear();
        }
        if (this.mInvBag != null)
        {
            this.mInvBag.Clear();
        }
        if (this.mBagExpandCost != null)
        {
            this.mBagExpandCost = null;
        }
        if (this.mInvRune != null)
        {
            this.mInvRune.Clear();
        }
        if (this.mInvRuneEquip != null)
        {
            this.mInvRuneEquip.Clear();
        }
    }

    /// <summary>
    /// The bag counts as full when the sorted bag list holds at least as many entries as the bag
    /// has slots; for example, 40 entries in 40 slots is full. When the counts cannot be read, the
    /// bag is reported as not full.
    /// </summary>
    public bool IsBagFull()
    {
        this.temp_hasCount = 0;
        this.temp_slotCount = 0;
        this.temp_ret = this.GetBagItemCntInfo(ref this.temp_hasCount, ref this.temp_slotCount);
        if (this.temp_ret == false)
        {
            return false;
        }
        if (this.temp_hasCount >= this.temp_slotCount)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Unknown types, including enInvCount, give null, which callers here treat as nothing found.
    /// </summary>
    public InvBase GetInventory(INVENTORY.TInventory invType)
    {
        InvBase invBase = null;
        switch (invType)
        {
        case INVENTORY.TInventory.enBag:
            invBase = this.mInvBag;
            break;
        case INVENTORY.TInventory.enEquipment:
            invBase = this.mInvEquip;
            break;
        case INVENTORY.TInventory.enGroupWarehouse:
            invBase = this.mInvGroupWarehouse;
            break;
        case INVENTORY.TInventory.enRune:
            invBase = this.mInvRune;
            break;
        case INVENTORY.TInventory.enRuneEquip:
            invBase = this.mInvRuneEquip;
            break;
        default:
            invBase = null;
            break;
        }
        return invBase;
    }

    public GameItemSlot GetItem(INVENTORY.TInvLocation tInvLocation)
    {
        if (tInvLocation == null)
        {
            return null;
        }
        return this.GetItem(tInvLocation.InvType, tInvLocation.Slot);
    }

    /// <summary>
    /// Returns whatever the inventory's GetItemSlot gives. Callers here check Empty or GetSheet on
    /// the result when they need actual contents.
    /// </summary>
    public GameItemSlot GetItem(INVENTORY.TInventory invType, int slot)
    {
        InvBase invBase = this.GetInventory(invType);
        if (invBase == null)
        {
            return null;
        }
        GameItemSlot gameItemSlot = invBase.GetItemSlot(slot);
        return gameItemSlot;
    }

    /// <summary>
    /// Returns null when the location, the slot or the slot's sheet is missing.
    /// </summary>
    public ItemSheet GetItemSheet(INVENTORY.TInvLocation tInvLocation)
    {
        if (tInvLocation == null)
        {
            return null;
        }
        GameItemSlot gameItemSlot = this.GetItem(tInvLocation);
        if (gameItemSlot == null)
        {
            return null;
        }
        return gameItemSlot.GetSheet();
    }

    /// <summary>
    /// Returns 0 for a null location or an unresolved slot; otherwise returns the slot's stack
    /// quantity.
    /// </summary>
    public int GetItemCount(INVENTORY.TInvLocation tInvLocation)
    {
        int count = 0;
        if (tInvLocation == null)
        {
            return count;
        }

        GameItemSlot gameItemSlot = this.GetItem(tInvLocation);
        if (gameItemSlot == null)
        {
            return count;
        }
        count = gameItemSlot.GetQuantity();
        return count;
    }

    /// <summary>
    /// Counts by summing stack quantities, not locations: two stacks of 5 and 3 of the type give 8.
    /// With isUnBind true, bound stacks are left out. Uses the shared filter parameter, so any
    /// filter another caller had set up is reset.
    /// </summary>
    public int GetItemCount(TItemType itemType, [Optional, DefaultParameterValue(TItemAssemble.enBag)] TItemAssemble itemAsssemble, bool isUnBind = false)
    {
        CItemFilterParam param = this.GetFilterParam(TItemFilterType.enType);
        if (param == null)
        {
            return 0;
        }
        // enType is both the flag set by GetFilterParam and the bit under which SetParam stores
        // itemType, so FilterType receives it.
        param.SetParam(TItemFilterType.enType, itemType);
        List<INVENTORY.TInvLocation> invLocationList = this.GetSortedList(param, itemAsssemble, null);
        if (invLocationList == null)
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < invLocationList.Count; i++)
        {
            INVENTORY.TInvLocation invLoc = invLocationList[i];
            GameItemSlot gameItemSlot = this.GetItem(invLoc);
            if (gameItemSlot == null)
            {
                continue;
            }
            if (isUnBind && gameItemSlot.IsBind() == true)
            {
                continue;
            }
            count += gameItemSlot.GetQuantity();
        }
        return count;
    }

    /// <summary>
    /// Appends each counted location to rOutList without clearing it first, and creates the list
    /// when it is null. Locations skipped by isUnBind are not appended. itemSheet may hold several
    /// sheet names joined with ':', because FilterSheetName splits on that character.
    /// </summary>
    public int GetItemCount(string itemSheet, ref List<INVENTORY.TInvLocation> rOutList, [Optional, DefaultParameterValue(TItemAssemble.enBag)] TItemAssemble itemAssemble, bool isUnBind = false)
    {
        if (string.IsNullOrEmpty(itemSheet))
        {
            return 0;
        }
        CItemFilterParam filterParam = this.GetFilterParam(TItemFilterType.enSheetName);
        if (filterParam == null)
        {
            return 0;
        }
        filterParam.SetParam(TItemFilterType.enSheetName, itemSheet);
        List<INVENTORY.TInvLocation> invLocList = this.GetSortedList(filterParam, itemAssemble, null);
        if (invLocList == null)
        {
            return 0;
        }
        if (rOutList == null)
        {
            rOutList = new List<INVENTORY.TInvLocation>();
        }
        int invLocCount = invLocList.Count;
        int itemCount = 0;
        for (int i = 0; i < invLocCount; i++)
        {
            INVENTORY.TInvLocation invLoc = invLocList[i];
            GameItemSlot gameItemSlot = this.GetItem(invLoc);
            if (gameItemSlot == null)
            {
                continue;
            }
            if (isUnBind && gameItemSlot.IsBind() == true)
            {
                continue;
            }
            rOutList.Add(invLoc);
            itemCount += gameItemSlot.GetQuantity();
        }
        return itemCount;
    }

    /// <summary>
    /// The default assembly here is enBagEquip, unlike the other overloads. isBind is passed on as
    /// the isUnBind argument, so true leaves bound stacks out of the count.
    /// </summary>
    public int GetItemCount(string itemSheet, [Optional, DefaultParameterValue(TItemAssemble.enBagEquip)] TItemAssemble itemAssemble, bool isBind = false)
    {
        if(string.IsNullOrEmpty(itemSheet))
        {
            return 0;
        }
        List<INVENTORY.TInvLocation> list = null;
        int itemCount = GetItemCount(itemSheet, ref list, itemAssemble, isBind);
        return itemCount;
    }

    /// <summary>
    /// Passes its own itemAssemble explicitly, so the enBag default here replaces the string
    /// overload's enBagEquip default.
    /// </summary>
    public int GetItemCount(ItemSheet itemSheet, [Optional, DefaultParameterValue(TItemAssemble.enBag)] TItemAssemble itemAssemble, bool isBind = false)
    {
        if (itemSheet == null || itemSheet.sheetID == null)
        {
            return 0;
        }

        string sheetName = itemSheet.sheetID.Name;
        return this.GetItemCount(sheetName, itemAssemble, isBind);
    }

    /// <summary>
    /// Clears all stored values, then sets mType to the requested flags. Every caller gets the same
    /// instance, so a param obtained earlier changes under any later call. Returns null only when
    /// mItemFilterParam is null.
    /// </summary>
    public CItemFilterParam GetFilterParam(TItemFilterType type)
    {
        if (this.mItemFilterParam != null)
        {
            this.mItemFilterParam.Clear();
        }
        if (this.mItemFilterParam != null)
        {
            this.mItemFilterParam.mType = type;
        }
        return this.mItemFilterParam;
    }
    /// <summary>
    /// Returns the shared filter instance preset for a selection screen, or null for any select
    /// type not listed.
    /// </summary>
    public CItemFilterParam GetFormulaFilterParam(TItemSelectType tSelectType)
    {
        // Starts from a cleared shared instance, so each case below only has to set mType and the
        // values its filters read.
        CItemFilterParam param = this.GetFilterParam(TItemFilterType.enEmpty);
        if (param == null)
        {
            return param;
        }

        List<TItemType> typeList = null;
        string value = null;
        List<TItemClass> classList = null;

        switch (tSelectType)
        {
            case TItemSelectType.Vitalize:
            case TItemSelectType.Enchant:
            case TItemSelectType.Evaluate:
            case TItemSelectType.Equip:
            case TItemSelectType.SingleEnchant:
                {
                    // No value is stored, because FilterEquipment neither checks nor reads its
                    // parameter.
                    param.mType = TItemFilterType.enEquip;
                    break;
                }
            case TItemSelectType.Legacy:
                {
                    // Keeps equipment whose enchant level is at least 1. The boxed int 1 matches
                    // the (int) unbox in FilterVitalizeMin.
                    param.mType = TItemFilterType.enEquip | TItemFilterType.enVitalizeMin;
                    param.SetParam(TItemFilterType.enVitalizeMin, 1);
                    break;
                }
            case TItemSelectType.Disintegrate:
                {
                    // Each call builds a new class list, and the filter only reads it. An item
                    // stays when its class equals any entry.
                    param.mType = TItemFilterType.enEquip | TItemFilterType.enClassList;
                    classList = new List<TItemClass>();
                    classList.Add(TItemClass.White);
                    classList.Add(TItemClass.Green);
                    classList.Add(TItemClass.Blue);
                    classList.Add(TItemClass.Purple);
                    classList.Add(TItemClass.Orange);
                    param.SetParam(TItemFilterType.enClassList, classList);
                    break;
                }
            case TItemSelectType.UnderGreen:
                {
                    // The Under* cases keep items whose class is in the listed classes, with no
                    // equipment requirement.
                    param.mType = TItemFilterType.enClassList;
                    classList = new List<TItemClass>();
                    classList.Add(TItemClass.White);
                    classList.Add(TItemClass.Green);
                    param.SetParam(TItemFilterType.enClassList, classList);
                    break;
                }
            case TItemSelectType.UnderBlue:
                {
                    param.mType = TItemFilterType.enClassList;
                    classList = new List<TItemClass>();
                    classList.Add(TItemClass.White);
                    classList.Add(TItemClass.Green);
                    classList.Add(TItemClass.Blue);
                    param.SetParam(TItemFilterType.enClassList, classList);
                    break;
                }
            case TItemSelectType.UnderPurple:
                {
                    param.mType = TItemFilterType.enClassList;
                    classList = new List<TItemClass>();
                    classList.Add(TItemClass.White);
                    classList.Add(TItemClass.Green);
                    classList.Add(TItemClass.Blue);
                    classList.Add(TItemClass.Purple);
                    param.SetParam(TItemFilterType.enClassList, classList);
                    break;
                }
            case TItemSelectType.UnderOrange:
                {
                    param.mType = TItemFilterType.enClassList;
                    classList = new List<TItemClass>();
                    classList.Add(TItemClass.White);
                    classList.Add(TItemClass.Green);
                    classList.Add(TItemClass.Blue);
                    classList.Add(TItemClass.Purple);
                    classList.Add(TItemClass.Orange);
                    param.SetParam(TItemFilterType.enClassList, classList);
                    break;
                }
            case TItemSelectType.Green:
                {
                    param.mType = TItemFilterType.enClass;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Green);
                    break;
                }
            case TItemSelectType.Blue:
                {
                    param.mType = TItemFilterType.enClass;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Blue);
                    break;
                }
            case TItemSelectType.Purple:
                {
                    param.mType = TItemFilterType.enClass;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Purple);
                    break;
                }
            case TItemSelectType.Orange:
                {
                    param.mType = TItemFilterType.enClass;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Orange);
                    break;
                }
            case TItemSelectType.DisGreen:
                {
                    // SetParam stores the class only at the class bit. The equipment bit runs
                    // FilterEquipment without a value.
                    param.mType = TItemFilterType.enClass | TItemFilterType.enEquip;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Green);
                    break;
                }
            case TItemSelectType.DisBlue:
                {
                    param.mType = TItemFilterType.enClass | TItemFilterType.enEquip;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Blue);
                    break;
                }
            case TItemSelectType.DisPurple:
                {
                    param.mType = TItemFilterType.enClass | TItemFilterType.enEquip;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Purple);
                    break;
                }
            case TItemSelectType.DisOrange:
                {
                    param.mType = TItemFilterType.enClass | TItemFilterType.enEquip;
                    param.SetParam(TItemFilterType.enClass, TItemClass.Orange);
                    break;
                }
            case TItemSelectType.Pet:
                {
                    // FilterTypeList keeps an item whose type matches any one entry, so all seven
                    // types pass.
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.PetContainer);
                    typeList.Add(TItemType.PetCage);
                    typeList.Add(TItemType.PetLootSrc);
                    typeList.Add(TItemType.PetItem);
                    typeList.Add(TItemType.PetSkillBook);
                    typeList.Add(TItemType.PetExp);
                    typeList.Add(TItemType.PetLifeItem);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            // Four select types share a single gem-type filter.
            case TItemSelectType.EnchaseGem:
            case TItemSelectType.ComposeGem:
            case TItemSelectType.TransformGem:
            case TItemSelectType.BagGem:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.Gem);
                    break;
                }
            case TItemSelectType.BagMaterial:
                {
                    // An item of any one of these three types stays.
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.Designer);
                    typeList.Add(TItemType.Material);
                    typeList.Add(TItemType.RuneChip);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.DesignerList:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.Designer);
                    typeList.Add(TItemType.ItemDesigner);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.ItemDesigner:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.ItemDesigner);
                    break;
                }
            case TItemSelectType.Fashion:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.Fashion_Arm);
                    typeList.Add(TItemType.BeginFashion);
                    typeList.Add(TItemType.Fashion_Raiment);
                    typeList.Add(TItemType.Fashion_Wing);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.FashTransMain:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.Fashion_Arm);
                    typeList.Add(TItemType.BeginFashion);
                    typeList.Add(TItemType.Fashion_Raiment);
                    typeList.Add(TItemType.Fashion_Wing);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.FashTransVice:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.Fashion_Arm);
                    typeList.Add(TItemType.BeginFashion);
                    typeList.Add(TItemType.Fashion_Raiment);
                    typeList.Add(TItemType.Fashion_Wing);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.FashDyeItem:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.FashionColorDyeItem);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.DyeEquip:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.LtArm);
                    typeList.Add(TItemType.MiArm);
                    typeList.Add(TItemType.HeArm);
                    typeList.Add(TItemType.Fashion_Raiment);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            case TItemSelectType.UnBindedItems:
                {
                    // false keeps only items whose IsBind is false.
                    param.mType = TItemFilterType.enBind;
                    param.SetParam(TItemFilterType.enBind, false);
                    break;
                }
            case TItemSelectType.EnchantStone:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.EvaluateStone);
                    break;
                }
            case TItemSelectType.SellAble:
                {
                    param.mType = TItemFilterType.enSellAble;
                    // Only a non-null value matters here: FilterSellAble returns before filtering
                    // when its parameter is null and checks Saleable without reading this string.
                    value = "true";
                    param.SetParam(TItemFilterType.enSellAble, value);
                    break;
                }
            case TItemSelectType.PetSkillBook:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.SkillBk);
                    break;
                }
            case TItemSelectType.Flower:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.Flower);
                    break;
                }
            case TItemSelectType.HonorWater:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.HonorWater);
                    break;
                }
            case TItemSelectType.Honor:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.Honor);
                    break;
                }
            case TItemSelectType.Rune:
                {
                    param.mType = TItemFilterType.enType;
                    param.SetParam(TItemFilterType.enType, TItemType.Rune);
                    break;
                }
            case TItemSelectType.ComposeEquip:
                {
                    param.mType = TItemFilterType.enComposeEquip;
                    // A null value is enough, because FilterComposeEquip does not check or read
                    // its parameter.
                    param.SetParam(TItemFilterType.enComposeEquip, null);
                    break;
                }
            case TItemSelectType.Gift:
                {
                    param.mType = TItemFilterType.enTypeList;
                    typeList = new List<TItemType>();
                    typeList.Add(TItemType.GoldenBag);
                    typeList.Add(TItemType.Gift);
                    typeList.Add(TItemType.PickGiftItem);
                    typeList.Add(TItemType.SelectableGift);
                    param.SetParam(TItemFilterType.enTypeList, typeList);
                    break;
                }
            default:
                {
                    param = null;
                    break;
                }
        }
        return param;
    }

    /// <summary>
    /// Collects the non-empty equipment slots, sorts them by descending sort weight, and turns each
    /// one into an enEquipment location. Slots that report index -1 are dropped. Returns null only
    /// when the equipment inventory is missing.
    /// </summary>
    public List<INVENTORY.TInvLocation> GetAllEquip()
    {
        InvBase invBase = this.GetInventory(INVENTORY.TInventory.enEquipment);
        if (invBase == null)
        {
            return null;
        }
        List<INVENTORY.TInvLocation> list = new List<INVENTORY.TInvLocation>();
        List<GameItemSlot> slots = new List<GameItemSlot>();
        int slotCount = invBase.GetSlotCount();
        for (int i = 0; i < slotCount; i++)
        {
            GameItemSlot itemSlot = invBase.GetItemSlot(i);
            if (itemSlot == null || itemSlot.Empty())
            {
                continue;
            }
            slots.Add(itemSlot);
        }
        // Sorting happens on the slot objects before conversion, because the weights live on
        // GameItemSlot.
        this.SortSlotList(ref slots);
        for (int j = 0; j < slots.Count; j++)
        {
            GameItemSlot gameItemSlot = slots[j];
            if (gameItemSlot == null)
            {
                continue;
            }
            int iSlot = gameItemSlot.GetSlot();
            if (iSlot == -1)
            {
                continue;
            }
            INVENTORY.TInvLocation tInvLocation = new INVENTORY.TInvLocation(INVENTORY.TInventory.enEquipment, iSlot);
            list.Add(tInvLocation);
        }
        return this.CloneList(list);
    }

    /// <summary>
    /// Concatenates equipment, then bag, then rune locations, according to the flags in tAssemble.
    /// Excluded locations are removed before the copy is made.
    /// </summary>
    public List<INVENTORY.TInvLocation> GetSortedList([Optional, DefaultParameterValue(TItemAssemble.enBag)] TItemAssemble tAssemble, List<INVENTORY.TInvLocation> excludeList = null)
    {
        if (this.mSortedBagList == null)
        {
            return null;
        }

        List<INVENTORY.TInvLocation> retList = new List<INVENTORY.TInvLocation>();
        if ((tAssemble & TItemAssemble.enEquip) != TItemAssemble.enEmpty)
        {
            List<INVENTORY.TInvLocation> equipList = this.GetAllEquip();
            retList.AddRange(equipList);
        }

        if ((tAssemble & TItemAssemble.enBag) != TItemAssemble.enEmpty)
        {
            List<INVENTORY.TInvLocation> bagList = this.mSortedBagList.GetSortedList();
            retList.AddRange(bagList);
        }

        if ((tAssemble & TItemAssemble.enRune) != TItemAssemble.enEmpty)
        {
            // Rune locations come from MountManager's own sorted list, not directly from mInvRune.
            List<INVENTORY.TInvLocation> runeList = Singleton<MountManager>.GetInstance().GetSortedList();
            retList.AddRange(runeList);
        }

        if (excludeList != null)
        {
            // Exclusion matches by inventory type and slot, not by object identity.
            this.FilterExcludeList(ref retList, excludeList);
        }

        // CloneList copies each TInvLocation, so filters and callers can edit the result without
        // touching the objects held by the sorted bag list or MountManager.
        List<INVENTORY.TInvLocation> invLocList = this.CloneList(retList);
        return invLocList;
    }

    /// <summary>
    /// hasCnt is the number of entries in the sorted bag list, and slotCnt is the bag's slot count.
    /// When the method returns false, both refs keep their incoming values.
    /// </summary>
    public bool GetBagItemCntInfo(ref int hasCnt, ref int slotCnt)
    {
        if (this.mSortedBagList == null || this.mInvBag == null)
        {
            return false;
        }
        List<INVENTORY.TInvLocation> bagList = this.mSortedBagList.GetSortedList();
        if (bagList == null)
        {
            return false;
        }
        hasCnt = bagList.Count;
        slotCnt = this.mInvBag.GetSlotCount();
        return true;
    }

    /// <summary>
    /// Applies each selected filter in array order to the same list, so the result is the
    /// intersection: an item must pass every filter whose bit is set. A null or empty starting list
    /// is returned as is. A null tFilterParam gives null.
    /// </summary>
    public List<INVENTORY.TInvLocation> GetSortedList(CItemFilterParam tFilterParam, [Optional, DefaultParameterValue(TItemAssemble.enBag)] TItemAssemble tAssemble, List<INVENTORY.TInvLocation> excludeList = null)
    {
        if (tFilterParam == null)
        {
            return null;
        }
        List<INVENTORY.TInvLocation> invLocList = this.GetSortedList(tAssemble, excludeList);
        if (invLocList == null || invLocList.Count == 0)
        {
            return invLocList;
        }

        ulong mask = (ulong)tFilterParam.mType;
        int filterHandleCnt = this.mItemFilterHandles.Length;
        for (int i = 0; i < filterHandleCnt; i++)
        {
            HandleItemFilter hFilter = this.mItemFilterHandles[i];
            if (hFilter == null)
            {
                continue;
            }

            // Bit i of mType selects handler i. Example: a mask with bits 1 and 7 set runs
            // mItemFilterHandles[1] and [7] and skips the rest.
            ulong filterType = (ulong)(1 << i);
            if ((mask & filterType) == 0)
            {
                continue;
            }

            // This is the value SetParam stored at the same bit index. Most filters return early
            // on a null value, but FilterEquipment and FilterComposeEquip filter anyway.
            object param = tFilterParam.GetParam(i);
            hFilter(ref invLocList, param);
        }
        return invLocList;
    }

    /// <summary>
    /// GotoType 0 posts a dungeon event and 1 opens the material guide. Every other value,
    /// including 2 and 3, shows the item tooltip. Returns true for any non-null sheet.
    /// </summary>
    public bool Go2ItemGuide(ItemSheet itemSheet)
    {
        if (itemSheet == null)
        {
            return false;
        }
        switch (itemSheet.GotoType)
        {
            case 0:
                this.Go2Dungeon(itemSheet);
                break;
            case 1:
                this.Go2MaterialGuide(itemSheet);
                break;
            case 2:
                this.DefaultItemTips(itemSheet);
                break;
            case 3:
                this.DefaultItemTips(itemSheet);
                break;
            default:
                this.DefaultItemTips(itemSheet);
                break;
        }
        return true;
    }
    /// <summary>
    /// OriginPlace is split on ';' and only the first piece is posted with GEENTERDUNGDON. For
    /// "A;B" the parameter is "A". An empty OriginPlace posts nothing.
    /// </summary>
    private void Go2Dungeon(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(sheet.OriginPlace))
        {
            return;
        }

        string[] idGroup = sheet.OriginPlace.Split(new char[]
        {
            ';'
        });
        if (idGroup == null || idGroup.Length == 0)
        {
            return;
        }

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEENTERDUNGDON);
        if (e != null)
        {
            e.SetID(GameEventID.GEENTERDUNGDON);
            e.AddParameter(idGroup[0]);
        }
    }
    /// <summary>
    /// The panel receives a two-element string list: OriginPlace first, then the numeric sheet ID
    /// as text.
    /// </summary>
    private void Go2MaterialGuide(ItemSheet sheet)
    {
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }
        List<string> listInfo = new List<string>();
        listInfo.Add(sheet.OriginPlace);
        listInfo.Add(sheet.sheetID.ID.ToString());

        GameUIManager.instance.ShowWindow("material_guide2_panel", true, listInfo, null);
    }
    private void Go2Auction(ItemSheet sheet)
    {
        string itemName = string.Empty;
        if (sheet != null)
        {
            itemName = sheet.m_Name;
        }
    }
    private void Go2Shop(ItemSheet sheet)
    {
    }
    /// <summary>
    /// Shows the sheet-based tooltip. Go2ItemGuide uses this for every GotoType other than 0 and 1.
    /// </summary>
    private void DefaultItemTips(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Uses one item from the first bag location, in sorted order, that holds that sheet name.
    /// Returns true once the use is handed to UseItemManager, regardless of what that call does.
    /// </summary>
    public bool UseItemBySheetName(string sheetName)
    {
        INVENTORY.TInvLocation tInvLoc = this.GetInvLocationBySheetName(sheetName);
        if (tInvLoc == null)
        {
            return false;
        }
        Singleton<UseItemManager>.GetInstance().UseItemCanAfford(tInvLoc.Slot, 1);
        return true;
    }
    /// <summary>
    /// With isShowUsePopup true, the item goes through UseItem with useFlag false. A single-item
    /// stack then still opens the quantity panel, unless its type is one of UseItem's direct-use
    /// types.
    /// </summary>
    public bool UseItemBySheetName(string sheetName, bool isShowUsePopup)
    {
        if (isShowUsePopup == false)
        {
            return this.UseItemBySheetName(sheetName);
        }

        INVENTORY.TInvLocation tInvLoc = this.GetInvLocationBySheetName(sheetName);
        if (tInvLoc == null)
        {
            return false;
        }
        this.UseItem(tInvLoc, false);
        return true;
    }

    /// <summary>
    /// Returns the first location in sorted bag order whose item has a sheet. The name filter has
    /// already removed other names, so the loop mainly skips locations that no longer resolve.
    /// Returns null when nothing matches.
    /// </summary>
    private INVENTORY.TInvLocation GetInvLocationBySheetName(string sheetName)
    {
        CItemFilterParam param = this.GetFilterParam(TItemFilterType.enSheetName);
        if (param != null)
        {
            param.SetParam(TItemFilterType.enSheetName, sheetName);
        }
        List<INVENTORY.TInvLocation> invLocList = this.GetSortedList(param, TItemAssemble.enBag, null);
        if (invLocList == null)
        {
            return null;
        }
        int invLocCount = invLocList.Count;
        INVENTORY.TInvLocation revLoc = null;
        for (int i = 0; i < invLocCount; i++)
        {
            GameItemSlot gameItemSlot = this.GetItem(invLocList[i]);
            if (gameItemSlot == null)
            {
                continue;
            }
            ItemSheet iSheet = gameItemSlot.GetSheet();
            if (iSheet == null)
            {
                continue;
            }
            revLoc = invLocList[i];
            break;
        }
        return revLoc;
    }

    /// <summary>
    /// Same search as GetInvLocationBySheetName, but by numeric sheet id. It then uses one item
    /// from the first match.
    /// </summary>
    public bool UseItemBySheet(uint sheetId)
    {
        CItemFilterParam param = this.GetFilterParam(TItemFilterType.enSheetID);
        if (param != null)
        {
            // sheetId is boxed as uint, matching the (uint) unbox in FilterSheetID. A boxed value
            // of another integer type would fail that unbox, and the filter would compare against
            // id 0.
            param.SetParam(TItemFilterType.enSheetID, sheetId);
        }
        List<INVENTORY.TInvLocation> invLocList = this.GetSortedList(param, TItemAssemble.enBag, null);
        if (invLocList == null)
        {
            return false;
        }
        int invLocCount = invLocList.Count;
        INVENTORY.TInvLocation revLoc = null;
        for (int i = 0; i < invLocCount; i++)
        {
            GameItemSlot gameItemSlot = this.GetItem(invLocList[i]);
            if (gameItemSlot == null)
            {
                continue;
            }
            ItemSheet iSheet = gameItemSlot.GetSheet();
            if (iSheet == null)
            {
                continue;
            }
            revLoc = invLocList[i];
            break;
        }
        if (revLoc == null)
        {
            return false;
        }
        Singleton<UseItemManager>.GetInstance().UseItemCanAfford(revLoc.Slot, 1);
        return true;
    }

    /// <summary>
    /// Accepts bag locations only. Uses one item immediately when useFlag is set and the stack
    /// holds exactly 1, or when the type is BeginMedicine, SkillBk, FormationActive or Energy.
    /// Otherwise opens the quantity panel, capped at the stack size. Returns true whenever it acts.
    /// </summary>
    public bool UseItem(INVENTORY.TInvLocation tInvLoc, bool useFlag = true)
    {
        if (tInvLoc == null || tInvLoc.InvType != INVENTORY.TInventory.enBag)
        {
            return false;
        }
        GameItemSlot gameItemSlot = this.GetItem(tInvLoc);
        if (gameItemSlot == null)
        {
            return false;
        }
        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return false;
        }

        if ((useFlag && gameItemSlot.GetQuantity() == 1) ||
            itemSheet.m_ItemType == TItemType.BeginMedicine ||
            itemSheet.m_ItemType == TItemType.SkillBk ||
            itemSheet.m_ItemType == TItemType.FormationActive ||
            itemSheet.m_ItemType == TItemType.Energy)
        {
            // None of the direct-use types is Flower, so this check matters only for a one-item
            // stack: a single Flower still goes to the quantity panel.
            if (itemSheet.m_ItemType != TItemType.Flower)
            {
                Singleton<UseItemManager>.GetInstance().UseItemCanAfford(tInvLoc.Slot, 1);
                return true;
            }
        }
        // The panel is given GENBItemUse, the event the constructor routes to OnConfirmUseItemEx,
        // together with the location and the stack size as the maximum.
        ConsignNBInputPanel.ItemNBInputParam param = new ConsignNBInputPanel.ItemNBInputParam();
        param.mEventId = GameEventID.GENBItemUse;
        param.mMaxCount = gameItemSlot.GetQuantity();
        param.mInvLoc = tInvLoc;
        GameUIManager.instance.ShowWindow("input_num_panel", true, param, null);
        return true;
    }

    /// <summary>
    /// Walks the non-empty equipment slots. In each slot's endurance property list, it reads the
    /// value of the first entry whose funcType is 94. Returns true as soon as a slot leaves
    /// endurance at 0, and false when the scan finishes.
    /// </summary>
    public bool HasEnduranceIs0Equip()
    {
        InvBase ivn = this.GetInventory(INVENTORY.TInventory.enEquipment);
        if (ivn == null)
            return false;

        int endurance = 0;
        int ivnCount = ivn.GetSlotCount();
        for (int i = 0; i < ivnCount; ++i)
        {
            GameItemSlot gis = ivn.GetItemSlot(i);
            if (gis == null || gis.Empty())
                continue;

            List<PBProperty> l_PBProList = gis.GetEnduranceProList();
            if (l_PBProList == null)
                continue;

            for (int k = 0; k < l_PBProList.Count; k++)
            {
                if (l_PBProList[k] == null)
                    continue;

                if (l_PBProList[k].funcType == 94)
                {
                    endurance = l_PBProList[k].value;
                    break;
                }
            }

            if (endurance == 0)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false only for a null list. Null entries are skipped and each slot's own update
    /// result is ignored, so true does not mean every slot applied.
    /// </summary>
    private bool UpdatePBSlotList(INVENTORY.TInventory tInvType, List<PBMsgInvSlot> pbSlotList)
    {
        if (pbSlotList == null)
        {
            return false;
        }
        int count = pbSlotList.Count;
        for (int i = 0; i < count; i++)
        {
            PBMsgInvSlot slot = pbSlotList[i];
            if (slot == null)
            {
                continue;
            }
            this.UpdatePBSlot(tInvType, slot);
        }
        return true;
    }

    /// <summary>
    /// Uses the same type-to-inventory mapping as GetInventory. Returns the inventory's UpdateSlot
    /// result, or false for an unknown type.
    /// </summary>
    private bool UpdatePBSlot(INVENTORY.TInventory tInvType, PBMsgInvSlot pbSlot)
    {
        InvBase ivn = null;
        switch (tInvType)
        {
        case INVENTORY.TInventory.enBag:
            ivn = this.mInvBag;
            break;
        case INVENTORY.TInventory.enEquipment:
            ivn = this.mInvEquip;
            break;
        case INVENTORY.TInventory.enGroupWarehouse:
            ivn = this.mInvGroupWarehouse;
            break;
        case INVENTORY.TInventory.enRune:
            ivn = this.mInvRune;
            break;
        case INVENTORY.TInventory.enRuneEquip:
            ivn = this.mInvRuneEquip;
            break;
        default:
            break;
        }
        if (ivn == null)
        {
            return false;
        }
        return ivn.UpdateSlot(pbSlot);
    }

    /// <summary>
    /// Applies grid data through UpdatePlayerInvInfo. OnBagExpandResponse and OnMsgPlayerInvInfo
    /// use it for the bag and rune grids.
    /// </summary>
    private bool UpdatePBPlayerInvInfo(INVENTORY.TInventory tInvType, PBMsgInvGrid pbGrid)
    {
        InvBase ivn = null;
        switch (tInvType)
        {
        case INVENTORY.TInventory.enBag:
            ivn = this.mInvBag;
            break;
        case INVENTORY.TInventory.enEquipment:
            ivn = this.mInvEquip;
            break;
        case INVENTORY.TInventory.enGroupWarehouse:
            ivn = this.mInvGroupWarehouse;
            break;
        case INVENTORY.TInventory.enRune:
            ivn = this.mInvRune;
            break;
        case INVENTORY.TInventory.enRuneEquip:
            ivn = this.mInvRuneEquip;
            break;
        default:
            break;
        }
        if (ivn == null)
        {
            return false;
        }
        return ivn.UpdatePlayerInvInfo(pbGrid);
    }

    private bool UpdatePBItem(PBMsgItem pbItem)
    {
        return true;
    }

    /********************
           Request 
    *********************/
    public void RequireSellItemList(List<int> slotList)
    {
        // Sells the whole stack in each listed bag slot. Slots that do not resolve are skipped.
        // Nothing is sent when the list is empty or no slot resolves.
        if (slotList == null || slotList.Count <= 0)
        {
            return;
        }

        int count = slotList.Count;
        List<PBMsgSlotQuantity> l_Souser = new List<PBMsgSlotQuantity>();
        for (int i = 0; i < count; i++)
        {
            int nSlot = slotList[i];
            GameItemSlot gameItemSlot = this.GetItem(INVENTORY.TInventory.enBag, nSlot);
            if (gameItemSlot == null)
            {
                continue;
            }
            PBMsgSlotQuantity slotQuantity = new PBMsgSlotQuantity();
            // inv_type 2 is sent with slots read from enBag. OnBagExpandResponse and OnMsgItemAdd
            // treat the same raw value as the bag.
            slotQuantity.inv_type = 2;
            slotQuantity.slot = nSlot;
            slotQuantity.count = gameItemSlot.GetQuantity();
            l_Souser.Add(slotQuantity);
        }
        if (l_Souser.Count <= 0)
        {
            return;
        }
        MsgItem.SendSellItem(l_Souser);
    }

    /// <summary>
    /// Sends the slot and quantity exactly as given, with no check against the bag contents.
    /// </summary>
    public void RequireSellItem(int nSlot, int nQuantity)
    {
        PBMsgSlotQuantity slotQuantity = new PBMsgSlotQuantity();
        slotQuantity.inv_type = 2;
        slotQuantity.slot = nSlot;
        slotQuantity.count = nQuantity;
        List<PBMsgSlotQuantity> l_Souser = new List<PBMsgSlotQuantity>
        {
            slotQuantity
        };
        MsgItem.SendSellItem(l_Souser);
    }

    public void RequireInventory()
    {
    }

    /// <summary>
    /// Registers a callback under a new sequence number, then sends the request with that number.
    /// Returns the number (1 or more), or -1 when the list is null or registration fails. charId 0
    /// is passed through unchanged.
    /// </summary>
    public int RequireItemList(List<INVENTORY.TInvLocation> tInvLocList, HandleItemInfo hHandle, ulong charId = 0uL)
    {
        if (tInvLocList == null)
        {
            return -1;
        }
        int seqId = 0;
        if (this.mItemRequestQueue == null)
        {
            this.mItemRequestQueue = new CItemQueue();
        }
        bool ret = false;
        if (hHandle == null)
        {
            // A null hHandle registers DelegateItemInfo instead, so a reply without a
            // caller-supplied handler still reaches GetItemInfo as an enGEItemInfo event.
            ret = this.mItemRequestQueue.RequestItem(new HandleItemInfo(this.DelegateItemInfo), out seqId);
        }
        else
        {
            ret = this.mItemRequestQueue.RequestItem(hHandle, out seqId);
        }
        if (ret == false)
        {
            return -1;
        }
        // The request is registered before it is sent, so a reply that arrives right away already
        // finds its callback in the queue.
        MsgItem.SendItemRequest(charId, seqId, tInvLocList);
        return seqId;
    }

    /// <summary>
    /// Wraps a single location in a one-element list. Returns -1 for a null location.
    /// </summary>
    public int RequireItem(INVENTORY.TInvLocation tLoc, HandleItemInfo hHandle, ulong charId = 0uL)
    {
        if (tLoc == null)
        {
            return -1;
        }
        List<INVENTORY.TInvLocation> list = new List<INVENTORY.TInvLocation> {
            tLoc
        };
        int retCode = this.RequireItemList(list, hHandle, charId);
        return retCode;
    }

    /// <summary>
    /// Posts retCode, seqID and itemList as parameters 0, 1 and 2. GetItemInfo requires exactly
    /// these three.
    /// </summary>
    private void DelegateItemInfo(int retCode, int seqID, List<PBMsgItem> itemList)
    {
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEItemInfo);
        if (evt != null)
        {
            evt.AddParameter(retCode);
            evt.AddParameter(seqID);
            evt.AddParameter(itemList);
        }
    }

    /// <summary>
    /// Rejects negative slots and counts of 0 or less. A SelectableGift opens gift_select_panel
    /// with the slot and count instead of contacting the server. Any other item is sent straight
    /// away with an empty string argument.
    /// </summary>
    public void RequireUseItem(int nSlot, int nCount)
    {
        if (nSlot < 0 || nCount <= 0)
        {
            return;
        }

        GameItemSlot gis = GetItem(INVENTORY.TInventory.enBag, nSlot);

        if (gis != null &&
            gis.GetSheet() != null &&
            gis.GetSheet().m_ItemType == TItemType.SelectableGift)
        {
            CGiftSelectPanel.CGiftSelectItem cGift = new CGiftSelectPanel.CGiftSelectItem();
            cGift.m_nSlot = nSlot;
            cGift.m_nCount = nCount;

            GameUIManager.instance.ShowWindow("gift_select_panel", true, cGift, null);
        }
        else
        {
            MsgItem.SendUseItemEx(nSlot, nCount, string.Empty);
        }
    }

    /// <summary>
    /// Only negative slots are rejected here; the rest go straight to MsgItem.SendEquip.
    /// </summary>
    public void RequireEquipItem(int nSlot)
    {
        if (nSlot < 0)
        {
            return;
        }
        MsgItem.SendEquip(nSlot);
    }

    /// <summary>
    /// Slots below 0, or at 23 and above, are not sent.
    /// </summary>
    public void RequireUnEquipItem(int nSlot)
    {
        if (nSlot < 0)
        {
            return;
        }
        if (nSlot >= 23)
        {
            return;
        }
        MsgItem.SendUnequip(nSlot);
    }

    /// <summary>
    /// Applies one slot change from the server and posts enGEItemSlotUpdate for any inventory type.
    /// A battle-score event is added only for bag slots.
    /// </summary>
    public void OnSlotInform(PBMsgSlotInform inform)
    {
        if (inform == null)
        {
            return;
        }
        INVENTORY.TInventory tInvType = (INVENTORY.TInventory)inform.inv_type;
        GameItemSlot oldSlot = inform.slot_info != null ? this.GetItem(tInvType, inform.slot_info.slot) : null;
        // Captured before UpdatePBSlot runs. After the update, the slot already holds the new
        // data, so the comparison below needs this earlier value. When slot_info is null, the old
        // score is 0.
        int oldBatScore = oldSlot != null ? oldSlot.GetBattleScore() : 0;
        this.UpdatePBSlot(tInvType, inform.slot_info);

        if (inform.slot_info != null)
        {
            INVENTORY.TInvLocation tInvLocation = new INVENTORY.TInvLocation(tInvType, inform.slot_info.slot);
            ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEItemSlotUpdate);
            if (evt != null)
            {
                evt.AddParameter(tInvLocation);
            }
            // A bag item whose battle score changed: the location and its new score.
            if (tInvType == INVENTORY.TInventory.enBag && inform.slot_info.bat_score != oldBatScore)
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEItemBatScoreChanged, tInvLocation, inform.slot_info.bat_score);
            }
        }
    }
    /// <summary>
    /// Performs a full resync from the server. Bag and equipment are cleared and rebuilt from the
    /// message before the sorted bag list refreshes, so that list is built from complete data. The
    /// rune inventory and MountManager follow, and enGEInvInfo is posted last.
    /// </summary>
    public void OnMsgPlayerInvInfo(PBMsgInvInfoInform pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }

        // Update Bag
        InvBase invBag = this.GetInventory(INVENTORY.TInventory.enBag);
        if (invBag != null)
        {
            invBag.Clear();
        }
        this.UpdatePBPlayerInvInfo(INVENTORY.TInventory.enBag, pbMsg.bag_gird);
        this.UpdatePBSlotList(INVENTORY.TInventory.enBag, pbMsg.bag);

        // Update Equip
        InvBase invEquip = this.GetInventory(INVENTORY.TInventory.enEquipment);
        if (invEquip != null)
        {
            invEquip.Clear();
        }
        this.UpdatePBSlotList(INVENTORY.TInventory.enEquipment, pbMsg.equip);

        // Refreshed only after both the bag and equipment have been rebuilt above.
        if (this.mSortedBagList != null)
        {
            this.mSortedBagList.OnItemChanged();
        }

        // The rune grid is applied first. The rune inventory is then cleared and refilled from
        // rune_bag before MountManager refreshes its own sorted list.
        this.UpdatePBPlayerInvInfo(INVENTORY.TInventory.enRune, pbMsg.rune_grid);
        InvBase runeBag = this.GetInventory(INVENTORY.TInventory.enRune);
        if (runeBag != null)
        {
            runeBag.Clear();
        }
        this.UpdatePBSlotList(INVENTORY.TInventory.enRune, pbMsg.rune_bag);
        Singleton<MountManager>.GetInstance().OnItemChanged();

        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEInvInfo, null);
    }
    /// <summary>
    /// Replaces the whole warehouse with the given slots, then notifies GroupWarehouseManager and
    /// posts enGEInvInfo. A null list leaves the warehouse empty after the Clear.
    /// </summary>
    public void OnUpdateWarehouseInfo(List<PBMsgInvSlot> warehouse)
    {
        InvBase invWarehouse = this.GetInventory(INVENTORY.TInventory.enGroupWarehouse);
        if (invWarehouse != null)
        {
            invWarehouse.Clear();
        }
        this.UpdatePBSlotList(INVENTORY.TInventory.enGroupWarehouse, warehouse);
        Singleton<GroupWarehouseManager>.GetInstance().OnItemChanged();
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEInvInfo, null);
    }

    /// <summary>
    /// Looks up and removes the request with the reply's seq_id. A reply with no matching request,
    /// such as one already answered, still goes to DelegateItemInfo. retCode is always 1 on this
    /// path.
    /// </summary>
    public void OnMsgItemInfo(PBMsgItemInfoResponse pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }
        int seqId = pbMsg.seq_id;

        if (this.mItemRequestQueue == null)
        {
            return;
        }

        HandleItemInfo hHandle = null;
        this.mItemRequestQueue.OnResponseItem(seqId, out hHandle);
        if (hHandle == null)
        {
            this.DelegateItemInfo(1, seqId, pbMsg.item_list);
        }
        else
        {
            hHandle(1, seqId, pbMsg.item_list);
        }
    }

    /// <summary>
    /// Runs on enGEItemAdd, with the add message as parameter 0. Each added slot whose item has a
    /// sheet is recorded in the new-item list, whatever its class.
    /// </summary>
    public void SetAddNewItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBMsgItemAddInform pbMsg = eve.GetParameter<PBMsgItemAddInform>(0);
        if (pbMsg == null)
        {
            return;
        }

        List<PBMsgInvSlot> item_list = pbMsg.item_list;
        if (item_list != null)
        {
            for (int i = 0; i < item_list.Count; ++i)
            {
                PBMsgInvSlot tempInvSlot = item_list[i];
                if (tempInvSlot == null)
                {
                    continue;
                }

                // Looks the slot up after OnMsgItemAdd has written it, so the added item and its
                // sheet are already in place.
                GameItemSlot gItem = Singleton<PlayerInvManager>.GetInstance().GetItem((INVENTORY.TInventory)pbMsg.inv_type, tempInvSlot.slot);
                if (gItem == null)
                {
                    continue;
                }

                ItemSheet item = gItem.GetSheet();
                if (item == null)
                {
                    continue;
                }

                // Only the slot's new flag depends on ItemClass being non-zero. The list entry
                // below is added either way.
                if (item.ItemClass != 0)
                {
                    gItem.SetNewItem(true);
                }

                AddNewItemList((INVENTORY.TInventory)pbMsg.inv_type, tempInvSlot);
            }
        }
    }
    
    /// <summary>
    /// Adds the location unless an entry with the same inventory type and slot already exists, then
    /// drops the oldest entry when the count exceeds the configured limit. Example: with limit 3,
    /// [a, b, c] plus d becomes [b, c, d]. At most one entry is dropped per call. Does nothing
    /// while xyjClient.Setting is null.
    /// </summary>
    private void AddNewItemList(INVENTORY.TInventory inv_type,PBMsgInvSlot tempInvSlot)
    {
        if (xyjClient.Setting == null)
        { 
            return;
        }
        if (mAddNewIvnList == null)
        {
            mAddNewIvnList = new List<INVENTORY.TInvLocation>();
        }

        bool IsContansIvn = false;
        for (int m = 0; m < mAddNewIvnList.Count; m++)
        {
            if (mAddNewIvnList[m] == null)
            {
                continue;
            }
            if (mAddNewIvnList[m].InvType == inv_type &&
                mAddNewIvnList[m].Slot == tempInvSlot.slot)
            {
                IsContansIvn = true;
                break;
            }
        }
        if (IsContansIvn == false)
        {
            INVENTORY.TInvLocation ivnLocation = new INVENTORY.TInvLocation(inv_type, tempInvSlot.slot);
            mAddNewIvnList.Add(ivnLocation);
        }

        // The check comes after the add, so a list already at the limit grows by one and
        // immediately loses its first entry.
        if (mAddNewIvnList.Count > xyjClient.Setting.mAddNewPackage)
        {
            if (mAddNewIvnList.Count > 0 && mAddNewIvnList[0] != null)
            {
                mAddNewIvnList.Remove(mAddNewIvnList[0]);
            }
        }
    }

    /// <summary>
    /// Drops every entry whose current item has this sheet id, not just one location. Entries whose
    /// slot no longer resolves stay in the list.
    /// </summary>
    private void RemoveNewItemList(uint sheet_id)
    {
        if (mAddNewIvnList == null)
        {
            return;
        }
        // Walking backwards keeps the indexes of entries not yet visited valid while entries are
        // removed.
        for (int m = mAddNewIvnList.Count-1; m >= 0; m--)
        {
            if (mAddNewIvnList[m] == null)
            {
                continue;
            }
            GameItemSlot gItem = Singleton<PlayerInvManager>.GetInstance().GetItem(mAddNewIvnList[m]);
            if (gItem == null)
            {
                continue;
            }

            if (sheet_id == gItem.GetSheetID())
            {
                mAddNewIvnList.Remove(mAddNewIvnList[m]);
            }
        }
    }
    
    /// <summary>
    /// The raw inv_type is cast to INVENTORY.TInventory for the slot update, while the refresh
    /// branch compares raw numbers: 2 refreshes the sorted bag list, 20 the group warehouse manager
    /// and 3 the mount manager. No event is posted when item_list is null.
    /// </summary>
    public void OnMsgItemAdd(PBMsgItemAddInform pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }

        bool ret = this.UpdatePBSlotList((INVENTORY.TInventory)pbMsg.inv_type, pbMsg.item_list);
        if (ret == false)
        {
            return;
        }
        if (pbMsg.inv_type == 2)
        {
            if (this.mSortedBagList != null)
            {
                this.mSortedBagList.OnItemChanged();
            }
        }
        else if (pbMsg.inv_type == 20)
        {
            Singleton<GroupWarehouseManager>.GetInstance().OnItemChanged();
        }
        else if (pbMsg.inv_type == 3)
        {
            Singleton<MountManager>.GetInstance().OnItemChanged();
        }
        // Posted after the slots are rewritten, so SetAddNewItem can resolve the added slots.
        ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEItemAdd, null);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(pbMsg);
        }
     }

    /// <summary>
    /// Runs on enGEItemRemove. For each listed slot that still resolves, clears its new flag and
    /// removes every new-list entry that shares its sheet id.
    /// </summary>
    public void SetRemoveNewItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBMsgItemRemoveInform pbMsg = eve.GetParameter<PBMsgItemRemoveInform>(0);
        if (pbMsg == null)
        {
            return;
        }

        List<PBMsgInvSlot> item_list = pbMsg.item_list;
        if (item_list != null)
        {
            for (int i = 0; i < item_list.Count; ++i)
            {
                PBMsgInvSlot tempInvSlot = item_list[i];
                if (tempInvSlot == null)
                {
                    continue;
                }

                GameItemSlot gItem = Singleton<PlayerInvManager>.GetInstance().GetItem((INVENTORY.TInventory)pbMsg.inv_type, tempInvSlot.slot);
                if (gItem == null)
                {
                    continue;
                }

                if (gItem.IsNewItem())
                {
                    gItem.SetNewItem(false);
                }

                // Clears by sheet id, so other stacks of the same sheet also leave the new-item
                // list, while their own flags stay as they were.
                this.RemoveNewItemList(gItem.GetSheetID());
            }
        }
    }

    /// <summary>
    /// Uses the same update and refresh rules as OnMsgItemAdd, then posts enGEItemRemove with the
    /// message as its parameter.
    /// </summary>
    public void OnMsgItemRemove(PBMsgItemRemoveInform pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }

        bool ret = this.UpdatePBSlotList((INVENTORY.TInventory)pbMsg.inv_type, pbMsg.item_list);
        if (ret == false)
        {
            return;
        }
        if (pbMsg.inv_type == 2)
        {
            if (this.mSortedBagList != null)
            {
                this.mSortedBagList.OnItemChanged();
            }
        }
        else if (pbMsg.inv_type == 20)
        {
            Singleton<GroupWarehouseManager>.GetInstance().OnItemChanged();
        }
        else if (pbMsg.inv_type == 3)
        {
            Singleton<MountManager>.GetInstance().OnItemChanged();
        }
        ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.enGEItemRemove, null);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(pbMsg);
        }
    }

    /// <summary>
    /// Runs on enGEItemEquip and enGEItemUnEquip. When OnMsgItemMove posts these, the move is
    /// between raw types 1 and 2. A bag source clears its flag and every list entry with its sheet
    /// id; a bag destination clears only the flag.
    /// </summary>
    public void SetMoveNewItem(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        PBMsgItemMoveInform pbMsg = eve.GetParameter<PBMsgItemMoveInform>(0);
        if (pbMsg == null)
        {
            return;
        }
        if (pbMsg.src_inv_type == 2)
        {
            PBMsgInvSlot srcItem = pbMsg.src_item;
            if (srcItem != null)
            {
                GameItemSlot gItem = Singleton<PlayerInvManager>.GetInstance().GetItem((INVENTORY.TInventory)pbMsg.src_inv_type, srcItem.slot);
                if (gItem != null && gItem.IsNewItem())
                {
                    gItem.SetNewItem(false);
                }
                if (gItem != null)
                {
                    this.RemoveNewItemList(gItem.GetSheetID());
                }
            }
        }
        if (pbMsg.dst_inv_type == 2)
        {
            PBMsgInvSlot dscItem = pbMsg.dsc_item;
            if (dscItem != null)
            {
                GameItemSlot gItem = Singleton<PlayerInvManager>.GetInstance().GetItem((INVENTORY.TInventory)pbMsg.dst_inv_type, dscItem.slot);
                if (gItem != null && gItem.IsNewItem())
                {
                    gItem.SetNewItem(false);
                }
            }
        }
    }

    /// <summary>
    /// Applies both sides of the move, then always refreshes the sorted bag list. Warehouse and
    /// mount refreshes look only at the source type (20, or 3 and 21). Raw 1 to 2 posts
    /// enGEItemUnEquip, 2 to 1 posts enGEItemEquip, and anything else posts enGEItemSwap.
    /// </summary>
    public void OnMsgItemMove(PBMsgItemMoveInform pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }

        this.UpdatePBSlot((INVENTORY.TInventory)pbMsg.src_inv_type, pbMsg.src_item);
        this.UpdatePBSlot((INVENTORY.TInventory)pbMsg.dst_inv_type, pbMsg.dsc_item);
        if (this.mSortedBagList != null)
        {
            this.mSortedBagList.OnItemChanged();
        }
        if (pbMsg.src_inv_type == 20)
        {
            Singleton<GroupWarehouseManager>.GetInstance().OnItemChanged();
        }
        if (pbMsg.src_inv_type == 3 || pbMsg.src_inv_type == 21)
        {
            Singleton<MountManager>.GetInstance().OnItemChanged();
        }
        GameEventID gEventId = GameEventID.enGEItemSwap;
        if (pbMsg.src_inv_type == 1 && pbMsg.dst_inv_type == 2)
        {
            gEventId = GameEventID.enGEItemUnEquip;
        }
        if (pbMsg.src_inv_type == 2 && pbMsg.dst_inv_type == 1)
        {
            gEventId = GameEventID.enGEItemEquip;
        }
        ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(gEventId, null);
        if (clientEvent != null)
        {
            clientEvent.AddParameter(pbMsg);
        }
    }

    /// <summary>
    /// Needs exactly the three parameters DelegateItemInfo adds. Shows a tooltip for the first item
    /// only; a null or empty list, or a null first item, shows nothing.
    /// </summary>
    private void GetItemInfo(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() !=3)
        {
            return;
        }

        int retCode = 0;
        int seqId = 0;
        List<PBMsgItem> l_item = new List<PBMsgItem>();
        
        eve.GetParameterInt32(ref retCode,0);
        eve.GetParameterInt32(ref seqId, 1);
        eve.GetParameter(ref l_item, 2);

        if (l_item == null)
        {
            return;
        }

        if (l_item.Count < 1)
        {
            return;
        }

        PBMsgItem item = l_item[0];
        if (item == null)
        {
            return;
        }
        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item);
    }
    /// <summary>
    /// Expects three string parameters: character id, inventory type number and slot. Any exception
    /// while reading or converting them drops the event without showing a tooltip.
    /// </summary>
    private void GetLinkItemInfo(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() != 3)
        {
            return;
        }

        ulong charId = 0uL;
        INVENTORY.TInventory invType = INVENTORY.TInventory.enInvCount;
        int slot = 0;
        try
        {
            string strCharId = string.Empty;
            string strInvType = string.Empty;
            string strSlot = string.Empty;
            eve.GetParameter(ref strCharId,0);
            eve.GetParameter(ref strInvType,1);
            eve.GetParameter(ref strSlot,2);
            charId = Convert.ToUInt64(strCharId);
            invType = (INVENTORY.TInventory)Convert.ToInt32(strInvType);
            slot = Convert.ToInt32(strSlot);
        }
        catch (Exception)
        {
            return;
        }
        INVENTORY.TInvLocation invLocation = new INVENTORY.TInvLocation(invType, slot);
        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(UIToolTipManagerEx.TTipPlaceType.enOther, charId, invLocation);
    }
    /// <summary>
    /// Expects exactly two parameters: the count at index 0 and the location at index 1. Only the
    /// location's slot and the count are passed to UseItemCanAfford; a non-positive count is
    /// ignored.
    /// </summary>
    private void OnConfirmUseItemEx(ClientEvent eve)
    {
    	if (eve == null || eve.GetParametersCout() != 2)
		{
			return;
		}

        INVENTORY.TInvLocation tInvInfo = null;
        int count = 0;
        eve.GetParameterInt32(ref count, 0);
        eve.GetParameter(ref tInvInfo, 1);

        if (tInvInfo == null || count <= 0)
        {
            return;
        }
        Singleton<UseItemManager>.GetInstance().UseItemCanAfford(tInvInfo.Slot,count);
    }

    /**************
       Tools
    ***************/
    private static int CompareSlot(GameItemSlot slotA, GameItemSlot slotB)
    {
        // Orders by descending GetSortWeight: weights 5 and 3 compare as -1, so 5 comes first. A
        // null first argument sorts ahead of anything, and equal weights compare as 0.
        if (slotA == null)
        {
            return -1;
        }
        if (slotB == null)
        {
            return 1;
        }

        if (slotA.GetSortWeight() > slotB.GetSortWeight())
        {
            return -1;
        }
        if (slotA.GetSortWeight() == slotB.GetSortWeight())
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Compares two locations by the sort weight of the items they point to, heaviest first. A null
    /// location sorts ahead of the other.
    /// </summary>
    public int CompateInv(INVENTORY.TInvLocation invA, INVENTORY.TInvLocation invB)
    {
        if (invA == null)
        {
            return -1;
        }
        if (invB == null)
        {
            return 1;
        }

        return CompareSlot(this.GetItem(invA), this.GetItem(invB));
    }

    private void SortSlotList(ref List<GameItemSlot> slotList)
    {
        if (slotList == null)
        {
            return;
        }
        // List.Sort is not stable, so items of equal weight may come out in any order.
        slotList.Sort(new Comparison<GameItemSlot>(PlayerInvManager.CompareSlot));
    }

    /// <summary>
    /// Keeps nulls at their positions and clones every other location, so the copy has the same
    /// length and order as the source.
    /// </summary>
    private List<INVENTORY.TInvLocation> CloneList(List<INVENTORY.TInvLocation> oriList)
    {
        if (oriList == null)
        {
            return null;
        }
        List<INVENTORY.TInvLocation> newList = new List<INVENTORY.TInvLocation>();
        int count = oriList.Count;
        for (int i = 0; i < count; i++)
        {
            INVENTORY.TInvLocation org = oriList[i];
            if (org == null)
            {
                newList.Add(null);
            }
            else
            {
                newList.Add(org.Clone());
            }
        }
        return newList;
    }

    /// <summary>
    /// Null input gives null. Null entries are dropped, so output positions can differ from input
    /// positions.
    /// </summary>
    public List<GameItemEx> LoadItemList(List<PBMsgItem> pbItemList)
    {
        if (pbItemList == null)
        {
            return null;
        }

        List<GameItemEx> itemList = new List<GameItemEx>();
        int cnt = pbItemList.Count;
        for (int i = 0; i < cnt; i++)
        {
            PBMsgItem pbItem = pbItemList[i];
            if (pbItem == null)
            {
                continue;
            }
            GameItemEx item = new GameItemEx();
            item.LoadFromPB(pbItem);
            itemList.Add(item);
        }

        return itemList;
    }

    /// <summary>
    /// Searches only the sorted bag list (TItemAssemble.enBag). Returns the first location whose
    /// item has the given sheet id, or null.
    /// </summary>
    private INVENTORY.TInvLocation GetInvLocationInBagEquipBySheet(UInt32 sheet_id)
    {
        List<INVENTORY.TInvLocation> l_pInvLoc = Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
        if (l_pInvLoc == null)
        {
            return null;
        }
        for (int i = 0; i < l_pInvLoc.Count; ++i)
        {
            INVENTORY.TInvLocation ivn = l_pInvLoc[i];
            if (ivn == null)
                continue;

            GameItemSlot gis = Singleton<PlayerInvManager>.GetInstance().GetItem(ivn);
            if (gis == null || gis.GetSheet() == null)
            {
                continue;
            }

            if (gis.GetSheetID() == sheet_id)
            {
                return ivn;
            }
        }

        return null;
    }

    /// <summary>
    /// Empties both open-gift lists together, so they stay aligned index by index.
    /// </summary>
    public void ClearOpenGiftListData()
    {
        if (m_OpenGiftIvnLocationList != null)
            m_OpenGiftIvnLocationList.Clear();

        if (m_OpenGiftCountList != null)
            m_OpenGiftCountList.Clear();
    }

    /// <summary>
    /// Works like GetInvLocationInBagEquipBySheet, but the matching item must also carry the new
    /// flag.
    /// </summary>
    private INVENTORY.TInvLocation GetInvLocationInBagEquipBySheetNew(UInt32 sheet_id)
    {
        List<INVENTORY.TInvLocation> l_pInvLoc = Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
        if (l_pInvLoc == null)
        {
            return null;
        }
        for (int i = 0; i < l_pInvLoc.Count; ++i)
        {
            INVENTORY.TInvLocation ivn = l_pInvLoc[i];
            if (ivn == null)
                continue;

            GameItemSlot gis = Singleton<PlayerInvManager>.GetInstance().GetItem(ivn);
            if (gis == null || gis.GetSheet() == null)
            {
                continue;
            }

            if (gis.GetSheetID() == sheet_id && gis.IsNewItem())
            {
                return ivn;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later additions and clears.
    /// </summary>
    public List<INVENTORY.TInvLocation> GetOpenGiftIvnLocationList()
    {
        return this.m_OpenGiftIvnLocationList;
    }

    public List<int> GetOpenGiftCountList()
    {
        return this.m_OpenGiftCountList;
    }
    /// <summary>
    /// Previews a gift's contents. Clears CommonSelectManager's sheets, adds each listed item that
    /// resolves to an ItemSheet together with its number, and opens skill_select_panel only when at
    /// least one was added.
    /// </summary>
    public void OpenGiftInfoSelectPanel(ItemSheet giftSheet)
    {
        if (giftSheet == null)
        {
            return;
        }

        List<ShowItemInfo> showItemInfoList = Singleton<ItemShowManager>.GetInstance().GetShowItemInfoByItemSheet(giftSheet);
        if (showItemInfoList == null)
        {
            return;
        }
        Singleton<CommonSelectManager>.GetInstance().ClearItemSheetsInfo();
        // Entries whose name does not resolve to an ItemSheet are skipped and do not count toward
        // opening the panel.
        foreach (ShowItemInfo showinfo in showItemInfoList)
        {
            if (showinfo == null)
            {
                continue;
            }
            

            Sheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(showinfo.itemName);
            ItemSheet itemSheet = sheet as ItemSheet;
            if (itemSheet == null)
            {
                continue;
            }
            Singleton<CommonSelectManager>.GetInstance().AddItemSheetInfo(itemSheet, showinfo.itemNumber);
        }

        if (Singleton<CommonSelectManager>.GetInstance().GetItemSheets() != null &&
            Singleton<CommonSelectManager>.GetInstance().GetItemSheets().Count > 0)
        {
            Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CST_ItemGiftShow, null, "cst_preview_title", true);
            GameUIManager.instance.ShowWindow("skill_select_panel", true, null, null);
        }
    }
    /// <summary>
    /// Appends the bag location and quantity of each item in the notice to the parallel open-gift
    /// lists. Items not found in the bag are skipped on both lists. A null item or slot_info ends
    /// the method at once, keeping what was appended so far and opening nothing. If
    /// skill_select_panel is already visible, it gets a refresh event instead of a fresh setup.
    /// </summary>
    public void OpenGiftInfoSelectPanel(PBMsgOpenGiftNotice giftNotice)
    {
        if (m_OpenGiftIvnLocationList == null)
        {
            m_OpenGiftIvnLocationList = new List<INVENTORY.TInvLocation>();
        }
        if (m_OpenGiftCountList == null)
        {
            m_OpenGiftCountList = new List<int>();
        }

        INVENTORY.TInvLocation ivnLoc = null;
        PBMsgOpenGiftNotice openGiftNotice = giftNotice;
        if (openGiftNotice == null || openGiftNotice.item_list == null)
        {
            return;
        }
        for (int i = 0, imax = openGiftNotice.item_list.Count; i < imax; ++i)
        {
            PBMsgItem item = openGiftNotice.item_list[i];
            if (item == null || item.slot_info == null)
            {
                return;
            }
            // Matches by sheet id only, so the location is the first bag stack of that sheet in
            // sorted order.
            ivnLoc = GetInvLocationInBagEquipBySheet(item.slot_info.sheet_id);
            if (ivnLoc != null)
            {
                m_OpenGiftIvnLocationList.Add(ivnLoc);
                m_OpenGiftCountList.Add(item.slot_info.quantity);
            }
        }

        if (GameUIManager.instance.IsPanelVisible("skill_select_panel"))
        {
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEItemGiftUseRefreshList, null);
            return;
        }
        if (m_OpenGiftIvnLocationList.Count > 0)
        {
            Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CST_ItemGiftUse, null, "cst_giftuse_title", true);
            GameUIManager.instance.ShowWindow("skill_select_panel", true, null, null);
        }
    }

    /// <summary>
    /// Removes every location that matches an exclude entry by inventory type and slot. Null
    /// locations stay, and null exclude entries are ignored. RemoveAt leaves the index in place, so
    /// the element that moves into that position is checked next.
    /// </summary>
    private void FilterExcludeList(ref List<INVENTORY.TInvLocation> slotList, List<INVENTORY.TInvLocation> excludeList)
    {
        if (slotList == null || slotList.Count == 0)
        {
            return;
        }
        if (excludeList == null || excludeList.Count == 0)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tSlot = slotList[index];
            if (tSlot == null)
            {
                index++;
                continue;
            }

            bool isExclude = false;
            int ecount = excludeList.Count;
            for (int i = 0; i < ecount; i++)
            {
                INVENTORY.TInvLocation tEx = excludeList[i];
                if (tEx == null)
                {
                    continue;
                }
                if (tEx.InvType == tSlot.InvType && tEx.Slot == tSlot.Slot)
                {
                    isExclude = true;
                    break;
                }
            }
            if (isExclude)
            {
                slotList.RemoveAt(index);
            }
            else
            {
                index++;
            }
        }
    }
    /// <summary>
    /// Keeps locations whose item sheet has exactly this ItemClass, and removes locations that do
    /// not resolve. A value that fails to unbox leaves UnKnown, and the list is then filtered
    /// against UnKnown.
    /// </summary>
    private static void FilterClass(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        TItemClass tItemClass = TItemClass.UnKnown;
        try
        {
            tItemClass = (TItemClass)param;
        }
        catch (Exception)
        {
            
        }
        int index = 0;
        // The index advances only when an entry stays. RemoveAt shifts the next entry into the
        // current position, which is checked on the next pass. The other filters below walk their
        // lists the same way.
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.ItemClass != tItemClass)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps items whose sheet m_ItemType equals the parameter. A value that fails to unbox leaves
    /// UNDEFINED as the type to match.
    /// </summary>
    private static void FilterType(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        TItemType tItemType = TItemType.UNDEFINED;
        try
        {
            tItemType = (TItemType)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.m_ItemType != tItemType)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Needs a boxed uint. A failed unbox leaves 0, and the list is then filtered against id 0.
    /// Items without a sheet or sheetID are removed.
    /// </summary>
    private static void FilterSheetID(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        uint sheet_id = 0;
        try
        {
            sheet_id = (uint)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null || itemSheet.sheetID == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.sheetID.ID != sheet_id)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// The parameter holds one or more sheet names joined with ':'. An item stays if its sheet name
    /// equals any piece; for example, "a:b" keeps items named a or b. Empty pieces are ignored. A
    /// parameter that is empty or not a string leaves the list unfiltered.
    /// </summary>
    private static void FilterSheetName(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        string[] name_group = null;
        try
        {
            string strNames = (string)param;
            if (!string.IsNullOrEmpty(strNames))
            {
                // Splitting on ':' lets a single value carry several names.
                name_group = strNames.Split(':');
            }
        }
        catch (Exception)
        {
        }

        if (name_group == null || name_group.Length < 1)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null || itemSheet.sheetID == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            bool isInclude = false;
            for (int i = 0; i < name_group.Length; i++)
            {
                if (string.IsNullOrEmpty(name_group[i]))
                {
                    continue;
                }
                if (name_group[i].Equals(itemSheet.sheetID.Name))
                {
                    isInclude = true;
                    break;
                }
            }
            if (!isInclude)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps items whose sheet IsRoleFix accepts the role. A failed unbox leaves ERole.unknown,
    /// which is then tested the same way.
    /// </summary>
    private static void FilterRole(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        ERole tRole = ERole.unknown;
        try
        {
            tRole = (ERole)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (!itemSheet.IsRoleFix(tRole))
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps items whose userMinLevel is at least the parameter: with 30, a level-30 item stays and
    /// a level-29 item goes. A value that does not unbox to int leaves InvaidGameSlot as the bound.
    /// </summary>
    private static void FilterLvMin(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        int lvInt = InvaidGameSlot;
        try
        {
            lvInt = (int)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.userMinLevel < lvInt)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps items whose IsBind equals the boolean parameter. A failed unbox defaults to true,
    /// which keeps bound items. No sheet is needed for this check.
    /// </summary>
    private static void FilterBind(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        bool bCondition = true;
        try
        {
            bCondition = (bool)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (gameItemSlot.IsBind() != bCondition)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Takes no value. It does not check param, so it runs whenever its bit is set and keeps items
    /// whose type ItemTypeSupport counts as equipment.
    /// </summary>
    private static void FilterEquipment(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (!ItemTypeSupport.IsEquipment(itemSheet.m_ItemType))
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// A parameter that is not a List&lt;TItemClass&gt; leaves the list unfiltered, unlike the
    /// single-value filters, which filter against a default. An item stays if its class matches any
    /// entry. An empty class list removes everything.
    /// </summary>
    private static void FilterClassList(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        List<TItemClass> tItemClassList = param as List<TItemClass>;
        if (tItemClassList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            bool isSatisfy = false;
            for (int i = 0; i < tItemClassList.Count; i++)
            {
                if (itemSheet.ItemClass != tItemClassList[i])
                {
                    continue;
                }
                isSatisfy = true;
                break;
            }
            if (!isSatisfy)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// A parameter that is not a List&lt;TItemType&gt; leaves the list unfiltered. An item stays
    /// when its type matches any entry, so an empty type list removes every item.
    /// </summary>
    private static void FilterTypeList(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        List<TItemType> tItemTypeList = param as List<TItemType>;
        if (tItemTypeList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            bool isSatisfy = false;
            for (int i = 0; i < tItemTypeList.Count; i++)
            {
                if (itemSheet.m_ItemType != tItemTypeList[i])
                {
                    continue;
                }
                isSatisfy = true;
                break;
            }
            if (!isSatisfy)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Needs a List&lt;uint&gt;; any other list type leaves the input unfiltered. An item stays
    /// when its sheet id appears in the list. Items without a sheet or sheetID are removed.
    /// </summary>
    private static void FilterSheetIDList(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        List<uint> tItemIDList = param as List<uint>;
        if (tItemIDList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.sheetID == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            uint sheetId = itemSheet.sheetID.ID;
            bool isSatisfy = false;
            for (int i = 0; i < tItemIDList.Count; i++)
            {
                if (sheetId != tItemIDList[i])
                {
                    continue;
                }
                isSatisfy = true;
                break;
            }
            if (!isSatisfy)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Uses exact, case-sensitive matching against any entry, since string != compares by value. A
    /// parameter that is not a List&lt;string&gt; leaves the list unfiltered.
    /// </summary>
    private static void FilterSheetNameList(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        List<string> tItemNameList = param as List<string>;
        if (tItemNameList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (itemSheet.sheetID == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            string sheetName = itemSheet.sheetID.Name;
            bool isSatisfy = false;
            for (int i = 0; i < tItemNameList.Count; i++)
            {
                if (sheetName != tItemNameList[i])
                {
                    continue;
                }
                isSatisfy = true;
                break;
            }
            if (!isSatisfy)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// An item stays when IsRoleFix accepts at least one listed role. A parameter that is not a
    /// List&lt;ERole&gt; leaves the list unfiltered.
    /// </summary>
    private static void FilterRoleList(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        List<ERole> tRoleList = param as List<ERole>;
        if (tRoleList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            bool isSatisfy = false;
            for (int i = 0; i < tRoleList.Count; i++)
            {
                ERole tRole = tRoleList[i];
                if (!itemSheet.IsRoleFix(tRole))
                {
                    continue;
                }
                isSatisfy = true;
                break;
            }
            if (!isSatisfy)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps slots whose GetEnchantLv is at least the bound; with bound 1, level 0 goes and level 1
    /// stays. A failed unbox leaves 0, which keeps every resolved item with a level of 0 or more.
    /// </summary>
    private static void FilterVitalizeMin(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        int minLv = 0;
        try
        {
            minLv = (int)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (gameItemSlot.GetEnchantLv() < minLv)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps slots whose enchant level is at most the bound. A failed unbox leaves 0, so only items
    /// at level 0 or below stay.
    /// </summary>
    private static void FilterVitalizeMax(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        int maxLv = 0;
        try
        {
            maxLv = (int)param;
        }
        catch (Exception)
        {
        }
        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (gameItemSlot.GetEnchantLv() > maxLv)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps items whose sheet is Saleable. The parameter is only tested for null and never read.
    /// Items without a sheet or sheetID are removed.
    /// </summary>
    private static void FilterSellAble(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }
        if (param == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null || itemSheet.sheetID == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (!itemSheet.Saleable)
            {
                slotList.RemoveAt(index);
                continue;
            }
            index++;
        }
    }
    /// <summary>
    /// Keeps equipment whose sheet name IsHaveCombineIngoByLegacy reports as combinable. Like
    /// FilterEquipment, it runs without a value.
    /// </summary>
    private static void FilterComposeEquip(ref List<INVENTORY.TInvLocation> slotList, object param)
    {
        if (slotList == null)
        {
            return;
        }

        int index = 0;
        while (index < slotList.Count)
        {
            INVENTORY.TInvLocation tInvLoc = slotList[index];
            GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (gameItemSlot == null)
            {
                slotList.RemoveAt(index);
                continue;
            }

            ItemSheet itemSheet = gameItemSlot.GetSheet();
            if (itemSheet == null)
            {
                slotList.RemoveAt(index);
                continue;
            }
            if (!ItemTypeSupport.IsEquipment(itemSheet.m_ItemType))
            {
                slotList.RemoveAt(index);
                continue;
            }
            bool isCanCompose = Singleton<ItemCombineListSheet2Manager>.GetInstance().IsHaveCombineIngoByLegacy(itemSheet.sheetID.Name);
            if (!isCanCompose)
            {
                slotList.RemoveAt(index);
                continue;
            }
            
            index++;
        }
    }

    #region CItemRequest
    /// <summary>
    /// Represents one pending item-info request: its sequence number, its callback and a deadline
    /// in realtimeSinceStartup seconds.
    /// </summary>
    private class CItemRequest
    {
        private const float mTimeOut = 5f;
        private PlayerInvManager.HandleItemInfo mHandle;
        private int mQueID;
        private float mOut;
        public CItemRequest()
        {
            this.mHandle = null;
            this.mQueID = 0;
            this.mOut = 0f;
        }
        public void Clear()
        {
            this.mQueID = 0;
            this.mHandle = null;
            this.mOut = 0f;
        }
        /// <summary>
        /// True once the current realtimeSinceStartup passes the deadline. A request that never
        /// received a handle has a deadline of 0 and counts as timed out.
        /// </summary>
        public bool isTimeOut()
        {
            float nowTime = UnityEngine.Time.realtimeSinceStartup;
            if (this.mOut < nowTime)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Refuses a null callback and leaves the request unchanged. Otherwise sets the deadline to
        /// the current time plus 5 seconds.
        /// </summary>
        public bool SetHandle(int nQueID, PlayerInvManager.HandleItemInfo hHandle)
        {
            if (hHandle == null)
            {
                return false;
            }
            this.mQueID = nQueID;
            this.mHandle = hHandle;
            this.mOut = UnityEngine.Time.realtimeSinceStartup + 5f;
            return true;
        }
        public PlayerInvManager.HandleItemInfo GetHandle()
        {
            return this.mHandle;
        }
        public int GetQueID()
        {
            return this.mQueID;
        }
        public float GetOut()
        {
            return this.mOut;
        }
    }
    #endregion

    #region CItemQueue
    /// <summary>
    /// Holds pending requests in the order they were made. A response removes its request by
    /// sequence number.
    /// </summary>
    private class CItemQueue
    {
        private List<PlayerInvManager.CItemRequest> mItemRequestList;
        private int mNextQueID;
        public CItemQueue()
        {
            this.mItemRequestList = new List<PlayerInvManager.CItemRequest>();
            this.mNextQueID = 1;
        }
        public void Clear()
        {
        }
        public void Update()
        {
        }
        /// <summary>
        /// Post-increment hands out 1, 2, 3 and so on. 0 is not issued by this counter, which lets
        /// RequestItem report 0 on failure.
        /// </summary>
        private int GetNextQueID()
        {
            return this.mNextQueID++;
        }
        /// <summary>
        /// Reports 0 and false for a null callback. Otherwise records the request and reports its
        /// sequence number.
        /// </summary>
        public bool RequestItem(PlayerInvManager.HandleItemInfo hHandle, out int rOutQueID)
        {
            rOutQueID = 0;
            if (hHandle == null)
            {
                return false;
            }
            int nNextQueueID = this.GetNextQueID();
            PlayerInvManager.CItemRequest request = new PlayerInvManager.CItemRequest();
            if (!request.SetHandle(nNextQueueID, hHandle))
            {
                return false;
            }
            this.mItemRequestList.Add(request);
            rOutQueID = nNextQueueID;
            return true;
        }

        /// <summary>
        /// Finds the first request with the given number, hands back its callback, clears it and
        /// removes it from the list. An unknown number gives false and a null handle. Returning
        /// right after RemoveAt keeps the loop from reading past the shortened list.
        /// </summary>
        public bool OnResponseItem(int queID, out PlayerInvManager.HandleItemInfo hHandle)
        {
            hHandle = null;
            int itemCount = this.mItemRequestList.Count;
            for (int i = 0; i < itemCount; i++)
            {
                PlayerInvManager.CItemRequest request = this.mItemRequestList[i];
                if (request == null)
                {
                    continue;
                }
                int nRequestQueID = request.GetQueID();
                if (nRequestQueID != queID)
                {
                    continue;
                }
                hHandle = request.GetHandle();
                request.Clear();
                this.mItemRequestList.RemoveAt(i);
                return true;
            }
            return false;
        }
    }
    #endregion

    #region CItemFilterParam
    /// <summary>
    /// Holds a flag set plus one value slot per filter bit. mType decides which filters run, and
    /// mParamList[i] is the value for bit i.
    /// </summary>
    public class CItemFilterParam
    {
        public TItemFilterType mType;
        private object[] mParamList;
        public CItemFilterParam(int nSize)
        {
            if (nSize > 0)
            {
                this.mParamList = new object[nSize];
            }
            this.mType = TItemFilterType.enEmpty;
        }
        /// <summary>
        /// Writes the value into every slot whose bit is set in tType, so combined flags store the
        /// same value at several positions: SetParam(enClass | enEquip, x) puts x at both. Returns
        /// false only when the slot array was never created.
        /// </summary>
        public bool SetParam(TItemFilterType tType, object param)
        {
            if (this.mParamList == null)
            {
                return false;
            }
            int imax = this.mParamList.Length;
            for (int i = 0; i < imax; i++)
            {
                ulong mask = (ulong)tType;
                ulong checkBit = (ulong)(1 << i);
                if ((mask & checkBit) == 0)
                {
                    continue;
                }
                this.mParamList[i] = param;
            }
            return true;
        }
        /// <summary>
        /// An out-of-range index or missing storage gives null instead of throwing.
        /// </summary>
        public object GetParam(int nIndex)
        {
            if (this.mParamList == null)
            {
                return null;
            }
            int nCount = this.mParamList.Length;
            if (nIndex < 0 || nIndex >= nCount)
            {
                return null;
            }

            return this.mParamList[nIndex];
        }
        /// <summary>
        /// Nulls every value but leaves mType. GetFilterParam sets mType after calling this.
        /// </summary>
        public void Clear()
        {
            if (this.mParamList == null)
            {
                return;
            }
            int imax = this.mParamList.Length;
            for (int i = 0; i < imax; i++)
            {
                this.mParamList[i] = null;
            }
        }
    }
    #endregion

    #region ItemFilter
    /// <summary>
    /// Each filter edits the list in place through ref and removes entries that fail. No filter
    /// adds entries.
    /// </summary>
    private delegate void HandleItemFilter(ref List<INVENTORY.TInvLocation> itemList, object param);
    #endregion

    #region HandleItemInfo
    /// <summary>
    /// Callback for item-info replies. It receives the result code, the sequence number returned by
    /// RequireItemList, and the items.
    /// </summary>
    public delegate void HandleItemInfo(int retCode, int seqID, List<PBMsgItem> itemList);
    #endregion
}
