/// <summary>
/// Tabs of the bag.
/// </summary>
public enum TBagTabType
{
    EBT_All,
    EBT_Equip,
    EBT_Gem,
    EBT_Material,
    EBT_Gift,
    EBT_Pet,
    EBT_Others,
    EBT_New,
    enNomal,
}
