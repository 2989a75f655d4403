/// <summary>
/// One function an NPC offers in the talk window, as the NPC function configuration lists it: its
/// description key (which also tells the kind, e.g. "MenuShop..."), button name key, the event it
/// fires, the level it needs, its on/off switch and two parameters (such as a shop's id).
/// </summary>
public class NpcFuncItem
{
    public string Description = string.Empty;
    public string mBtnName = string.Empty;
    public string Event;
    public string RequestLevel = string.Empty;
    public string Switch = string.Empty;
    public string mPramID = string.Empty;
    public string mPram0 = string.Empty;
}
