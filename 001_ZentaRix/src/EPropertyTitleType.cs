/// <summary>
/// Title categories, in the order of the title panel's tabs; the value indexes the title lists.
/// </summary>
public enum EPropertyTitleType
{
    EPropertyTitleType_CZ = 0,
    EPropertyTitleType_CJ,
    EPropertyTitleType_RY,
    EPropertyTitleType_OTHER,
}
