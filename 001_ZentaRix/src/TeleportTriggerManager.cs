using T3GameClient;

/// <summary>
/// Teleport triggers of the maps. Holds only what T3MemoryManager calls; the members the loaders
/// use come with them.
/// </summary>
public class TeleportTriggerManager : Singleton<TeleportTriggerManager>
{
    public void Init()
    {
    }

    public void Free()
    {
    }
}
