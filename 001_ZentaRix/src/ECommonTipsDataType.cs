/// <summary>
/// What the data of a common tips window is: an inventory location, an item sheet, a pet, and so on.
/// </summary>
public enum ECommonTipsDataType
{
    ECTDT_None,
    ECTDT_Empty,
    ECTDT_InvLoc,
    ECTDT_ItemSheet,
    ECTDT_OtherItem,
    ECTDT_Pet,
    ECTDT_PetSheet,
    ECTDT_FillGem,
}
