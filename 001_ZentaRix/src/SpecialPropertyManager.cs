using T3GameClient;

/// <summary>
/// Special properties of the player; read from config once it is loaded (ConfigLoaded).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class SpecialPropertyManager : Singleton<SpecialPropertyManager>
{
    public void Init()
    {
    }
}
