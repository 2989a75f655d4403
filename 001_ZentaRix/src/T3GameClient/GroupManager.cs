using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The player's guild (group) data.
    /// Holds only what the start and T3MemoryManager call (Init at start, the clears when
    /// session data is dropped); the members its panels and message handlers use come with them.
    /// </summary>
    public class GroupManager : Singleton<GroupManager>
    {
        public void Init()
        {
        }

        public void Clear()
        {
        }
    }
}
