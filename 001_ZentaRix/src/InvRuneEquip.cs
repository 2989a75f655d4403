/// <summary>
/// The runes set in the mount, one slot per rune place.
/// </summary>
public class InvRuneEquip : InvBase
{
    public InvRuneEquip() : base(INVENTORY.TInventory.enRuneEquip, ZenraLix.DBNodeCount.MOUNT_RUNE__COUNT)
    {
    }
}
