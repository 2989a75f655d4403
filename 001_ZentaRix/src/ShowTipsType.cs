/// <summary>
/// What a tooltip shows and where its data comes from.
/// </summary>
public enum ShowTipsType
{
    STT_None,
    STT_Null,
    STT_ItemSheet,
    STT_Package,
    STT_CheckPlayer,
    STT_TInvLocation,
    STT_PetSheet,
    STT_Compare,
    STT_Obtain,
    STT_LocationObtain,
    STT_GemGrid,
    STT_Skill,
    STT_Skill2Next,
    STT_PetSkill,
    STT_PetSkill2,
    STT_UnFixSkill,
    STT_RuneSheet,
    STT_RunePackSlot,
    STT_RuneInlaySlot,
}
