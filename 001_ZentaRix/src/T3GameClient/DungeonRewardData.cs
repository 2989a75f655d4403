/*
 * Holds the client-side data for one chapter of a dungeon region map, plus the small data classes
 * used around it. CRegionChapterDetail.Init reads a RegionMapSheet and builds one DungeonDetail
 * per resolvable sub-dungeon name. It registers each sheet ID with the caller's list and with the
 * DungeonManager index map, turns the chest and all-star rows into CRegionBoxReward objects, and
 * appends a CChestStatus to the CRegionMapManager list. The query methods then scan the ordered
 * detail list to count clears, stars and first rewards, or to find positions such as the first
 * uncleared or last unlocked dungeon. Init must run before these queries are meaningful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BellaZo;


namespace T3GameClient
{
    /// <summary>
    /// 副本区 宝箱数据结构
    /// </summary>
    class CRegionBoxReward
    {
        /// <summary>
        /// Filled from the chest row's NeedPassdDungeon field, so it holds a dungeon name string
        /// rather than a sheet ID.
        /// </summary>
        public string m_NeedPassedRegion;
        public List<RewarBoxItem> m_RewardList = new List<RewarBoxItem>();
    }

    class CRegionRush
    {
        public int m_Num;
        public List<RewarBoxItem> m_AwardList = new List<RewarBoxItem>();
    }

    class CRegionChapterDetail
    {
        public BellaZo.RegionMapSheet StaticSheet;     //副本区的当前章节
        /// <summary>
        /// Recomputed from scratch by UpdateClearenceNumber, so it is only current after that
        /// method has run.
        /// </summary>
        public uint ClearanceCount;                             //副本区的当前章节已经通关的副本数量
        public uint RegionMapSheetId;		//Link to dungeon_regionmap.tab
        private List<DungeonDetail> m_RegionDetailList = new List<DungeonDetail>();      //保存这个副本区章节的所有副本文档，方便访问。
        private List<CRegionBoxReward> m_ChestList = new List<CRegionBoxReward>();
        private CRegionBoxReward m_AllStarReward = new CRegionBoxReward();

        /// <summary>
        /// A null sheet or null list returns before anything is touched, leaving earlier state as
        /// it was. The ref list is only appended to, never cleared, so IDs from several chapters
        /// can collect in one caller list.
        /// </summary>
        public void Init(RegionMapSheet sheet, ref List<uint> sheetList)
        {
            if (sheet == null || sheetList == null)
                return;

            StaticSheet = sheet;

            m_RegionDetailList.Clear();
            if (StaticSheet.SubList != null)
            {
                for (int i = 0; i < StaticSheet.SubList.Length; ++i)
                {
                    // Names that resolve to ID 0 are skipped, so detail indexes can drift from
                    // SubList indexes. For example, a SubList of three names whose second name is
                    // unknown gives two details, and detail index 1 is the third name.
                    uint sheetId = Singleton<global::SheetManager>.GetInstance().GetSheetIDByName(StaticSheet.SubList[i]);
                    if (0 == sheetId)
                    {
                        continue;
                    }
                    sheetList.Add(sheetId);
                    DungeonDetail detail = new DungeonDetail(sheetId);
                    detail.mDungeonSheetName = StaticSheet.SubList[i];
                    m_RegionDetailList.Add(detail);

                    Singleton<DungeonManager>.GetInstance().AddRegionDetailToIndexMap(sheetId, detail);
                }

                // One status object is made per Init. It gets one zero entry per non-null chest
                // row, which keeps m_roadstatusList aligned index-for-index with m_ChestList.
                // Chests and the status are only built when SubList is non-null.
                CChestStatus chestStatus = new CChestStatus();
                //子宝箱
                if (StaticSheet.ChestList != null)
                {
                    for (int i = 0; i < StaticSheet.ChestList.Length; ++i)
                    {
                        if (null == StaticSheet.ChestList[i])
                        {
                            continue;
                        }
                        CRegionBoxReward reward = new CRegionBoxReward();
                        reward.m_NeedPassedRegion = StaticSheet.ChestList[i].NeedPassdDungeon;

                        for (int j = 0; j < StaticSheet.ChestList[i].RewardList.Length; ++j)
                        {
                            if (null == StaticSheet.ChestList[i].RewardList[j])
                            {
                                continue;
                            }
                            RewarBoxItem item = new RewarBoxItem();
                            item.m_ItemStr = StaticSheet.ChestList[i].RewardList[j].Item;

                            item.m_Count = StaticSheet.ChestList[i].RewardList[j].Count;
                            reward.m_RewardList.Add(item);
                        }
                        m_ChestList.Add(reward);

                        chestStatus.m_roadstatusList.Add(0);
                    }
                }

                //全部星章节奖励
                if (StaticSheet.RegionChest != null)
                {
                    if (StaticSheet.RegionChest.RewardList != null)
                    {
                        for (int i = 0; i < StaticSheet.RegionChest.RewardList.Length; ++i)
                        {
                            if (null == StaticSheet.RegionChest.RewardList[i])
                            {
                                continue;
                            }
                            RewarBoxItem item = new RewarBoxItem();
                            item.m_ItemStr = StaticSheet.RegionChest.RewardList[i].Item;
                            item.m_Count = StaticSheet.RegionChest.RewardList[i].Count;
                            m_AllStarReward.m_RewardList.Add(item);
                        }
                    }
                }

                // RegionMapSheetId is read here but never assigned in Init, so the caller has to
                // set it before calling Init for the status to carry the right ID.
                chestStatus.m_sheetId = RegionMapSheetId;
                chestStatus.m_status = 0;
                Singleton<CRegionMapManager>.GetInstance().m_ChestStatusList.Add(chestStatus);
            }
        }

        public List<CRegionBoxReward> ChestList
        {
            get { return m_ChestList; }
        }

        public CRegionBoxReward AllStarReward
        {
            get { return m_AllStarReward; }
        }
        public int GetRegionCount()
        {
            return m_RegionDetailList.Count;
        }

        //更新以通关副本数
        public bool UpdateClearenceNumber()
        {
            // Counts the dungeons with at least one clear and returns true when the count equals
            // the list size. An empty chapter also returns true, because 0 equals 0.
            ClearanceCount = 0;
            for (int i = 0; i < m_RegionDetailList.Count; ++i)
            {
                if (m_RegionDetailList[i].ClearanceTimes > 0)
                    ClearanceCount++;
            }

            if (ClearanceCount == m_RegionDetailList.Count)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the index of the first dungeon with no clears. When every dungeon is cleared it
        /// returns Count, one past the last valid index: four cleared dungeons give 4, and
        /// GetRegionDetail(4) returns null.
        /// </summary>
        public int GetFirstNotClearRegionIndex()
        {
            int index = -1;
            int TotalRegionNum = m_RegionDetailList.Count;
            for (int i = 0; i < TotalRegionNum; ++i)
            {
                if (m_RegionDetailList[i].ClearanceTimes <= 0)
                {
                    index = i;
                    break;
                }
            }
            if (-1 == index)
            {
                return TotalRegionNum;
            }

            return index;
        }

        /// <summary>
        /// Returns the later of two positions: the first uncleared dungeon the player's level
        /// allows, and the last cleared dungeon the player's level allows. Example with level
        /// requirements 10, 20, 30, a player at level 25 and only index 0 cleared: firstLock is 1
        /// and index is 0, so 1 is returned. It returns Count when there is no user entity or when
        /// neither position exists.
        /// </summary>
        public int GetLastPassRegionIndex()
        {
            int index = -1;
            int TotalRegionNum = m_RegionDetailList.Count;
            UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (null == entity)
                return TotalRegionNum;
            int firstLockIndex = -1;
            for (int i = 0; i < TotalRegionNum; ++i)
            {
                int levelnumber = m_RegionDetailList[i].StaticSheet.LevelValue;
                if (m_RegionDetailList[i].ClearanceTimes <= 0 && entity.GetLevelValue() >= levelnumber)
                {
                    firstLockIndex = i;
                    break;
                }
            }
            for (int i = 0; i < TotalRegionNum; ++i)
            {
                int levelnumber = m_RegionDetailList[i].StaticSheet.LevelValue;
                if (m_RegionDetailList[i].ClearanceTimes > 0 && entity.GetLevelValue() >= levelnumber)
                {
                    index = i;
                }
            }
            if (index < firstLockIndex && firstLockIndex != -1)
                index = firstLockIndex;

            if (-1 == index)
            {
                return TotalRegionNum;
            }

            return index;
        }

        /// <summary>
        /// Sums BestStar over every dungeon in the chapter, e.g. stars 3, 2 and 0 give 5.
        /// </summary>
        public int GetGroupBestStarNum()
        {
            int count = 0;
            for (int i = 0; i < m_RegionDetailList.Count; ++i)
            {
                count = count + m_RegionDetailList[i].BestStar;
            }
            return count;
        }

        /// <summary>
        /// Any index outside 0..Count-1 returns null instead of throwing, which covers the Count
        /// value returned by the index finders above.
        /// </summary>
        public DungeonDetail GetRegionDetail(int index)
        {
            if (index >= m_RegionDetailList.Count || index < 0)
            {
                return null;
            }
            return m_RegionDetailList[index];
        }

        /// <summary>
        /// dungeonIndex is written only on a match, so when null is returned the caller's value is
        /// left unchanged.
        /// </summary>
        public DungeonDetail GetRegionDetailBySheetID(uint sheetId, ref int dungeonIndex)
        {
            if (null == m_RegionDetailList)
                return null;
            for(int i = 0; i < m_RegionDetailList.Count; ++i)
            {
                DungeonDetail detail = m_RegionDetailList[i];
                if (null == detail)
                    continue;
                if (null == detail.StaticSheet || null == detail.StaticSheet.sheetID)
                    continue;
                if (detail.StaticSheet.sheetID.ID == sheetId)
                {
                    dungeonIndex = i;
                    return detail;
                }
            } 
            return null;
        }

        /// <summary>
        /// Scans from the end for the last dungeon that is unlocked and matches the level. Unlike
        /// the sheet-ID lookup, dungeonIndex is reset to 0 even when nothing is found.
        /// </summary>
        public DungeonDetail GetLastUnlockRegion(ref int dungeonIndex)
        {
            if (null == m_RegionDetailList)
                return null;
            dungeonIndex = 0;
            for (int i = m_RegionDetailList.Count - 1; i >= 0; --i)
            {
                DungeonDetail detail = m_RegionDetailList[i];
                if (null == detail)
                    continue;
                if (!detail.IsLocked() && detail.matchLevel())
                {
                    dungeonIndex = i;
                    return detail;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the last unlocked dungeon, then picks its result by position. At index 0 it
        /// returns null; at the final index it returns that dungeon; anywhere else it returns the
        /// dungeon just before it and decrements dungeonIndex. With five dungeons and index 3 the
        /// last unlocked one, this returns index 2 and sets dungeonIndex to 2.
        /// </summary>
        public DungeonDetail GetLastlockRegion(ref int dungeonIndex)
        {
            if (null == m_RegionDetailList)
                return null;

            dungeonIndex = 0;
            for (int i = m_RegionDetailList.Count - 1; i >= 0; --i)
            {
                DungeonDetail detail = m_RegionDetailList[i];
                if (null == detail)
                    continue;
                if (!detail.IsLocked())
                {
                    dungeonIndex = i;
                    if (0 == i)
                    {
                        return null;
                    }
                    else if (i == (m_RegionDetailList.Count - 1))
                    {
                        return detail;
                    }
                    else
                    {
                        dungeonIndex = dungeonIndex - 1;
                        detail = m_RegionDetailList[dungeonIndex];
                        return detail;
                    }
                }
            }
            return null;
        }

        public List<DungeonDetail> RegionDetailList
        {
            get { return m_RegionDetailList;}
        }

        /// <summary>
        /// Counts the dungeons whose HasFirstReward is true, skipping null entries.
        /// </summary>
        public int GetFirstRewardCount()
        {
            int count = 0;
            for(int i = 0; i < m_RegionDetailList.Count; ++i)
            {
                DungeonDetail detail = m_RegionDetailList[i];
                if (null == detail)
                    continue;
                if (detail.HasFirstReward())
                {
                    ++count;
                }
            }
            return count;
        }
    }

    /// <summary>
    /// Init creates each instance with m_status 0 and one 0 per chest in m_roadstatusList.
    /// </summary>
    class CChestStatus
    {
        public uint m_sheetId;
        public int m_status;
        public List<int> m_roadstatusList = new List<int>();
    }

    class CObjList
    {
        public int index;
        public uint sheetId;
        public UnityEngine.GameObject regionAward;
        public List<UnityEngine.GameObject> awardList = new List<UnityEngine.GameObject>();
    }

    class CStarNum
    {
        public Common.TDungeonGroupType type;
        public int index;
        public int StarNum;
    }

    class CChapterInfo
    {
        public int mChapterIndex;
        public string mMapName = string.Empty;
        public string mShowName = string.Empty;
        public List<CSubChapterInfo> mSubChapter = new List<CSubChapterInfo>();
    }

    class CSubChapterInfo
    {
        public int mSubIndex;
        public int mPox;
        public int mPoy;
        public string mBgName = string.Empty;
        public string mDename = string.Empty;
    }

    class CChapterHeadInfo
    {
        public int Id;
        public int hardType;
        public string altas = string.Empty;
        public string sprite = string.Empty;
        public string chapterName = string.Empty;
        public string chapterNameInfo = string.Empty;
        public string BossSheet = string.Empty;
    }
}
