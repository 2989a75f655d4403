/// <summary>
/// Menu entry that a red reminder dot belongs to: each value is the menu id (menu.xml, the cases of
/// OpenUIManager.OpenFuncById) of the main-screen button whose window the dot counts for, the
/// button CUIMenuPanel lights. UNKOWN names no button.
/// </summary>
public enum RedIconType
{
    UNKOWN = 255,
    SKILL = 0,          // the skill page of the player window
    THINGS = 1,
    FRIEND = 7,
    GROUP = 27,
    MAGICWEAPON = 32,
    MOUNT = 55,
    WELFARE = 37,
    ACTIVITY = 54,
    RANKINGLIST = 103,  // the rank boards' presents
    DUNGEON = 10,
    EQUIPPRODUCE = 3,
    NEWSERVER = 104,
    RECHARGE = 45,
    MAIL = 119,
}
