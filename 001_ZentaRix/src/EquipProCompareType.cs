/// <summary>
/// How an equipment property compares with the worn one.
/// </summary>
public enum EquipProCompareType
{
}
