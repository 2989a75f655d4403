/*
 * Plain data holders for pet fostering: each foster type holds per-quality data with extra bonus
 * entries and primary and secondary cost items, and FosterItem.GetCostCount chooses a cost for a
 * given value.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;

namespace T3GameClient
{
    class TFosterProperty
    {
        public int mProbability = 0;  // 概率
        public int mValue = 0;        // 值
    }

    class RangeCost
    {
        public int _MinValue = 0;
        public int _MaxValue = 0;
        public int _CostCount = 0;
    }
    class FosterItem
    {
        public string mItemName = null;  // 消耗道具
        public int mCostCount = 0;                // 消耗数量
        public List<RangeCost> mLimitCostList = null;       // 限制消耗列表
        public int GetCostCount(int value)
        {
            // 没有限制消耗时
            if (null == mLimitCostList)
            {
                return mCostCount;
            }

            // Ranges are inclusive and checked in list order, so the earlier range wins on
            // overlaps. For example, [1,10] costing 2 and [10,20] costing 5 give 2 for value 10,
            // while a value outside every range, or a null list, gives mCostCount.
            for (int i = 0; i < mLimitCostList.Count; ++i)
            {
                RangeCost rCost = mLimitCostList[i];
                if (null == rCost)
                {
                    continue;
                }

                if (rCost._MaxValue >= value && value >= rCost._MinValue)
                {
                    return rCost._CostCount;
                }
            }

            return mCostCount;            
        }
    }
    class PetQuality
    {
        public Quality mQuality = Quality.Unknown;      // 品质 
        public List<TFosterProperty> mExtraPropertyList = new List<TFosterProperty>(); // 额外加成      
        public FosterItem mCostItem = null;              // 品阶提升普通消耗道具
        public FosterItem mSecondaryCost = null;         // 品阶提升次要消耗道具
    }

    class FosterInfo
    {
        public FosterType mFosterType = FosterType.TBreed_Unknown; // 培育类型
        public List<PetQuality> mPetQualityList = new List<PetQuality>(); // 品质数据   
    }
}
