using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The dungeon the player is in. Holds only what the start, the main loop and T3MemoryManager
    /// call; the members the dungeon panels and message handlers use come with them.
    /// Position sending: the main loop sends the player's position every GetSendPosInterval
    /// server ticks (50 ms each): more often while a dungeon runs.
    /// </summary>
    public class DungeonManager : Singleton<DungeonManager>
    {
        private const uint c_SendPosIntervalInDungeon = 10;
        private const uint c_SendPosIntervalOutside = 20;

        private bool mPlaying = false;

        public void Init()
        {
            mPlaying = false;
        }

        /// <summary>
        /// Builds the dungeon lists from the sheets; runs once the configs are loaded.
        /// </summary>
        public void InitAllListBySheetEx()
        {
        }

        public void SetPlaying(bool playing)
        {
            mPlaying = playing;
        }

        public bool DungeonPlaying()
        {
            return mPlaying;
        }

        public uint GetSendPosInterval()
        {
            return mPlaying ? c_SendPosIntervalInDungeon : c_SendPosIntervalOutside;
        }

        /// <summary>
        /// Entering a scene: a changed dungeon ends the one played before.
        /// </summary>
        public void ConnectedInScence(bool dungeonChanged)
        {
            if (dungeonChanged)
            {
                mPlaying = false;
            }
        }

        public void ResetDungeonManager()
        {
            mPlaying = false;
        }

        public void Clear()
        {
            mPlaying = false;
        }
    }
}
