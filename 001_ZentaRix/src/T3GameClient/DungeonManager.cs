using Common;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// The dungeon the player is in, and the dungeon panels' and tracker's state. Not yet here:
    /// the dungeon and region lists built from the sheets, records, rewards and statistics.
    /// Position sending: the main loop sends the player's position every GetSendPosInterval
    /// server ticks (50 ms each): more often while a dungeon runs.
    /// </summary>
    public class DungeonManager : Singleton<DungeonManager>
    {
        private const uint c_SendPosIntervalInDungeon = 10;
        private const uint c_SendPosIntervalOutside = 20;

        private bool mPlaying = false;
        private bool mPvP = false;
        private TDungeonGroupType mDungeonGroupType = TDungeonGroupType.Unknow;

        // The dungeon followed in the quest tracker: its list and its index there (-1: none).
        public int TrakingList = -1;
        public int TrakingIndex = -1;
        // Chapter the player is in and chapter shown in the dungeon panel; region shown.
        public int mCurChapterIndex = 0;
        public int mCurSelectChapterIndex = 0;
        public int mCurRegionIndex = 0;
        public bool mIsCollot = false;
        public bool mIsTrack = false;
        public bool mIsResetRed = false;
        public bool mIsResetDunegon = false;
        public bool mDungeonListSuccess = false;
        public bool m_IsContinue = false;
        // From the settle-up notice: 1 when the dungeon was won; no profit for this run.
        public int m_IsDungeonSuccess = 0;
        public bool m_IsZeroProfit = false;
        // Draws made in the settle-up lottery.
        public int c_CurOnClickNum = 0;
        // Dungeon the server forces the player into.
        public uint c_forcedungeonId = 0;
        public PBWildBossLocationInfo m_WildBossLocationInfo = null;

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

        /// <summary>
        /// Asks the server to let the player leave the dungeon; its answer ends the run.
        /// </summary>
        public void LeaveDungeon()
        {
            LorvoNor.MsgDungeon.SendLeaveDungeonEx();
        }

        public void SetPvP(bool pvp)
        {
            mPvP = pvp;
        }

        public bool GetPvP()
        {
            return mPvP;
        }

        public void SetDungeonGroupType(TDungeonGroupType groupType)
        {
            mDungeonGroupType = groupType;
        }

        public TDungeonGroupType GetDungeonGroupType()
        {
            return mDungeonGroupType;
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
            mPvP = false;
            m_IsDungeonSuccess = 0;
            m_IsZeroProfit = false;
            c_CurOnClickNum = 0;
        }

        public void Clear()
        {
            ResetDungeonManager();
            mDungeonGroupType = TDungeonGroupType.Unknow;
            TrakingList = -1;
            TrakingIndex = -1;
            mCurChapterIndex = 0;
            mCurSelectChapterIndex = 0;
            mCurRegionIndex = 0;
            mIsCollot = false;
            mIsTrack = false;
            mIsResetRed = false;
            mIsResetDunegon = false;
            mDungeonListSuccess = false;
            m_IsContinue = false;
            c_forcedungeonId = 0;
            m_WildBossLocationInfo = null;
        }
    }
}
