using T3GameClient;

/// <summary>
/// The player's assistant.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class AssistantManager : Singleton<AssistantManager>
{
    public void Init()
    {
    }
}
