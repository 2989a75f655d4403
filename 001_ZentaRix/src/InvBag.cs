/// <summary>
/// The bag. Its open slots come from the server's bag grid.
/// </summary>
public class InvBag : InvBase
{
    public InvBag() : base(INVENTORY.TInventory.enBag, 0)
    {
    }

    /// <summary>
    /// Number of slots whose item is still marked new.
    /// </summary>
    public uint GetAllNewItemCount()
    {
        uint count = 0;
        for (int i = 0; i < mSlotCount && i < mSlots.Count; i++)
        {
            if (!mSlots[i].Empty() && mSlots[i].IsNewItem())
            {
                count++;
            }
        }
        return count;
    }
}
