using T3GameClient;

/// <summary>
/// The activities (calendar, liveness). Holds only what the start and T3MemoryManager call
/// (Init at start, the clears when session or scene data is dropped); the members the activity
/// panels and message handlers use come with them.
/// </summary>
public class ActivityManager : Singleton<ActivityManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    public void ClearData()
    {
    }

    /// <summary>
    /// Entering a scene drops what the scene before held.
    /// </summary>
    public void ResetClearData()
    {
    }
}
