/*
 * Holds one dungeon definition read from the stream and answers UI and gameplay queries about it.
 * Serial fills m2Dungeno. BuildSheet then turns its string flags into booleans, gathers the
 * non-empty reward show item names and parses the sprite location into _LocalPosition, and the
 * matching properties return those cached values. Other accessors read m2Dungeno on each call and
 * fall back to 0, 1, null or Unknown when a sub-record is absent or a value cannot be used.
 * GetRewardsByRole builds a fresh list of first-clear rewards for one role, followed by the common
 * rewards.
 */
using System;
using System.Collections.Generic;


namespace BellaZo
{
    public class DungeonSheet : EntitySheet
    {
         DfnDungeon m2Dungeno = new DfnDungeon();

         bool _NeedUnLock;
         bool _HideShortCut;
         List<string> _RewardShowItemsSheetName;
        
        /// <summary>
        /// Three slots filled by BuildSheet from SpriteLocationPosition. Slots the string does not
        /// supply stay 0 unless an earlier build wrote them.
        /// </summary>
        private readonly int[] _LocalPosition = new int[3];
        private bool _IsPvPDungeon;
        private bool _ShowOnceMore;//是否显示

        private bool _ShowNextDungeonBtn;
        private bool _ShowOnceMoreBtn;
        private bool _ShowLeaveDungeonBtn;

        public DungeonSheet()
        {
        }

        public int GetDungeonMaxTimes()
        {
            // A missing Counter gives 0 here and from GetDungeonCounterType.
            if (m2Dungeno.Counter == null)
            {
                return 0;
            }
            return m2Dungeno.Counter.maxTimes;
        }

        public uint GetDungeonCounterType()
        {
            if (m2Dungeno.Counter == null)
            {
                return 0;
            }
            return m2Dungeno.Counter.counterType;
        }

        public DfnCostOne[] GetCostList()
        {
            if (m2Dungeno.CostList == null)
            {
                return null;
            }
            return m2Dungeno.CostList;
        }

        public DfnGamble[] GetDfnGamble()
        {
            return m2Dungeno.Gamble == null ? null : m2Dungeno.Gamble;
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            // Only fills the record; the cached flags and lists come from BuildSheet.
            m2Dungeno.Serial(ref memStream);
            AfterSerial(); 
            return true;
        }


        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Dungeon;

            // String flags are converted once here by SheetSerialCommon.StringToBoolean, and the
            // bool properties below only return these cached results.
            _NeedUnLock = SheetSerialCommon.StringToBoolean(m2Dungeno.NeedUnlock);
            _HideShortCut = SheetSerialCommon.StringToBoolean(m2Dungeno.HideShortCut);
            _IsPvPDungeon = SheetSerialCommon.StringToBoolean(m2Dungeno.IsPvPDungeon);
            // A fresh list is made on every build. RewardShowItem0 to 3 are added in slot order
            // and empty slots are skipped, so list positions need not match slot numbers: slots
            // "", "x", "y", "" give ["x", "y"]. Without RewardConfig the list is empty, not null.
            _RewardShowItemsSheetName = new List<string>();
            if (m2Dungeno.RewardConfig != null)
            {
                if (!string.IsNullOrEmpty(m2Dungeno.RewardConfig.RewardShowItem0))
                {
                    _RewardShowItemsSheetName.Add(m2Dungeno.RewardConfig.RewardShowItem0);
                }
                if (!string.IsNullOrEmpty(m2Dungeno.RewardConfig.RewardShowItem1))
                {
                    _RewardShowItemsSheetName.Add(m2Dungeno.RewardConfig.RewardShowItem1);
                }
                if (!string.IsNullOrEmpty(m2Dungeno.RewardConfig.RewardShowItem2))
                {
                    _RewardShowItemsSheetName.Add(m2Dungeno.RewardConfig.RewardShowItem2);
                }
                if (!string.IsNullOrEmpty(m2Dungeno.RewardConfig.RewardShowItem3))
                {
                    _RewardShowItemsSheetName.Add(m2Dungeno.RewardConfig.RewardShowItem3);
                }
            }

