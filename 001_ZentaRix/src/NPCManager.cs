using System.Collections.Generic;
using ZentaRix;

/// <summary>
/// The NPC infos the server sends (MSG_NPCInfo_Response): alias, map, position, name, welcome
/// words and sheet, looked up by alias, by name or by sheet. A new info for an alias already
/// known replaces the old one.
/// </summary>
public class NPCManager : T3GameClient.Singleton<NPCManager>
{
    private Dictionary<uint, PBNPCInfo> mNpcInfos = new Dictionary<uint, PBNPCInfo>();

    public void SetNPCInfoList(PBNPCInfoList list)
    {
        if (list == null || list.npc_info == null)
        {
            return;
        }
        for (int i = 0; i < list.npc_info.Count; i++)
        {
            PBNPCInfo info = list.npc_info[i];
            if (info != null)
            {
                mNpcInfos[info.npc_alias] = info;
            }
        }
    }

    /// <summary>
    /// Null for an alias the server has not told of.
    /// </summary>
    public PBNPCInfo GetNPCInfoByAlias(uint alias)
    {
        PBNPCInfo info;
        mNpcInfos.TryGetValue(alias, out info);
        return info;
    }

    public PBNPCInfo GetNPCInfoByNpcName(string npcName)
    {
        foreach (PBNPCInfo info in mNpcInfos.Values)
        {
            if (info.npc_name == npcName)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// The alias of the NPC made from the sheet sheetId; 0 when none is known.
    /// </summary>
    public uint GetNPCAliasBySheetId(uint sheetId)
    {
        foreach (PBNPCInfo info in mNpcInfos.Values)
        {
            if (info.sheet_id == sheetId)
            {
                return info.npc_alias;
            }
        }
        return 0;
    }
}
