using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The seven-days activity of new servers.
    /// Holds only what the start and T3MemoryManager call (Init at start, the clears when
    /// session data is dropped); the members its panels and message handlers use come with them.
    /// </summary>
    public class Activity7DaysManager : Singleton<Activity7DaysManager>
    {
        public void Init()
        {
        }

        public void ClearSysData()
        {
        }
    }
}
