/*
 * Holds one dungeon group's DungeonDetail entries, built from a list sheet, and derives progress
 * figures from their clearance times, best stars and the user's level. Init turns sheet names into
 * dungeon IDs, creates a DungeonDetail for each ID, registers it with DungeonManager and appends
 * the ID to the shared sheetList. UpdateClearenceNumber recomputes ClearanceCount, and the
 * GetGroupRecord overloads call it first, so the field is current only right after one of them.
 * The index helpers scan the list forward or backward to pick a dungeon for the current progress,
 * returning the list length or null when nothing fits.
 */
using System;
using System.Collections.Generic;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
   internal class DungeonGroupDetail
    {
        public DgListSheet StaticSheet;
        private List<DungeonDetail> mDungeonDetailList = new List<DungeonDetail>();
        /// <summary>
        /// A name that resolves to ID 0 is skipped entirely: it is not added to sheetList, the list
        /// or the index map. sheetList is not cleared here, so it collects IDs from every group
        /// initialised with the same list.
        /// </summary>
        public void Init(DgListSheet sheet, ref List<uint> sheetList)
        {
            if (sheet == null || sheetList == null)
                return;

            StaticSheet = sheet;
            mDungeonDetailList.Clear();

            if (StaticSheet.DungeonList != null)
            {
                for (int i = 0; i < StaticSheet.DungeonList.Length; i++)
                {
                    uint dungeonID = SheetManager.GetInstance().GetSheetIDByName(StaticSheet.DungeonList[i]);

                    if (dungeonID == 0)
                        continue;

                    sheetList.Add(dungeonID);

                    DungeonDetail detail = new DungeonDetail(dungeonID);
                    mDungeonDetailList.Add(detail);
                    DungeonManager.GetInstance().AddDungeonDetailToIndexMap(dungeonID, detail);
                }
            }
        }

        public int GetDungeonCount()
        {
            return mDungeonDetailList.Count;
        }

        public uint ClearanceCount = 0;
        public string GetGroupRecord()
        {
            UpdateClearenceNumber();

            // Gives "cleared/total"; for example, 3 of 5 dungeons cleared yields "3/5".
            return string.Format("{0}/{1}", ClearanceCount, GetDungeonCount());
        }

        public string GetGroupRecord(out bool allfinish)
        {
            // allfinish is true when every dungeon is cleared, which includes an empty group,
            // shown as "0/0".
            allfinish = UpdateClearenceNumber();

            return string.Format("{0}/{1}", ClearanceCount, GetDungeonCount());
        }

        /// <summary>
        /// 判断当前分组里面的所有副本是否全部开启。因为有可能副本没有解锁，而只是等级不满足
        /// </summary>
        public bool IsGroupAllUnLock()
        {
            bool bAllOpen = false;
            bool bAllLevelOK = false;

            // True only when every dungeon is cleared and the user's level meets every level
            // requirement. Null entries are skipped but still count toward the list size, so one
            // makes the result false. A missing user also gives false unless the group is empty.
            int count = 0;
            int levelCount = 0;

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            for (int i = 0; i < mDungeonDetailList.Count; ++i)
            {
                DungeonDetail de = mDungeonDetailList[i];
                if (de == null)
                    continue;

                if (de.ClearanceTimes > 0)
                    count++;

                if (user != null)
                {
                    if (user.GetLevelValue() >= de.StaticSheet.LevelValue)
                        levelCount++;
                }
            }

            if (count == mDungeonDetailList.Count)
                bAllOpen = true;

            if (levelCount == mDungeonDetailList.Count)
                bAllLevelOK = true;

            return bAllOpen && bAllLevelOK;
        }

        public bool UpdateClearenceNumber()
        {
            ClearanceCount = 0;

            for (int i = 0; i < mDungeonDetailList.Count; i++)
            {
                if (mDungeonDetailList[i].ClearanceTimes > 0)
                    ClearanceCount++;
            }

            // An empty group counts as fully cleared.
            if (ClearanceCount == mDungeonDetailList.Count)
                return true;

            return false;
        }

        /// <summary>
        /// 获取第一个没打过的副本下标
        /// </summary>
        public int GetFirstNotClearDungeonIndex()
        {
            int dungeonIndex = -1;

            int length = mDungeonDetailList.Count;
            for (int i = 0; i < length; i++)
            {
                if (mDungeonDetailList[i].ClearanceTimes <= 0)
                {
                    dungeonIndex = i;
                    break;
                }
            }

            // When everything is cleared the result is the length, one past the last index. For
            // example, clearance times [2,1,0,0] give 2, and [1,1] also give 2.
            if (dungeonIndex == -1)
                return length;

            return dungeonIndex;
        }

        /// <summary>
        /// 获取上一次通关的副本下标
        /// </summary>
        public int GetLastPassDungeonIndex()
        {
            int dungeonIndex = -1;

            int length = mDungeonDetailList.Count;

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user == null)
                return length;

            // Index of the first uncleared dungeon the user's level allows, or -1.
            int noPassIndex = -1;

            for (int i = 0; i < length; i++)
            {
                int index = mDungeonDetailList[i].StaticSheet.LevelValue;

                if (mDungeonDetailList[i].ClearanceTimes <= 0 && user.GetLevelValue() >= index)
                {
                    noPassIndex = i;
                    break;
                }
            }

            // Index of the last cleared dungeon the user's level allows; every match overwrites,
            // so the highest index wins.
            for (int i = 0; i < length; i++)
            {
                int index = mDungeonDetailList[i].StaticSheet.LevelValue;

                if (mDungeonDetailList[i].ClearanceTimes > 0 && user.GetLevelValue() >= index)
                {
                    dungeonIndex = i;
                }
            }

            // A playable uncleared dungeon ahead of the last cleared one takes priority. With all
            // levels met, clearance [yes, yes, no, no] gives 2 from the first loop, while [yes,
            // no, yes] gives 2 from the second. When neither loop matches, the length is returned.
            if (dungeonIndex < noPassIndex && noPassIndex != -1)
            {
                dungeonIndex = noPassIndex;
            }

            if (dungeonIndex == -1)
                return length;

            return dungeonIndex;
        }

        #region 获取普通副本数据

        public int GetGroupBestStarNum()
        {
            int bestStar = 0;

            for (int i = 0; i < mDungeonDetailList.Count; i++)
            {
                // Adds up BestStar across all dungeons to give the group's star total.
                bestStar += mDungeonDetailList[i].BestStar;
            }

            return bestStar;
        }

        public DungeonDetail GetDungeonDetail(int index)
        {
            if (index >= mDungeonDetailList.Count || index < 0)
                return null;

            return mDungeonDetailList[index];
        }

        /// <summary>
        /// 根据副本ID获取对应的类
        /// </summary>
        public DungeonDetail GetDungeonDetailBySheetID(uint sheetId, ref int dungeonIndex)
        {
            if (mDungeonDetailList == null)
                return null;

            for (int i = 0; i < mDungeonDetailList.Count; ++i)
            {
                DungeonDetail de = mDungeonDetailList[i];
                if (de == null)
                    continue;

                // Entries without a sheet or sheet ID cannot be matched, so they are skipped.
                if (de.StaticSheet == null || de.StaticSheet.sheetID == null)
                    continue;

                if (de.StaticSheet.sheetID.ID == sheetId)
                {
                    // dungeonIndex is written only on a match; otherwise the caller's value is
                    // kept.
                    dungeonIndex = i;
                    return de;
                }
            }

            return null;
        }

        public DungeonDetail GetLastUnlockDungeon(ref int dungeonIndex)
        {
            if (mDungeonDetailList == null)
                return null;

            dungeonIndex = 0;
            // The backward scan returns the highest-index dungeon that is both unlocked and passes
            // matchLevel. dungeonIndex stays 0 when none does.
            for (int i = mDungeonDetailList.Count - 1; i >= 0; i--)
            {
                DungeonDetail de = mDungeonDetailList[i];
                if (de == null)
                    continue;

                if (de.IsLocked() == false && de.matchLevel())
                {
                    dungeonIndex = i;
                    return de;
                }
            }

            return null;
        }

        public DungeonDetail GetLastlockDungeon(ref int dungeonIndex)
        {
            if (mDungeonDetailList == null)
                return null;

            dungeonIndex = 0;
            for (int i = mDungeonDetailList.Count - 1; i >= 0; i--)
            {
                DungeonDetail de = mDungeonDetailList[i];
                if (de == null)
                    continue;

                // Once the highest-index unlocked dungeon is found, the result depends on its
                // position. Index 0 yields null with dungeonIndex 0, the last index yields that
                // dungeon, and any other index yields the one before it. For example, with five
                // dungeons where index 3 is the highest unlocked, index 2 is returned.
                if (de.IsLocked() == false)
                {
                    dungeonIndex = i;

                    if (i == 0)
                        return null;

                    if (i == mDungeonDetailList.Count - 1)
                    {
                        return de;
                    }

                    dungeonIndex--;
                    de = mDungeonDetailList[dungeonIndex];
                    return de;
                }
            }

            return null;
        }

        public List<DungeonDetail> DungeonDetailList
        {
            get { return mDungeonDetailList; }
        }
        #endregion

        public int GetFirstRewardCount()
        {
            int count = 0;

            for (int i = 0; i < mDungeonDetailList.Count; ++i)
            {
                DungeonDetail de = mDungeonDetailList[i];
                if (de == null)
                    continue;

                // Counts dungeons that report a first reward, skipping null entries.
                if (de.HasFirstReward())
                {
                    count++;
                }
            }

            return count;
        }
    }
}
