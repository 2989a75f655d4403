/// <summary>
/// Item filter flags. Bit i selects the i-th filter handler of PlayerInvManager, which reads its
/// argument from slot i of the filter parameters, so each value is 1 << (its handler's index).
/// </summary>
public enum TItemFilterType
{
    enEmpty = 0,
    enClass = 1 << 0,
    enType = 1 << 1,
    enSheetID = 1 << 2,
    enSheetName = 1 << 3,
    enRole = 1 << 4,
    enBind = 1 << 6,
    enEquip = 1 << 7,
    enClassList = 1 << 8,
    enTypeList = 1 << 9,
    enVitalizeMin = 1 << 13,
    enVitalizeMax = 1 << 14,
    enSellAble = 1 << 15,
    enComposeEquip = 1 << 16,
}
