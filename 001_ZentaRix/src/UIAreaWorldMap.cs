using UnityEngine;

/// <summary>
/// The world map page of the area map. WhereGoStart starts going to a place the config names by
/// a link event ("id,param,..."), which is sent as the rich-text event of that id.
/// </summary>
public class UIAreaWorldMap : MonoBehaviour
{
    public static bool WhereGoStart(string linkEvent)
    {
        return ExUIRichCommon.SendGameEvent(linkEvent);
    }
}
