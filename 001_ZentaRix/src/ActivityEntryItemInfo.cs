/*
 * One activity-schedule display row: sheet ID, current liveness, accumulation, shown level and
 * status.
 */
using EActivityStatus = ZentaRix.PBEActivityStatus;

/// <summary>
/// 活动时间表显示的东西
/// </summary>
public class ActivityEntryItemInfo
{
    public uint m_ActivitySheetID;
    public int m_CurLiveness;
    public float m_Accumulation;
    public int m_ShowLevel;
    public EActivityStatus m_ActivityStatus;
}
