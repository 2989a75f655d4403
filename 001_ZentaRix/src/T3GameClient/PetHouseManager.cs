using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The pet house (hatching and playing pets). Holds only what the main loop and T3MemoryManager
    /// call; the members the pet house panels and message handlers use come with them.
    /// </summary>
    public class PetHouseManager : Singleton<PetHouseManager>
    {
        public void Init()
        {
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Ticked by the main loop about every 30 frames with the time since the last tick.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
        }

        public void PlayHatchFx(float deltaTime)
        {
        }
    }
}
