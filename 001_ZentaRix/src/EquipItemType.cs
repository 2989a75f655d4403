/// <summary>
/// Equipment grades.
/// </summary>
public enum EquipItemType
{
    purple_equip,
    orange_equip,
    god_equip,
}
