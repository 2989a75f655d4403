using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The pet house: whether the player is visiting a friend's house (and whose), the pet played
    /// with, and the play time left, counted down by the main loop. Not yet here: the pet lists
    /// and the handlers of the pet house messages.
    /// </summary>
    public class PetHouseManager : Singleton<PetHouseManager>
    {
        public string FriendName = string.Empty;
        public ulong FriendId = 0;
        public uint PetId = 0;
        // Seconds of play left.
        public float PlayTime = 0f;

        private bool mInFriendHouse = false;

        public void Init()
        {
        }

        public void Clear()
        {
            FriendName = string.Empty;
            FriendId = 0;
            PetId = 0;
            PlayTime = 0f;
            mInFriendHouse = false;
        }

        /// <summary>
        /// True while the player visits a friend's pet house.
        /// </summary>
        public bool GetStateInPetHouse()
        {
            return mInFriendHouse;
        }

        public void SetStateInPetHouse()
        {
            mInFriendHouse = true;
        }

        public void ClearStateInPetHouse()
        {
            mInFriendHouse = false;
        }

        /// <summary>
        /// Ticked by the main loop about every 30 frames with the time since the last tick.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            if (PlayTime > 0f)
            {
                PlayTime -= deltaTime;
                if (PlayTime < 0f)
                {
                    PlayTime = 0f;
                }
            }
        }

        public void PlayHatchFx(float deltaTime)
        {
        }
    }
}
