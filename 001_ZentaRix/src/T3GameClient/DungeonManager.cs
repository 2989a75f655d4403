using System.Collections.Generic;
using BellaZo;
using Common;
using LorvoNor;
using ZenraLix;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// The dungeon the player is in, and the dungeon panels' and tracker's state. Also the run's statistics, the dungeon
    /// details by sheet id and the dungeon chosen in the panels, the chapter and region lists built from
    /// the sheets (filled with the server's records), the rewards of the last settle-up and the team's
    /// enter verification.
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
        // Chapters of the dungeon panel and chapters of the region map, by group type, in chapter order.
        private Dictionary<TDungeonGroupType, List<DungeonChapterDetail>> mChapterListMap = new Dictionary<TDungeonGroupType, List<DungeonChapterDetail>>();
        private Dictionary<TDungeonGroupType, List<CRegionChapterDetail>> mRegionListMap = new Dictionary<TDungeonGroupType, List<CRegionChapterDetail>>();
        // Seek list chosen in the dungeon panel, and the seek dungeons whose "new" mark was seen.
        private DgActivitySheet mCurActivitySheet = null;
        private HashSet<uint> mSeenSeekDungeons = new HashSet<uint>();
        // Rewards of the last settle-up: first clear, the run's own (link) rewards, the cards to draw.
        private List<PBMsgDrawReward> mFirstAwardList = new List<PBMsgDrawReward>();
        private List<PBMsgDrawReward> mLinkAwardList = new List<PBMsgDrawReward>();
        private RewardItemInfo mRewardItemInfo = new RewardItemInfo();
        // Set while the team's enter verification asks this player.
        private bool mWaitTeamVerify = false;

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

        /// <summary>
        /// The reward cards of the settle-up: the items that can be drawn and how many of each.
        /// </summary>
        public class RewardItemInfo
        {
            public List<ItemSheet> CandidateItems = new List<ItemSheet>();
            private List<int> mCounts = new List<int>();
            // Draws the score impulse grants.
            public int DrawCount = 0;

            public void Clear()
            {
                CandidateItems.Clear();
                mCounts.Clear();
                DrawCount = 0;
            }

            public void Add(uint sheetId, int count)
            {
                ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(sheetId);
                if (sheet == null)
                {
                    return;
                }
                CandidateItems.Add(sheet);
                mCounts.Add(count);
            }

            /// <summary>
            /// Count of the candidate item as the card shows it (empty when it is not a candidate).
            /// </summary>
            public string GetCountStr(ItemSheet sheet)
            {
                if (sheet == null)
                {
                    return string.Empty;
                }
                int index = CandidateItems.IndexOf(sheet);
                if (index < 0)
                {
                    return string.Empty;
                }
                return mCounts[index].ToString();
            }
        }

        public void Init()
        {
            mPlaying = false;
        }

        /// <summary>
        /// Builds the dungeon lists from the sheets; runs once the configs are loaded: the panel's
        /// chapters (their groups and dungeons) and the region map's chapters, by group type in
        /// chapter order.
        /// </summary>
        public void InitAllListBySheetEx()
        {
            mChapterListMap.Clear();
            mRegionListMap.Clear();
            List<uint> sheetList = new List<uint>();

            List<EntitySheet> chapters = SheetManager.GetInstance().GetAllSheets((SheetType)EntitySheet.ESheetType.eST_DgChapter);
            if (chapters != null)
            {
                for (int i = 0; i < chapters.Count; i++)
                {
                    DgChapterSheet sheet = chapters[i] as DgChapterSheet;
                    if (sheet == null)
                    {
                        continue;
                    }
                    DungeonChapterDetail chapter = new DungeonChapterDetail();
                    chapter.Init(sheet, ref sheetList);
                    GetChapterList((TDungeonGroupType)sheet.ChapterType, true).Add(chapter);
                }
                foreach (List<DungeonChapterDetail> list in mChapterListMap.Values)
                {
                    list.Sort((a, b) => a.StaticSheet.ChapterId.CompareTo(b.StaticSheet.ChapterId));
                }
            }

            List<EntitySheet> regions = SheetManager.GetInstance().GetAllSheets((SheetType)EntitySheet.ESheetType.eST_RegionMap);
            if (regions != null)
            {
                for (int i = 0; i < regions.Count; i++)
                {
                    RegionMapSheet sheet = regions[i] as RegionMapSheet;
                    if (sheet == null || sheet.sheetID == null)
                    {
                        continue;
                    }
                    CRegionChapterDetail region = new CRegionChapterDetail();
                    region.RegionMapSheetId = sheet.sheetID.ID;
                    region.Init(sheet, ref sheetList);
                    GetRegionList((TDungeonGroupType)sheet.RegionMapType, true).Add(region);
                }
                foreach (List<CRegionChapterDetail> list in mRegionListMap.Values)
                {
                    list.Sort((a, b) => a.StaticSheet.RegionMapId.CompareTo(b.StaticSheet.RegionMapId));
                }
            }
        }

        private List<DungeonChapterDetail> GetChapterList(TDungeonGroupType type, bool create)
        {
            List<DungeonChapterDetail> list;
            if (!mChapterListMap.TryGetValue(type, out list) && create)
            {
                list = new List<DungeonChapterDetail>();
                mChapterListMap[type] = list;
            }
            return list;
        }

        private List<CRegionChapterDetail> GetRegionList(TDungeonGroupType type, bool create)
        {
            List<CRegionChapterDetail> list;
            if (!mRegionListMap.TryGetValue(type, out list) && create)
            {
                list = new List<CRegionChapterDetail>();
                mRegionListMap[type] = list;
            }
            return list;
        }

        /// <summary>
        /// The region map's chapters of the group type (null: none).
        /// </summary>
        internal List<CRegionChapterDetail> GetRegionListbyType(TDungeonGroupType type)
        {
            return GetRegionList(type, false);
        }

        /// <summary>
        /// The region map's chapter at the index in the group type (null when out of range).
        /// </summary>
        internal CRegionChapterDetail GetRegionMapListbyType(TDungeonGroupType type, int index)
        {
            List<CRegionChapterDetail> list = GetRegionList(type, false);
            if (list == null || index < 0 || index >= list.Count)
            {
                return null;
            }
            return list[index];
        }

        /// <summary>
        /// The panel's chapter chosen (mCurSelectChapterIndex) in the current group type.
        /// </summary>
        internal DungeonChapterDetail GetCurrentDungeonChapterDetail()
        {
            List<DungeonChapterDetail> list = GetChapterList(mDungeonGroupType, false);
            if (list == null || mCurSelectChapterIndex < 0 || mCurSelectChapterIndex >= list.Count)
            {
                return null;
            }
            return list[mCurSelectChapterIndex];
        }

        /// <summary>
        /// The seek list at the label index of the chosen chapter (null: none).
        /// </summary>
        public DgActivitySheet GetSeeKSheet(int labelIndex)
        {
            DungeonChapterDetail chapter = GetCurrentDungeonChapterDetail();
            if (chapter == null || chapter.StaticSheet == null)
            {
                return null;
            }
            string[] seekList = chapter.StaticSheet.SeekLabelList;
            if (seekList == null || labelIndex < 0 || labelIndex >= seekList.Length)
            {
                return null;
            }
            return SheetManager.GetInstance().GetSheetByName(seekList[labelIndex]) as DgActivitySheet;
        }

        public void SetActivitySheet(DgActivitySheet sheet)
        {
            mCurActivitySheet = sheet;
        }

        /// <summary>
        /// True while the seek dungeon's "new" mark was not yet seen.
        /// </summary>
        public bool NewDungeonCheck(uint activitySheetId)
        {
            return !mSeenSeekDungeons.Contains(activitySheetId);
        }

        /// <summary>
        /// The seek dungeon at the index of the list has been seen: its "new" mark goes. True when
        /// the mark was there.
        /// </summary>
        public bool RemoveSeekRedIcon(DgActivitySheet sheet, int index)
        {
            if (sheet == null)
            {
                sheet = mCurActivitySheet;
            }
            if (sheet == null || sheet.ActivityList == null || index < 0 || index >= sheet.ActivityList.Length)
            {
                return false;
            }
            uint sheetId = SheetManager.GetInstance().GetSheetIDByName(sheet.ActivityList[index]);
            if (sheetId == 0)
            {
                return false;
            }
            return mSeenSeekDungeons.Add(sheetId);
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

        /// <summary>
        /// The furthest chapter reached in the current group type: the last region chapter with an
        /// open dungeon (0 when none). Kept in mCurChapterIndex.
        /// </summary>
        public int GetCurChapterIndex()
        {
            List<CRegionChapterDetail> list = GetRegionList(mDungeonGroupType, false);
            if (list != null)
            {
                int chapterIndex = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    int dungeonIndex = 0;
                    if (list[i] != null && list[i].GetLastUnlockRegion(ref dungeonIndex) != null)
                    {
                        chapterIndex = i;
                    }
                }
                mCurChapterIndex = chapterIndex;
            }
            return mCurChapterIndex;
        }

        /// <summary>
        /// Tracks the dungeon given in the region map's show parameters: group type, chapter and
        /// dungeon index, as numbers.
        /// </summary>
        public void SetCurrentDungeon(List<string> param)
        {
            if (param == null)
            {
                return;
            }
            int value;
            if (param.Count > 0 && int.TryParse(param[0], out value))
            {
                SetDungeonGroupType((TDungeonGroupType)value);
            }
            if (param.Count > 1 && int.TryParse(param[1], out value))
            {
                TrakingList = value;
                TrackingDunPage = value;
            }
            if (param.Count > 2 && int.TryParse(param[2], out value))
            {
                TrakingIndex = value;
            }
        }

        #region Records
        /// <summary>
        /// The dungeon list from the server: a record for each open dungeon.
        /// </summary>
        public void GetDungeonList(PBMsgDungeonListResponse pb)
        {
            if (pb == null || pb.dungeon_records == null)
            {
                return;
            }
            for (int i = 0; i < pb.dungeon_records.Count; i++)
            {
                SetDungeonRecords(pb.dungeon_records[i], false);
            }
            GetCurChapterIndex();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
        }

        /// <summary>
        /// One dungeon's record (an open dungeon); refresh raises the dungeon panels' refresh.
        /// </summary>
        public void SetDungeonRecords(PBMsgDungeonRecord record, bool refresh)
        {
            if (record == null)
            {
                return;
            }
            UpdateDungeonRecord(record.sheet_id, record.clearance_times, record.best_star, 0, string.Empty, true, refresh);
        }

        /// <summary>
        /// Creates or updates the record of the dungeon: clears, best star, the fastest player
        /// (kept when none is given) and the lock.
        /// </summary>
        public void UpdateDungeonRecord(uint sheetId, int clearanceTimes, int bestStar, ulong lordId, string lordName, bool unlocked, bool refresh)
        {
            if (sheetId == 0)
            {
                return;
            }
            DungeonDetail detail;
            DungeonDetail region;
            mDungeonDetailIndexMap.TryGetValue(sheetId, out detail);
            mRegionDetailIndexMap.TryGetValue(sheetId, out region);
            if (detail == null && region == null)
            {
                detail = new DungeonDetail(sheetId);
                mDungeonDetailIndexMap[sheetId] = detail;
            }
            ApplyRecord(detail, clearanceTimes, bestStar, lordId, lordName, unlocked);
            ApplyRecord(region, clearanceTimes, bestStar, lordId, lordName, unlocked);
            if (refresh)
            {
                ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
            }
        }

        private static void ApplyRecord(DungeonDetail detail, int clearanceTimes, int bestStar, ulong lordId, string lordName, bool unlocked)
        {
            if (detail == null)
            {
                return;
            }
            detail.ClearanceTimes = clearanceTimes;
            detail.BestStar = bestStar;
            if (lordId != 0)
            {
                detail.LordIUId = lordId;
                detail.LordIUName = lordName == null ? string.Empty : lordName;
            }
            detail.SetLocked(!unlocked);
        }

        /// <summary>
        /// The dungeon's state notice: clears, best star and whether the clear reward was taken.
        /// </summary>
        public void UpdateDungeonRecord2(uint sheetId, int clearTimes, int bestStar, bool rewardGot)
        {
            UpdateDungeonRecord(sheetId, clearTimes, bestStar, 0, string.Empty, true, false);
            DungeonDetail detail;
            if (mDungeonDetailIndexMap.TryGetValue(sheetId, out detail))
            {
                detail.mRewardGot = rewardGot;
            }
            if (mRegionDetailIndexMap.TryGetValue(sheetId, out detail))
            {
                detail.mRewardGot = rewardGot;
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
        }

        /// <summary>
        /// The record impulse: the number of records, then each record.
        /// </summary>
        public void SerialAllDungeonRecords(ref BitMemStream impulse)
        {
            int count = 0;
            impulse.Serial(ref count);
            for (int i = 0; i < count; i++)
            {
                SerialDungeonRecords(ref impulse, false);
            }
            mDungeonListSuccess = true;
            GetCurChapterIndex();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshDungeonNum);
        }

        /// <summary>
        /// One record of an impulse: the fields of PBMsgDungeonRecord in their order (sheet id,
        /// clears, best star, fastest time).
        /// </summary>
        public void SerialDungeonRecords(ref BitMemStream impulse, bool refresh)
        {
            PBMsgDungeonRecord record = new PBMsgDungeonRecord();
            uint sheetId = 0;
            int clearanceTimes = 0;
            int bestStar = 0;
            int fastestTime = 0;
            impulse.Serial(ref sheetId);
            impulse.Serial(ref clearanceTimes);
            impulse.Serial(ref bestStar);
            impulse.Serial(ref fastestTime);
            record.sheet_id = sheetId;
            record.clearance_times = clearanceTimes;
            record.best_star = bestStar;
            record.fastest_time = fastestTime;
            SetDungeonRecords(record, refresh);
        }
        #endregion

        #region Rewards
        /// <summary>
        /// The first clear rewards of the settle-up.
        /// </summary>
        public void GetFirstAward(List<PBMsgDrawReward> rewards)
        {
            mFirstAwardList.Clear();
            if (rewards != null)
            {
                mFirstAwardList.AddRange(rewards);
            }
        }

        /// <summary>
        /// The run's own rewards of the settle-up.
        /// </summary>
        public void GetLinkAward(List<PBMsgDrawReward> rewards)
        {
            mLinkAwardList.Clear();
            if (rewards != null)
            {
                mLinkAwardList.AddRange(rewards);
            }
        }

        /// <summary>
        /// The reward cards of the settle-up.
        /// </summary>
        public void SetDungeonRewardEx(List<PBMsgDrawReward> drawInfo)
        {
            mRewardItemInfo.Clear();
            if (drawInfo == null)
            {
                return;
            }
            for (int i = 0; i < drawInfo.Count; i++)
            {
                if (drawInfo[i] != null)
                {
                    mRewardItemInfo.Add(drawInfo[i].draw_sheed_id, drawInfo[i].num);
                }
            }
        }

        public RewardItemInfo GetRewardItemInfo()
        {
            return mRewardItemInfo;
        }

        /// <summary>
        /// The score impulse's reward cards: their number, then each as PBMsgDrawReward gives it
        /// (item sheet, count, bound).
        /// </summary>
        public void SerialRewardInfo(ref BitMemStream impulse)
        {
            mRewardItemInfo.Clear();
            int count = 0;
            impulse.Serial(ref count);
            for (int i = 0; i < count; i++)
            {
                uint sheetId = 0;
                int itemCount = 0;
                int binded = 0;
                impulse.Serial(ref sheetId);
                impulse.Serial(ref itemCount);
                impulse.Serial(ref binded);
                mRewardItemInfo.Add(sheetId, itemCount);
            }
        }

        /// <summary>
        /// The score impulse's number of draws.
        /// </summary>
        public void SerialRewardCount(ref BitMemStream impulse)
        {
            int count = 0;
            impulse.Serial(ref count);
            mRewardItemInfo.DrawCount = count;
        }

        /// <summary>
        /// Shows the rewards got in the summary's item slots: first clear rewards, then the run's;
        /// the slots left are cleared. isShow: there were first clear rewards.
        /// </summary>
        public void SetUIObtainItem(UIGameItemEx2[] items, ref bool isShow)
        {
            isShow = mFirstAwardList.Count > 0;
            if (items == null)
            {
                return;
            }
            List<PBMsgDrawReward> rewards = new List<PBMsgDrawReward>(mFirstAwardList);
            rewards.AddRange(mLinkAwardList);
            int slot = 0;
            for (int i = 0; i < rewards.Count && slot < items.Length; i++)
            {
                if (rewards[i] == null || items[slot] == null)
                {
                    continue;
                }
                ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(rewards[i].draw_sheed_id);
                if (sheet == null)
                {
                    continue;
                }
                items[slot].gameObject.SetActive(true);
                items[slot].SetSheet(sheet, rewards[i].num, false);
                slot++;
            }
            for (; slot < items.Length; slot++)
            {
                if (items[slot] != null)
                {
                    items[slot].Clear();
                    items[slot].gameObject.SetActive(false);
                }
            }
        }
        #endregion

        #region Enter failures and the team's verification
        /// <summary>
        /// The enter failed impulse: param1 is the message code shown.
        /// </summary>
        public void DungeonEnterFailed(uint sheetId, ulong param1, ulong param2)
        {
            MessageCodeMgr.GetInstance().ShowMessage(param1.ToString());
        }

        /// <summary>
        /// The server could not let the player into the dungeon: its notice code is shown.
        /// </summary>
        public void DungeonEnterFailedEx(uint sheetId, ulong noticeCode)
        {
            MessageCodeMgr.GetInstance().ShowMessage(noticeCode.ToString());
        }

        /// <summary>
        /// The team cannot enter while this player is out of the main city: asked to go back there.
        /// </summary>
        public void TeamNotDungeonVerify(PBMsgTeamEnterDungeonVerifyNotice pb)
        {
            if (pb == null)
            {
                return;
            }
            AffrimManager.GetInstance().ShowAffrimWindow(StrMgrEx.GetInstance().GetStr(pb.notice_code.ToString()), MsgDungeon.SendEnterMainCity);
        }

        /// <summary>
        /// The team waits to enter the dungeon: the player accepts or refuses.
        /// </summary>
        public void TeamDungeonVerify(PBMsgTeamEnterDungeonVerifyNotice pb)
        {
            if (pb == null)
            {
                return;
            }
            mWaitTeamVerify = true;
            AffrimManager.GetInstance().ShowAffrimWindow(StrMgrEx.GetInstance().GetStr(pb.notice_code.ToString()), AcceptTeamVerify, RefuseTeamVerify);
        }

        private void AcceptTeamVerify()
        {
            mWaitTeamVerify = false;
            MsgDungeon.SendPlayerConfirmEnterDungeonRequest(ECharAcceptFlag.enAccept);
        }

        private void RefuseTeamVerify()
        {
            mWaitTeamVerify = false;
            MsgDungeon.SendPlayerConfirmEnterDungeonRequest(ECharAcceptFlag.enRefuse);
        }

        /// <summary>
        /// The team's entry ended (a member refused or timed out, does not meet the conditions or
        /// is offline): the question still open goes.
        /// </summary>
        private void EndTeamVerify()
        {
            if (!mWaitTeamVerify)
            {
                return;
            }
            mWaitTeamVerify = false;
            AffrimManager.GetInstance().HideAffrimWindow();
        }

        public void EnterDungeonTimeout(PBMsgPlayerRefuseEnterDungeonNotice pb)
        {
            EndTeamVerify();
        }

        public void EnterDungeonCondition(PBMsgPlayerInconformityEnterDungeonConditionNotice pb)
        {
            EndTeamVerify();
        }

        public void EnterDungeonOffline(PBMsgPlayerConfirmEnterDungeonOfflineNotice pb)
        {
            EndTeamVerify();
        }
        #endregion

        /// <summary>
        /// The collect panel closed before the gathering ended: the collection is cancelled.
        /// </summary>
        public void CollectInfo()
        {
            NPCEntity material = BattlefieldManager.GetInstance().MatEntity;
            if (material == null)
            {
                return;
            }
            MsgDungeon.SendOpCollectionRequest((int)EOpCollectType.enOpCollectType_Cancel, (int)material.GetDatasetId());
        }

        /// <summary>
        /// Players' death effect: outside dungeons and in PvP fights; in a PvE dungeon the dungeon's
        /// own end shows instead.
        /// </summary>
        public bool PlayDeathEffect()
        {
            return !mPlaying || mPvP;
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
            mFirstAwardList.Clear();
            mLinkAwardList.Clear();
            mRewardItemInfo.Clear();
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
            mChapterListMap.Clear();
            mRegionListMap.Clear();
            mCurActivitySheet = null;
            mSeenSeekDungeons.Clear();
            mWaitTeamVerify = false;
        }
    }
}
