/*
 * Per-dungeon client state: best star, clear count, reward flag and lock flag, plus a static
 * DungeonSheet looked up by mSheetId on first use. The lock, background and level checks all go
 * through that sheet and fall back when it is missing.
 */
using System;
using Common;

namespace T3GameClient
{
    internal class DungeonDetail
    {
        public bool mRewardGot; //是否已经领取过通关加成奖励
        private bool mLocked = true;
        private BellaZo.DungeonSheet mStaticSheet;

        public DungeonDetail(uint sheetId)
        {
            mStaticSheet = null;
            mSheetId = sheetId;
        }

        /// <summary>
        /// Fetched lazily; a null lookup is not cached, so it is retried on each access.
        /// </summary>
        public BellaZo.DungeonSheet StaticSheet
        {
            get
            {
                if (mStaticSheet == null)
                {
                    mStaticSheet = SheetManager.GetInstance().GetDungeonSheet(mSheetId);
                }

                return mStaticSheet;
            }
        }

        /// <summary>
        /// A missing sheet counts as locked. Sheets without NeedUnlock are never locked, whatever
        /// mLocked says, and mLocked starts as true.
        /// </summary>
        public bool IsLocked()
        {
            if (StaticSheet == null)
            {
                return true;
            }

            if (StaticSheet.NeedUnlock)
            {
                return mLocked;
            }
            return false;
        }

        public void SetLocked(bool v)
        {
            mLocked = v;
        }

        public uint mSheetId;
        public int BestStar;
        public string LordIUName = string.Empty;
        public int ClearanceTimes;
        public ulong LordIUId;
        public string mDungeonSheetName;

        public int GetScoreStar()
        {
            return BestStar;
        }

        public string GetBackgroundPic()
        {
            if (StaticSheet == null)
            {
                return string.Empty;
            }

            return StaticSheet.BackgroundPic;
        }

        /// <summary>
        /// True only for a cleared dungeon (ClearanceTimes above 0) whose reward has not been taken
        /// yet.
        /// </summary>
        public bool HasFirstReward()
        {
            if (mRewardGot)
            {
                return false;
            }

            if (ClearanceTimes <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// False when there is no user or no sheet. An exception from LevelValue is logged and
        /// treated as level 0, so the check then passes.
        /// </summary>
        public bool matchLevel()
        {
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null)
            {
                return false;
            }

            if (StaticSheet == null)
            {
                return false;
            }

            int dungeonLevel = 0;
            try
            {
                dungeonLevel = StaticSheet.LevelValue;
            }
            catch (Exception e)
            {
                DebugLog.LogException(e.Message.ToString());
            }

            if (user.GetLevelValue() < dungeonLevel)
            {
                return false;
            }

            return true;
        }
    }
}
