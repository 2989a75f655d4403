/// <summary>
/// Page of the equipment produce window.
/// </summary>
public enum EquipProduceType
{
    ETP_Equip,
    ETP_Rouleau,
    ETP__Atlas,
    ENT_WashFuse,
}
