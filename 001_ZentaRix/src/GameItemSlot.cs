using System.Collections.Generic;
using BellaZo;
using ZentaRix;
using T3GameClient;

/// <summary>
/// One slot of an inventory, holding the item the server last sent for it (PBMsgInvSlot). A slot
/// with no data or no item sheet is empty; every getter then gives 0, false or null.
/// </summary>
public class GameItemSlot
{
    private INVENTORY.TInventory mInvType;
    private int mSlot;
    private PBMsgInvSlot mSlotInfo;
    private bool mIsNewItem;

    public GameItemSlot(INVENTORY.TInventory invType, int slot)
    {
        mInvType = invType;
        mSlot = slot;
    }

    /// <summary>
    /// Takes the server's data for this slot; null empties it. The new-item mark is kept.
    /// </summary>
    public void SetSlotInfo(PBMsgInvSlot slotInfo)
    {
        mSlotInfo = slotInfo;
    }

    public void Clear()
    {
        mSlotInfo = null;
        mIsNewItem = false;
    }

    public bool Empty()
    {
        return mSlotInfo == null || mSlotInfo.sheet_id == 0;
    }

    public INVENTORY.TInventory GetInvType()
    {
        return mInvType;
    }

    public int GetSlot()
    {
        return mSlot;
    }

    public uint GetSheetID()
    {
        return Empty() ? 0 : mSlotInfo.sheet_id;
    }

    public ItemSheet GetSheet()
    {
        if (Empty())
        {
            return null;
        }
        return Singleton<SheetManager>.GetInstance().GetSheetByID(mSlotInfo.sheet_id) as ItemSheet;
    }

    public string GetSheetName()
    {
        if (Empty())
        {
            return string.Empty;
        }
        return Singleton<SheetManager>.GetInstance().GetSheetNameByID(mSlotInfo.sheet_id);
    }

    /// <summary>
    /// The item's name as rich text, in its quality colour when withColor is set.
    /// </summary>
    public string GetNameRText(bool withColor)
    {
        ItemSheet sheet = GetSheet();
        if (sheet == null)
        {
            return string.Empty;
        }
        return withColor ? sheet.GetNameWithColor() : sheet.m_Name;
    }

    public int GetQuantity()
    {
        return Empty() ? 0 : mSlotInfo.quantity;
    }

    public bool IsBind()
    {
        return !Empty() && mSlotInfo.bind > 0;
    }

    public int GetEnchantLv()
    {
        return Empty() ? 0 : mSlotInfo.enchant_lv;
    }

    public int GetBattleScore()
    {
        return Empty() ? 0 : mSlotInfo.bat_score;
    }

    public int GetSortWeight()
    {
        return Empty() ? 0 : mSlotInfo.sort_weight;
    }

    public int GetPropTotalUp()
    {
        return Empty() ? 0 : mSlotInfo.prop_up_total;
    }

    public int GetSellPrice()
    {
        return Empty() ? 0 : mSlotInfo.price;
    }

    public int GetProStar()
    {
        return Empty() ? 0 : mSlotInfo.StaticProStar;
    }

    public uint GetExpirtedTime()
    {
        return Empty() ? 0 : mSlotInfo.expired_time;
    }

    /// <summary>
    /// An expiry time of 0 means the item never expires.
    /// </summary>
    public bool IsExpired()
    {
        uint expiredTime = GetExpirtedTime();
        return expiredTime != 0 && expiredTime <= ClientCommon.GetServerCurTime();
    }

    public uint GetCanUseTime()
    {
        return Empty() ? 0 : mSlotInfo.can_use_time;
    }

    public uint GetColorStyleId()
    {
        return Empty() ? 0 : mSlotInfo.color_style_id;
    }

    public uint GetDyeStyleId()
    {
        return Empty() ? 0 : mSlotInfo.dye_style_id;
    }

    public uint GetRuneExp()
    {
        return Empty() ? 0 : (uint)mSlotInfo.rune_exp;
    }

    public void SetRuneExp(int runeExp)
    {
        if (!Empty())
        {
            mSlotInfo.rune_exp = runeExp;
        }
    }

    public PBPetInfo GetPetInfo()
    {
        return Empty() ? null : mSlotInfo.pet;
    }

    public List<PBMsgVitBall> GetEquipBallList()
    {
        return Empty() ? null : mSlotInfo.ball_info;
    }

    public List<PBProperty> GetEquipMainProList()
    {
        return Empty() ? null : GetList(mSlotInfo.stat_pro);
    }

    public List<PBProperty> GetEquipAddProList()
    {
        return Empty() ? null : GetList(mSlotInfo.add_pro);
    }

    public List<PBProperty> GetRuneStaProList()
    {
        return Empty() ? null : GetList(mSlotInfo.rune_stat_pro);
    }

    public List<PBProperty> GetRuneAddProList()
    {
        return Empty() ? null : GetList(mSlotInfo.rune_add_pro);
    }

    public List<PBProperty> GetEnduranceProList()
    {
        return Empty() ? null : GetList(mSlotInfo.endurance_pro);
    }

    /// <summary>
    /// A repaired item reports its new endurance; it replaces the value of each endurance property.
    /// </summary>
    public void SetEnduranceValue(int value)
    {
        List<PBProperty> list = GetEnduranceProList();
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null)
            {
                list[i].value = value;
            }
        }
    }

    public bool IsNewItem()
    {
        return mIsNewItem;
    }

    public void SetNewItem(bool isNew)
    {
        mIsNewItem = isNew;
    }

    private static List<PBProperty> GetList(PBProperties properties)
    {
        return properties == null ? null : properties.properties;
    }
}
