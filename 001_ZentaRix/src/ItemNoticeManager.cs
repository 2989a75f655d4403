using T3GameClient;

/// <summary>
/// Notices of items got.
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class ItemNoticeManager : Singleton<ItemNoticeManager>
{
    public void Init()
    {
    }
}