            if (!string.IsNullOrEmpty(m2Dungeno.SpriteLocationPosition))
            {
                 // Expects colon-separated integers. Fewer than two parts leaves _LocalPosition
                 // unchanged, and parts beyond the third are ignored: "10:20" gives [10, 20, 0] on
                 // a fresh sheet, and "1:2:3:4" gives [1, 2, 3].
                 string[] temp = m2Dungeno.SpriteLocationPosition.Split(':');
                 if (temp.Length >= 2)
                 {
                     try
                     {
                         for (int i = 0; i < temp.Length && i < LocalPosition.Length; ++i) 
                         {
                             // A part that fails to parse throws out of the whole loop. Parts
                             // before it are already stored and the rest keep their old values, so
                             // "10:x:5" gives [10, 0, 0] on a fresh sheet. The exception message
                             // is logged rather than rethrown.
                             LocalPosition[i] = Convert.ToInt32(temp[i]);
                         }
                     }
                     catch (Exception ex)
                     {
                         // 查bug  策划给了个错误的数据
                         Common.DebugLog.LogException(ex.Message.ToString());
                     }
                 }
            }
     
            _ShowOnceMore = SheetSerialCommon.StringToBoolean(m2Dungeno.IsShowOnceMore);
            _ShowNextDungeonBtn = SheetSerialCommon.StringToBoolean(m2Dungeno.IsShowNextDungeonBtn);
            _ShowOnceMoreBtn = SheetSerialCommon.StringToBoolean(m2Dungeno.IsShowOnceMoreBtn);
            _ShowLeaveDungeonBtn = SheetSerialCommon.StringToBoolean(m2Dungeno.IsShowLeaveDungeonBtn);

            return true;
        }

        public string Name
        {
            get
            {
                return m2Dungeno.UIName; 
            }
        }
      
        public string Description
        {
            get 
            {
                return m2Dungeno.Description; 
            }
        }

        public int LevelValue
        {
            get 
            {
                return m2Dungeno.LevelDesc; 
            }
        }

        public int RewardExp
        {
            get 
            {
                // Returns 0 when RewardConfig is missing.
                if (m2Dungeno.RewardConfig != null)
                {
                    return m2Dungeno.RewardConfig.ExpReward;
                }
                return 0;
            }
        }

        public string BackgroundPic
        {
            get 
            {
                return m2Dungeno.BackgroundPic;
            }
        }

        public bool NeedUnlock
        {
            get
            {
                return _NeedUnLock;
            }
        }

        public bool HideShortCut
        {
            get
            {
                return _HideShortCut;
            }
        }

        public List<string> mRewardShowItemsSheetName
        {
            get
            {
                return _RewardShowItemsSheetName;
            }
        }

        public string RecommendDescription
        {
            get
            {
                return m2Dungeno.RecommendDescription;
            }
        }

        public string SpecialPropertyDescription
        {
            get 
            {
                return m2Dungeno.SpecialPropertyDescription;
            }
        }

        public bool IsPvPDungeon
        {
            get
            {
                return _IsPvPDungeon;
            }
        }

        public bool IsShowOnceMore
        {
            get
            {
                return _ShowOnceMore;
            }
        }

        public bool IsShowNextDungeonBtn
        {
            get
            {
                return _ShowNextDungeonBtn;
            }
        }

        public bool IsShowOnceMoreBtn
        {
            get
            {
                return _ShowOnceMoreBtn;
            }
        }

        public bool IsShowLeaveDungeonBtn
        {
            get
            {
                return _ShowLeaveDungeonBtn;
            }
        }

