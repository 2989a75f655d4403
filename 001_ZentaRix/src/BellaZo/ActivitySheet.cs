/*
 * Exposes one activity record as a sheet. Serial reads the DfnActivity and calls AfterSerial, and
 * BuildSheet sets the sheet type. Most getters return one field. A few derive values:
 * GetOpenWeekDay parses a comma list, the start and end time getters fall back to 0,
 * GetCost2GroupMeet indexes a cost table with an int.MaxValue sentinel, and GetKeySheet resolves
 * the key through the SheetManager singleton.
 */
using System;
using System.Collections.Generic;
using Common;
using ZenraLix;

namespace BellaZo
{
    public class ActivitySheet : EntitySheet
    {
        DfnActivity mActivity = new DfnActivity();

        public override bool Serial(ref MemStream memStream)
        {
            mActivity.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Activity;

            return true;
        }

        public string GetActivityName()
        {
            return mActivity.Name;
        }

        public string GetMainRewardDes()
        {
            return mActivity.MainRewardDes;
        }

        public string GetBackgroudPic()
        {
            return mActivity.BackgroundPic;
        }

        /// <summary>
        /// Returns 0 when the record has no ExpActivity block. The float literal is widened to
        /// double.
        /// </summary>
        public double GetActivityFactor()
        {
            if (mActivity.ExpActivity == null)
            {
                return 0.0f;
            }
            return mActivity.ExpActivity.Factor;
        }

        public uint GetShowTab()
        {
            return mActivity.ShowTab;
        }

        public uint GetShowSeekDgTab()
        {
            return mActivity.ShowSeekDgTab;
        }

        public string GetDesStr()
        {
            return mActivity.Description;
        }

        //副本消耗的耐力
        public int GetEnergyNeeed()
        {
            return mActivity.Energy;
        }

        //副本消耗活力
        public int GetActivityNeed()
        {
            return mActivity.Activity;
        }

        //建议战力
        public int GetRecommendPower()
        {
            return mActivity.RecommendPower;
        }

        //扫荡获得经验
        public int GetClearanceExp()
        {
            return mActivity.ClearanceExp;
        }

        public string GetAtlas()
        {
            return mActivity.Atlas;
        }

        public string GetIcon()
        {
            return mActivity.Icon;
        }

        public string GetRewards()
        {
            return mActivity.Rewards;
        }

        public int GetMaxTimes()
        {
            return mActivity.Record.Times;
        }

        public int GetOpenLevel()
        {
            return mActivity.OpenLevel;
        }

        /// <summary>
        /// Returns null when the field is empty. Otherwise it returns the values between 0 and 6 in
        /// written order, skipping blanks, non-numbers and out-of-range items, and keeping
        /// duplicates. For example, "1,3,,9,x,0" gives [1,3,0], and "9" gives an empty list, so
        /// callers must handle both null and empty.
        /// </summary>
        public List<int> GetOpenWeekDay()
        {
            // 7 is only the starting capacity. Duplicate entries can grow the list past it.
            List<int> weekDayList = new List<int>(7);
            string strWeekDay = mActivity.OpenWeekDay;
            if (string.IsNullOrEmpty(strWeekDay))
            {
                return null;
            }
            string[] arr = strWeekDay.Split(',');
            if (arr == null)
            {
                return null;
            }
            string strTmp = string.Empty;
            int nTmp = -1;
            for (int i = 0; i < arr.Length; ++i)
            {
                strTmp = arr[i];
                if (string.IsNullOrEmpty(strTmp))
                {
                    continue;
                }
                if (!Int32.TryParse(strTmp, out nTmp))
                {
                    continue;
                }
                if (nTmp >= 0 && nTmp <= 6)
                {
                    weekDayList.Add(nTmp);
                }
            }
            return weekDayList;
        }

        /// <summary>
        /// The four time getters return 0 when the time block is missing, which callers cannot tell
        /// apart from a real 00:00.
        /// </summary>
        public int GetStartHour()
        {
            if (mActivity.StartTime == null)
            {
                return 0;
            }
            return mActivity.StartTime.Hour;
        }

        public int GetStartMinute()
        {
            if (mActivity.StartTime == null)
            {
                return 0;
            }
            return mActivity.StartTime.Minute;
        }

        public int GetEndHour()
        {
            if (mActivity.EndTime == null)
            {
                return 0;
            }
            return mActivity.EndTime.Hour;
        }

        public int GetEndMinute()
        {
            if (mActivity.EndTime == null)
            {
                return 0;
            }
            return mActivity.EndTime.Minute;
        }

        /// <summary>
        /// Looks up the item sheet named by Key each call. What comes back for an unknown key
        /// depends on SheetManager.
        /// </summary>
        public ItemSheet GetKeySheet()
        {
            return T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(mActivity.Key);
        }

        public string GetKey()
        {
            return mActivity.Key;
        }

        /// <summary>
        /// Unchecked cast: a number with no matching member still yields an EActivityType value.
        /// </summary>
        public EActivityType GetActivityType()
        {
            return (EActivityType)mActivity.ActivityType;
        }

        public EBattleShowType GetBattleShowType()
        {
            return (EBattleShowType)mActivity.BattleShowType;
        }
        

        /// <summary>
        /// GroupLevel indexes CostListEx directly. With 3 entries, level 1 returns
        /// CostListEx[1].Count. Level 3, level -1, a missing list or a null entry returns
        /// int.MaxValue, so any "have at least the cost" comparison fails.
        /// </summary>
        public int GetCost2GroupMeet(int GroupLevel)
        {
            if (mActivity == null || mActivity.CostListEx == null)
            {
                return int.MaxValue;
            }

            if (GroupLevel >= mActivity.CostListEx.Length || GroupLevel < 0)
            {
                return int.MaxValue;
            }

            DfnCost cost = mActivity.CostListEx[GroupLevel];
            if (cost == null)
            {
                return int.MaxValue;
            }

            return cost.Count;
        }

        public DfnCost[] GetCostListEx()
        {
            return mActivity.CostListEx;
        }

        public int GetSortWeight()
        {
            return mActivity.SortWeight;
        }

        public int GetConsumeType()
        {
            return mActivity.ConsumeType;
        }

        public int GetActivityId()
        {
            return mActivity.Id;
        }

        public string GetOpenTime()
        {
            return mActivity.OpenTime;
        }

        public string GetOpenUIArgs()
        {
            return mActivity.OpenUIArgs;
        }

        public DfnCost[] GetOpenCostList()
        {
            return mActivity.OpenCostList;
        }

        public int GetIsCanSpan()
        {
            return mActivity.IsCanSpan;
        }
    }
}
