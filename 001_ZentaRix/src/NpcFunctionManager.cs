using T3GameClient;

/// <summary>
/// Functions offered by the NPC the player talks to.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class NpcFunctionManager : Singleton<NpcFunctionManager>
{
    public void Init()
    {
    }
}
