using T3GameClient;

/// <summary>
/// Sort orders of sheets.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class SheetT3SortManager : Singleton<SheetT3SortManager>
{
    public void Init()
    {
    }
}
