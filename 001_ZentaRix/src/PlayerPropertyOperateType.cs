/// <summary>
/// Page of the player property window.
/// </summary>
public enum PlayerPropertyOperateType
{
    POT_Att,
    POT_Pet,
    POT_Jewel,
}
