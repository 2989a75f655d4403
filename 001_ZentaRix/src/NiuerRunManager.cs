using T3GameClient;

/// <summary>
/// The Niuer run activity.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class NiuerRunManager : Singleton<NiuerRunManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