        public int PlayTimeLimit
        {
            get 
            {
                // Zero when the dungeon has no AIConfig block.
                if (m2Dungeno.AIConfig != null)
                {
                    return m2Dungeno.AIConfig.PlayTimeLimit;
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns the array itself rather than a copy, so a caller's writes are seen by every
        /// later caller.
        /// </summary>
        public int[] LocalPosition
        {
            get 
            {
                return _LocalPosition;
            }
        }

        public List<DfnRewardItem> GetRewardsByRole(Common.ERole role)
        {
            if (m2Dungeno == null)
            {
                return null;
            }

            DfnFirstReward dfnFirstReward = m2Dungeno.FirstReward;
            // Without FirstReward the result is null rather than an empty list.
            if (dfnFirstReward == null)
            {
                return null;
            }

            // A new list on every call, with role rewards first and common rewards after. Array
            // elements are added as they are, nulls included.
            List<DfnRewardItem> list = new List<DfnRewardItem>();

            DfnRewardItem[] rewards = null;
            // Roles other than these six get no role-specific entries, only the common rewards
            // added next.
            switch (role)
            {
                case Common.ERole.TianMen: rewards = dfnFirstReward.mTianMenRewards; break;
                case Common.ERole.BaiCao: rewards = dfnFirstReward.mBaiCaoRewards; break;
                case Common.ERole.MiaoYin: rewards = dfnFirstReward.mMiaoYinRewards; break;
                case Common.ERole.LingYun: rewards = dfnFirstReward.mLingYunRewards; break;
                case Common.ERole.DianCang: rewards = dfnFirstReward.mDianCangRewards; break;
                case Common.ERole.QiXia: rewards = dfnFirstReward.mQiXiaRewards; break;
            }
            if (rewards != null)
            {
                for (int i = 0; i < rewards.Length; ++i)
                {
                    list.Add(rewards[i]);
                }
            }

            rewards = dfnFirstReward.mCommonRewards;
            if (rewards != null)
            {
                for (int i = 0; i < rewards.Length; ++i)
                {
                    list.Add(rewards[i]);
                }
            }

            return list;
        }

        public Common.TDungeonType GetDungeonType()
        {
            Common.TDungeonType type = Common.TDungeonType.Unknown;
            try
            {
               // Enum.Parse is case-sensitive and also accepts a numeric string, even one no
               // member has. A null, empty or unknown name throws, and the method falls back to
               // Unknown.
               type = (Common.TDungeonType)Enum.Parse(typeof(Common.TDungeonType), m2Dungeno.DungeonType);
            }
            catch (Exception)
            {

            }

            return type;
        }

        public int GetAccessRushCost(int mstar)
        {
            // mstar indexes AccessRush directly. Without AccessRush, or with mstar outside 0 to
            // Length - 1, the cost defaults to 1, not 0.
            if (m2Dungeno.AccessRush != null && mstar < m2Dungeno.AccessRush.Length && mstar >= 0)
            {
                 return m2Dungeno.AccessRush[mstar].cost;
            }

            return 1;
        }

        public int GetDungeonGold()
        {
            if (m2Dungeno == null)
            {
                return 0;
            }

            return m2Dungeno.DungeonGold;
        }

        public int GetDungeonExp()
        {
            if (m2Dungeno == null)
            {
                return 0;
            }

            return m2Dungeno.DungeonExp;
        }

        /// <summary>
        /// 获取评星相关信息
        /// </summary>
        public DfnDungeonStar[] GetStarInfo()
        {
            if (m2Dungeno == null)
            {
                return null;
            }

            return m2Dungeno.starInfo;
        }

        public int PayRespawnLimit()
        {
            if (m2Dungeno == null)
            {
                return 0;
            }

            return m2Dungeno.PayRespawnLimit;
        }

        public uint NeedQuestId()
        {
            if (m2Dungeno == null)
            {
                return 0;
            }
            return (uint)m2Dungeno.QuestId;
        }
    }
}
