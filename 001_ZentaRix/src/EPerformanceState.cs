/// <summary>
/// Whether the client is busy (loading, fighting) or idle.
/// </summary>
public enum EPerformanceState
{
    EState_Idle,
    EState_Busy,
}
