using System.Collections.Generic;
using ZentaRix;

/// <summary>
/// One inventory of the player: a row of slots, of which the first GetSlotCount are open. The
/// server fills slots one by one (UpdateSlot) and, for bags that can grow, sends the open and
/// the largest slot count in a grid (UpdatePlayerInvInfo).
/// </summary>
public class InvBase
{
    protected INVENTORY.TInventory mInvType;
    protected List<GameItemSlot> mSlots = new List<GameItemSlot>();
    protected int mSlotCount;
    protected int mSlotMaxCount;

    public InvBase(INVENTORY.TInventory invType, int slotCount)
    {
        mInvType = invType;
        mSlotCount = slotCount;
        mSlotMaxCount = slotCount;
        Resize(slotCount);
    }

    public int GetSlotCount()
    {
        return mSlotCount;
    }

    public int GetSlotMaxCount()
    {
        return mSlotMaxCount;
    }

    /// <summary>
    /// Null for a slot outside the open ones.
    /// </summary>
    public GameItemSlot GetItemSlot(int slot)
    {
        if (slot < 0 || slot >= mSlotCount || slot >= mSlots.Count)
        {
            return null;
        }
        return mSlots[slot];
    }

    /// <summary>
    /// Stores the server's data in its slot; a slot beyond the open ones opens the row up to it.
    /// </summary>
    public bool UpdateSlot(PBMsgInvSlot pbSlot)
    {
        if (pbSlot == null || pbSlot.slot < 0)
        {
            return false;
        }
        if (pbSlot.slot >= mSlotCount)
        {
            mSlotCount = pbSlot.slot + 1;
            if (mSlotCount > mSlotMaxCount)
            {
                mSlotMaxCount = mSlotCount;
            }
            Resize(mSlotCount);
        }
        mSlots[pbSlot.slot].SetSlotInfo(pbSlot);
        return true;
    }

    public bool UpdatePlayerInvInfo(PBMsgInvGrid pbGrid)
    {
        if (pbGrid == null || pbGrid.cur_grid < 0)
        {
            return false;
        }
        mSlotCount = pbGrid.cur_grid;
        mSlotMaxCount = pbGrid.max_grid > mSlotCount ? pbGrid.max_grid : mSlotCount;
        Resize(mSlotCount);
        return true;
    }

    /// <summary>
    /// Empties every slot; the open slot count stays.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < mSlots.Count; i++)
        {
            mSlots[i].Clear();
        }
    }

    private void Resize(int count)
    {
        while (mSlots.Count < count)
        {
            mSlots.Add(new GameItemSlot(mInvType, mSlots.Count));
        }
    }
}
