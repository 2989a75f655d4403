/*
 * Builds the bag's display order in place: OnItemChanged reads the bag from PlayerInvManager,
 * keeps occupied slots, sorts them with CompareSlot and stores their locations, while
 * GetSortedList hands out that same list instance.
 */
using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// The bag's items in display order: by descending sort weight, equal weights by slot. Rebuilt
/// from the bag on OnItemChanged; GetSortedList gives the cached locations.
/// </summary>
public class SortBagList
{
    private List<INVENTORY.TInvLocation> mSortedList = new List<INVENTORY.TInvLocation>();

    public List<INVENTORY.TInvLocation> GetSortedList()
    {
        return mSortedList;
    }

    public void OnItemChanged()
    {
        // Cleared before the bag lookup, so a missing bag leaves an empty list rather than a stale
        // one.
        mSortedList.Clear();
        InvBase bag = Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enBag);
        if (bag == null)
        {
            return;
        }
        List<GameItemSlot> slots = new List<GameItemSlot>();
        int count = bag.GetSlotCount();
        for (int i = 0; i < count; i++)
        {
            GameItemSlot slot = bag.GetItemSlot(i);
            if (slot != null && !slot.Empty())
            {
                slots.Add(slot);
            }
        }
        slots.Sort(CompareSlot);
        for (int i = 0; i < slots.Count; i++)
        {
            mSortedList.Add(new INVENTORY.TInvLocation(INVENTORY.TInventory.enBag, slots[i].GetSlot()));
        }
    }

    private static int CompareSlot(GameItemSlot a, GameItemSlot b)
    {
        // Comparing b to a puts heavier items first: weights 5 and 2 order the 5 first; equal
        // weights fall back to ascending slot, so slot 3 comes before slot 7.
        int weight = b.GetSortWeight().CompareTo(a.GetSortWeight());
        if (weight != 0)
        {
            return weight;
        }
        return a.GetSlot().CompareTo(b.GetSlot());
    }
}
