/*
 * Holds one gem rule definition read from a memory stream and offers lookups into its six rule
 * tables: composition, inlay, hole opening, removal, transformation and slot location. Each lookup
 * is a linear scan that returns null for a null table, skips null entries, and returns the first
 * entry whose key matches, or null when none does. Four tables are keyed by gem level; hole
 * opening is keyed by an index and location by gem slot type.
 */
using Common;
using ZenraLix;
using UnityEngine;

namespace BellaZo
{
    public class GemRuleSheet : EntitySheet
    {
        DfnGemRule mDfnGemRule = new DfnGemRule();

        public GemRuleSheet()
        { 
        
        }

        public override bool Serial(ref MemStream memStream)
        {
            mDfnGemRule.Serial(ref memStream);
            return true;
        }

        /// <summary>
        /// 获取镶嵌配置
        /// </summary>
        public DfnGemCompose GetGemCompose(int level)
        {
            if (null == mDfnGemRule.gemComposeList)
                return null;

            // With duplicate levels in the table, only the earliest entry is ever found.
            for (int i = 0; i < mDfnGemRule.gemComposeList.Length; ++i)
            {
                DfnGemCompose temp = mDfnGemRule.gemComposeList[i];
                if (null != temp && temp.level == level)
                    return temp;
            }

            return null;
        }

        /// <summary>
        /// 获取镶嵌配置
        /// </summary>
        public DfnGemEnchase GetDfnGemEnchase(int level)
        {
            if (null == mDfnGemRule.gemEnchaseList)
                return null;

            for (int i = 0; i < mDfnGemRule.gemEnchaseList.Length; ++i)
            {
                DfnGemEnchase temp = mDfnGemRule.gemEnchaseList[i];
                if (null != temp && temp.level == level)
                    return temp;
            }

            return null;
        }

        /// <summary>
        /// 获取开孔配置
        /// </summary>
        public DfnGemExcavate GetDfnGemExcavate(int index)
        {
            // Keyed by hole index rather than by level; for example index 2 matches the entry
            // whose index field is 2.
            if (null == mDfnGemRule.gemExcavateList)
                return null;

            for (int i = 0; i < mDfnGemRule.gemExcavateList.Length; ++i)
            {
                DfnGemExcavate temp = mDfnGemRule.gemExcavateList[i];

                if (null != temp && temp.index == index)
                    return temp;
            }

            return null;
        }

        /// <summary>
        /// 获取摘除配置
        /// </summary>
        public DfnGemRemove GetDfnGemRemove(int level)
        {
            if (null == mDfnGemRule.gemRemoveList)
                return null;

            for (int i = 0; i < mDfnGemRule.gemRemoveList.Length; ++i)
            {
                DfnGemRemove temp = mDfnGemRule.gemRemoveList[i];

                if (null != temp && temp.level == level)
                    return temp;
            }

            return null;
        }

        /// <summary>
        /// 获取转化配置
        /// </summary>
        public DfnGemTransform GetDfnGemTransform(int level)
        {
            if (null == mDfnGemRule.gemTransformList)
                return null;

            for (int i = 0; i < mDfnGemRule.gemTransformList.Length; ++i)
            {
                DfnGemTransform temp = mDfnGemRule.gemTransformList[i];

                if (null != temp && temp.level == level)
                    return temp;
            }

            return null;
        }

        /// <summary>
        /// 获取位置配置
        /// </summary>
        public DfnGemLocation GetDfnGemLocation(Common.TGemSlotType gemSlotType)
        {
            // Matches on the slot type; a slot type with no configured entry returns null.
            if (null == mDfnGemRule.gemLocationList)
                return null;

            for (int i = 0; i < mDfnGemRule.gemLocationList.Length; ++i)
            {
                DfnGemLocation temp = mDfnGemRule.gemLocationList[i];

                if (null != temp && temp.gemSlotType == gemSlotType)
                    return temp;
            }

            return null;
        }
    }

}
