/// <summary>
/// Menu entry that a red reminder dot belongs to.
/// </summary>
public enum RedIconType
{
    UNKOWN,
    SKILL,
    THINGS,
    FRIEND,
    GROUP,
    MAGICWEAPON,
    MOUNT,
    WELFARE,
    ACTIVITY,
    RANKINGLIST,
    DUNGEON,
    EQUIPPRODUCE,
    NEWSERVER,
    RECHARGE,
    MAIL,
}
