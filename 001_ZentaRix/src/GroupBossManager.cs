using T3GameClient;

/// <summary>
/// Guild boss activity (start, status, end).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class GroupBossManager : Singleton<GroupBossManager>
{
    public void Init()
    {
    }
}
