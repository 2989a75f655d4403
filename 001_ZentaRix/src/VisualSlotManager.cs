using T3GameClient;

/// <summary>
/// Visual slots of items (sheet id by slot and back).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class VisualSlotManager : Singleton<VisualSlotManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
