using T3GameClient;

/// <summary>
/// The player's shortcut bar. Holds only what the main loop and T3MemoryManager call (Init once
/// the configs are loaded); the members the shortcut buttons use come with them.
/// </summary>
public class ShortcutManager : Singleton<ShortcutManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Ticked by the main loop on even frames with the time of both frames.
    /// </summary>
    public void OnUpdate(float deltaTime)
    {
    }
}
