using System.Collections.Generic;
using UnityEngine;
using J = ActivityManager.EJoinParam_Index;

/// <summary>
/// The world map page of the area map. WhereGoStart starts going where a link leads (an activity's
/// join parameter, a map's link event), "type:event id:parameters" (ActivityManager.EJoinParam_Index):
/// the type is the game event raised, e.g. GEUIOPENByID; the event id and the comma-separated
/// parameters are its parameters, e.g. the feature number GEUIOPENByID opens and its sheet name.
/// </summary>
public class UIAreaWorldMap : MonoBehaviour
{
    public static bool WhereGoStart(string linkEvent)
    {
        string[] fields = (linkEvent ?? string.Empty).Split(':');
        int type;
        if (fields.Length <= (int)J.J_EventId || !int.TryParse(fields[(int)J.J_Type], out type))
        {
            return false;
        }
        List<string> param = ExUIRichCommon.GetGameEventParamList(fields.Length > (int)J.J_Params ? fields[(int)J.J_Params] : null) ?? new List<string>();
        param.Insert(0, fields[(int)J.J_EventId]);
        return ExUIRichCommon.SendGameEvent(type, param);
    }
}
