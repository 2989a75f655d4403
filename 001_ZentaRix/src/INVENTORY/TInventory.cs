/*
 * Inventory kinds with gaps in their values; enInvCount, enInvNone and MaxPetAnimal all equal 22.
 */
namespace INVENTORY
{
    public enum TInventory
    {
        enEquipment = 1,
        enBag = 2,
        enRune = 3,
        enGroupWarehouse = 20,
        enRuneEquip = 21,
        enInvCount = 22,
        enInvNone = enInvCount,
        MaxPetAnimal = enInvNone,
    }
}
