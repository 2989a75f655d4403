using T3GameClient;

/// <summary>
/// Guild meeting activity (start, times, awards, end).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class GroupMeetManager : Singleton<GroupMeetManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
