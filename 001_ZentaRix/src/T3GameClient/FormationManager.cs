using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// Formations of magic weapons.
    /// Holds only what the start and T3MemoryManager call (Init at start, the clears when
    /// session data is dropped); the members its panels and message handlers use come with them.
    /// </summary>
    public class FormationManager : Singleton<FormationManager>
    {
        public void Clear()
        {
        }
    }
}
