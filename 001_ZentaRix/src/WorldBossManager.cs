using T3GameClient;

/// <summary>
/// World boss activity (opening, ranking and result notices).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class WorldBossManager : Singleton<WorldBossManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
