using T3GameClient;

/// <summary>
/// Guild buildings (levels, build cool-downs).
/// Holds only what the start and T3MemoryManager call (Init at start, the clears when
/// session data is dropped); the members its panels and message handlers use come with them.
/// </summary>
public class GroupBuildingManager : Singleton<GroupBuildingManager>
{
    public void Init()
    {
    }

    public void Clear()
    {
    }
}
