/*
 * Shared singleton list of nearby players that each UINearbyPlayerNode reads by index.
 */
using System.Collections.Generic;
using T3GameClient;

public class UINearbyPlayerNodeData : Singleton<UINearbyPlayerNodeData>
{
    public List<TeamManager.ScreenPlayer> m_ListViewDataList = new List<TeamManager.ScreenPlayer>();
}
