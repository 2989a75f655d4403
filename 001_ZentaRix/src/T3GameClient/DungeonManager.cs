using System.Collections.Generic;
using Common;
using LorvoNor;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// The dungeon the player is in, and the dungeon panels' and tracker's state. Also the run's statistics, the dungeon
    /// details by sheet id and the dungeon chosen in the panels. Not yet here: the dungeon and region
    /// lists built from the sheets, records and rewards.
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
        // Set once the dungeon's settle-up (or the arena's) arrived.
        private bool mDungeonFinished = false;
        public bool IsDunSuccess = false;
        // Page of the tracked dungeon in the region map (-1: none).
        public int TrackingDunPage = -1;
        // From the link dungeon notice: the run was the last of the link.
        public bool IsEndLinkDungeon = false;
        // Last star rating the tracker shows (null: none).
        public starInfo m_starnode = null;

        private DungeonStatistics mStatistics = new DungeonStatistics();
        // Dungeon chosen in the dungeon panels and tracker.
        private DungeonDetail mCurDungeonDetail = null;
        // Sheet id -> detail, of the dungeon groups' dungeons and of the regions' nodes.
        private Dictionary<uint, DungeonDetail> mDungeonDetailIndexMap = new Dictionary<uint, DungeonDetail>();
        private Dictionary<uint, DungeonDetail> mRegionDetailIndexMap = new Dictionary<uint, DungeonDetail>();

        /// <summary>
        /// One star rating of the dungeon as the server reports it.
        /// </summary>
        public class starInfo
        {
            public int starIndex;
            public int starVal;
            public int starType;
            public int starPercent;
            public int startick;
        }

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

        public DungeonStatistics GetStatistics()
        {
            return mStatistics;
        }

        /// <summary>
        /// A nonzero flag starts the statistics of a new run; the time left stays as reported.
        /// </summary>
        public void ResetStatistics(uint resetFlag)
        {
            if (resetFlag == 0)
            {
                return;
            }
            float timeRemaining = mStatistics.GetTimeRemaining();
            mStatistics = new DungeonStatistics();
            mStatistics.SetTimeRemaining(timeRemaining);
            mDungeonFinished = false;
        }

        public void SetDungeonFinished(bool finished)
        {
            mDungeonFinished = finished;
        }

        public bool IsDungeonFinished()
        {
            return mDungeonFinished;
        }

        /// <summary>
        /// Takes the reward card chosen in the settle-up.
        /// </summary>
        public void RewardSelected()
        {
            MsgDungeon.SendSelectReward();
        }

        /// <summary>
        /// True while the player is below the dungeon's level (no sheet: limited).
        /// </summary>
        public bool IsDungeonLevelLimit(BellaZo.DungeonSheet sheet)
        {
            if (sheet == null)
            {
                return true;
            }
            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            return user == null || user.GetLevelValue() < sheet.LevelValue;
        }

        /// <summary>
        /// Tracks the dungeon with this sheet id: it becomes the chosen dungeon. False when the
        /// id names no dungeon.
        /// </summary>
        public bool SetTrackingRegion(uint sheetId)
        {
            if (SheetManager.GetInstance().GetDungeonSheet(sheetId) == null)
            {
                return false;
            }
            SetCurDungeonDetail(sheetId);
            mIsTrack = true;
            return true;
        }

        public int GetCurChapterIndex()
        {
            return mCurChapterIndex;
        }

        public void LeaveDungeon()
        {
            MsgDungeon.SendLeaveDungeon();
        }

        internal void AddDungeonDetailToIndexMap(uint sheetId, DungeonDetail detail)
        {
            mDungeonDetailIndexMap[sheetId] = detail;
        }

        internal void AddRegionDetailToIndexMap(uint sheetId, DungeonDetail detail)
        {
            mRegionDetailIndexMap[sheetId] = detail;
        }

        internal DungeonDetail GetRegionDetail(uint sheetId)
        {
            DungeonDetail detail;
            mRegionDetailIndexMap.TryGetValue(sheetId, out detail);
            return detail;
        }

        /// <summary>
        /// Detail of the dungeon with this sheet id: a group's dungeon, else a region node.
        /// </summary>
        internal DungeonDetail GetDungeonDetail(uint sheetId)
        {
            DungeonDetail detail;
            if (mDungeonDetailIndexMap.TryGetValue(sheetId, out detail))
            {
                return detail;
            }
            return GetRegionDetail(sheetId);
        }

        internal DungeonDetail GetDungeonDetailBySheetName(string sheetName)
        {
            if (string.IsNullOrEmpty(sheetName))
            {
                return null;
            }
            return GetDungeonDetail(SheetManager.GetInstance().GetSheetIDByName(sheetName));
        }

        /// <summary>
        /// Detail of the dungeon played on the map.
        /// </summary>
        internal DungeonDetail GetDungeonDetailByMapID(ushort mapId)
        {
            return GetDungeonDetailBySheetName(CMapManager.GetInstance().GetDungeonSheet(mapId));
        }

        internal void SetCurrentDungeonDetail(DungeonDetail detail)
        {
            mCurDungeonDetail = detail;
        }

        internal DungeonDetail GetCurrentDungeonDetail()
        {
            return mCurDungeonDetail;
        }

        /// <summary>
        /// Chooses the dungeon by sheet id: its known detail, else a new one.
        /// </summary>
        public void SetCurDungeonDetail(uint sheetId)
        {
            if (sheetId == 0)
            {
                mCurDungeonDetail = null;
                return;
            }
            DungeonDetail detail = GetDungeonDetail(sheetId);
            mCurDungeonDetail = detail != null ? detail : new DungeonDetail(sheetId);
        }

        /// <summary>
        /// Sheet of the dungeon played on the current map (null outside dungeons).
        /// </summary>
        public BellaZo.DungeonSheet GetCurrentDungeonSheet()
        {
            string sheetName = CMapManager.GetInstance().GetDungeonSheet(GameClient.GetInstance().MapID);
            if (string.IsNullOrEmpty(sheetName))
            {
                return null;
            }
            return SheetManager.GetInstance().GetDungeonSheet(sheetName);
        }

        public TDungeonType GetCurrentDungeonType()
        {
            BellaZo.DungeonSheet sheet = GetCurrentDungeonSheet();
            return sheet == null ? TDungeonType.Unknown : sheet.GetDungeonType();
        }

        public TDungeonType GetDunType()
        {
            return GetCurrentDungeonType();
        }

        /// <summary>
        /// Sweep tickets in the bag.
        /// </summary>
        public int GetWipNum()
        {
            return PlayerInvManager.GetInstance().GetItemCount(TItemType.RushTicket, TItemAssemble.enBag, false);
        }

        /// <summary>
        /// Energy a run of the dungeon costs: the energy entries of its cost list.
        /// </summary>
        public int GetEnergy(BellaZo.DungeonSheet sheet)
        {
            if (sheet == null || sheet.GetCostList() == null)
            {
                return 0;
            }
            int energy = 0;
            BellaZo.DfnCostOne[] costs = sheet.GetCostList();
            for (int i = 0; i < costs.Length; i++)
            {
                if (costs[i] != null && MoneyManger.GetInstance().GetConsumeTypeFromCurrencyItem(costs[i].SheetName) == TConsumeType.Energy)
                {
                    energy += costs[i].Count;
                }
            }
            return energy;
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
            mDungeonFinished = false;
            IsEndLinkDungeon = false;
            m_starnode = null;
            mStatistics = new DungeonStatistics();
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
            IsDunSuccess = false;
            TrackingDunPage = -1;
            mCurDungeonDetail = null;
            mDungeonDetailIndexMap.Clear();
            mRegionDetailIndexMap.Clear();
        }
    }
}
