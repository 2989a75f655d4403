using T3GameClient;

/// <summary>
/// Festival activities (names and descriptions of the current festivals).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class FestivalManager : Singleton<FestivalManager>
{
    public void Init()
    {
    }
}
