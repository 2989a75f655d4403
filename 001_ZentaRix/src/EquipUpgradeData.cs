/// <summary>
/// Holds the current upgrade location and the item class chosen in a popup list.
/// </summary>
public class EquipUpgradeData
{
    public INVENTORY.TInvLocation m_CurrLoc;
    public Common.TItemClass m_PopListSelect = Common.TItemClass.UnKnown;
    public EquipUpgradeData()
    {
    }
}
