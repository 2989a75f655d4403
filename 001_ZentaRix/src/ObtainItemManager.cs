/*
 * Singleton holding the sheet-name list that ObtainItem rows read by index; the reference is
 * stored as given and is null until set.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

public class ObtainItemManager : Singleton<ObtainItemManager>
{
    // 保存副本表名
    List<string> m_DungeonSheetNameList;

    public void SetDungeonSheetNameList(List<string> dungeonSheetNameList)
    {
        m_DungeonSheetNameList = dungeonSheetNameList;
    }

    public List<string> GetDungeonSheetNameList()
    {
        return m_DungeonSheetNameList;
    }
}
