/*
 * Data holders for the activity panel: tab groupings of ActivityItem entries, team-button
 * settings, daily display names and a world-boss lookup result. EActivityStatus is an alias for
 * ZentaRix.PBEActivityStatus.
 */
using System.Collections.Generic;
using EActivityStatus = ZentaRix.PBEActivityStatus;

public class TabConfig
{
    public string m_TabName;
    public List<ActivityItem> m_ActivityItemList;
}

/// <summary>
/// 组队按钮的设置
/// </summary>
public class TeamActiveData
{
    public int mActivityType;
    public string mActivityName;
    public string mActSheetName;
    public int mLevel;
    public uint mDungeonSheet;
}

/// <summary>
/// 每日必做名称
/// </summary>
public class DailyShowName
{
    public string m_SheetName;
    public string m_ShowName;
}

/// <summary>
/// Tab查找
/// </summary>
public class ActiveItemConf
{
    public int m_OpenLevel;
    public bool m_ShowMultiUI;
    public int m_Liveness;
    public EActivityStatus m_ActivityStatus;
    /// <summary>
    /// ActiveItemConf pairs this item with its open level, liveness, status and the multi-UI flag.
    /// </summary>
    public ActivityItem m_AcItem;
}

public class ActivityTabConf
{
    public string m_TabName;
    public int m_ActivityType;

    /// <summary>
    /// Starts as an empty list, so entries can be added without a null check;
    /// TabConfig.m_ActivityItemList starts as null.
    /// </summary>
    public List<ActiveItemConf> m_ActivityItemList = new List<ActiveItemConf>();
}


/// <summary>
/// 世界boss
/// </summary>
public class WildBossDeath
{
    public bool m_BossIsFind;
    public uint m_BossSheetId;
}
