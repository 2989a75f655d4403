/// <summary>
/// The worn equipment, one slot per equipment place.
/// </summary>
public class InvEquip : InvBase
{
    public InvEquip() : base(INVENTORY.TInventory.enEquipment, ZenraLix.DBNodeCount.INVENTORY_EQUIP__COUNT)
    {
    }
}
