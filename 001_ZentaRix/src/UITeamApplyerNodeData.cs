/*
 * Shared singleton list of applicants, read by index by each UITeamApplyerNode.
 */
using System.Collections.Generic;
using T3GameClient;

public class UITeamApplyerNodeData : Singleton<UITeamApplyerNodeData>
{
    public List<CTMBasicData> m_ListViewDataList = new List<CTMBasicData>();
}
