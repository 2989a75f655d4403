using UnityEngine;

/// <summary>
/// The world map page of the area map. WhereGoStart starts going where a link leads (an activity's
/// join parameter, a map's link event), "type:event id:parameters" (ActivityManager.EJoinParam_Index),
/// sent as the rich-text event "type,event id,parameters": the game event of that type, e.g.
/// GEUIOPENByID, with the event id and the comma-separated parameters as its parameters.
/// </summary>
public class UIAreaWorldMap : MonoBehaviour
{
    public static bool WhereGoStart(string linkEvent)
    {
        return ExUIRichCommon.SendGameEvent(linkEvent == null ? null : linkEvent.Replace(':', ','));
    }
}
