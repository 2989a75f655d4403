/// <summary>
/// Kind of icon, for the placeholder shown when an icon is missing.
/// </summary>
public enum DefaultIconType
{
    DIT_Item,
    DIT_Head,
    DIT_Skill,
    DIT_Moster,
    DIT_Map,
    DIT_Boss,
    DIT_Activity,
}
