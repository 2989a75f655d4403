using T3GameClient;

/// <summary>
/// Layers of item icons.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class ItemLayerManager : Singleton<ItemLayerManager>
{
    public void Init()
    {
    }
}
