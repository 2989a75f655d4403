/// <summary>
/// Tab of the equipment fix window.
/// </summary>
public enum EquipFixTabType
{
    EXianFuFixTab,
}
