using T3GameClient;

/// <summary>
/// Showing of newly got treasures.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class NewTreasureShowManager : Singleton<NewTreasureShowManager>
{
    public void Init()
    {
    }
}
