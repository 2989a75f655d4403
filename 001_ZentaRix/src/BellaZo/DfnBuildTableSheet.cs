/*
 * Wraps a table of group buildings read from the stream and answers queries per building and per
 * level. Index-based getters use IsFailed to guard against a missing list, an out-of-range index
 * or a null entry, and return an empty string or UnKnow when it fails. Queries by type and level
 * scan for the first building whose BuildingType equals the requested type and read its cost,
 * benefit or love-tree reward arrays. They return int.MaxValue when nothing matches, and
 * GetTotalProduce returns int.MinValue for a bad level. GetBuildCost, GetProduceDesc and
 * GetTreeReward index their arrays by level itself, while GetProduce indexes by level minus one.
 */
using System.Collections.Generic;
using Common;

namespace BellaZo
{
    public class DfnBuildTableSheet : EntitySheet
    {
        //家族树相关
        private uint treeRewardItmCount = xyjClient.Setting.LoveTreeRewardItmCount;
        /// <summary>
        /// These strings and treeRewardItmCount above are copied from xyjClient.Setting when the
        /// sheet is constructed, so later reassignments of the setting are not seen.
        /// </summary>
        public string expStr = xyjClient.Setting.LoveTreeExpStr;
        public string moneyStr = xyjClient.Setting.LoveTreeMoneyStr;
        public string zhengqiStr = xyjClient.Setting.LoveTreeZhengqiStr;

        DfnBuildTable m2DfnBuildTable = new DfnBuildTable();

        public DfnBuildTableSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            // A null stream returns false before anything is read; this is the only case in which
            // Serial reports failure.
            if(memStream == null)
            {
                return false;
            }
            m2DfnBuildTable.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_GroupBuilding;
            return true;
        }

        public int GetBuildingCount()
        {
            if(m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return 0;
            }

            // Null entries are counted too, so an index below this count can still fail IsFailed.
            return m2DfnBuildTable.List.Length;
        }

        public DfnGroupBuilding GetBuilding(int index)
        {
            if(m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return null;
            }

            // Unlike the named getters, this checks only the range, so it can return a null entry.
            if (IsNotInArrange(index))
            {
                return null;
            }

            return m2DfnBuildTable.List[index];
        }

        private bool IsNotInArrange(int index)
        {
            if (m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return true;
            }

            // Valid indexes run from 0 to Length - 1, so an empty list rejects every index.
            if (index > (m2DfnBuildTable.List.Length - 1) || index < 0)
            {
                return true;
            }

            return false;
        }

        private bool IsNull(int index)
        {
            if (m2DfnBuildTable == null ||
                m2DfnBuildTable.List == null ||
                index >= m2DfnBuildTable.List.Length ||
                m2DfnBuildTable.List[index] == null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Combines the range and null checks; IsNotInArrange runs first, so IsNull never sees a
        /// negative index.
        /// </summary>
        private bool IsFailed(int index)
        {
            if (IsNotInArrange(index))
            {
                return true;
            }
            if (IsNull(index))
            {
                return true;
            }
            return false;
        }

        //名字
        public string GetName(int index)
        {
            if (IsFailed(index))
            {
                return string.Empty;
            }

            return m2DfnBuildTable.List[index].Name;
        }

        //资源图集
        public string GetAtlas(int index)
        {
            if (IsFailed(index))
            {
                return string.Empty;
            }

            return m2DfnBuildTable.List[index].Atlas;
        }

        //图标名称
        public string GetSprite(int index)
        {
            if (IsFailed(index))
            {
                return string.Empty;
            }

            return m2DfnBuildTable.List[index].Sprite;
        }

        //描述文本
        public string GetDesc(int index)
        {
            if (IsFailed(index))
            {
                return string.Empty;
            }

            return m2DfnBuildTable.List[index].Description;
        }

        //建筑类型
        public EGroupBuildingType GetBuildingType(int index)
        {
            if (IsFailed(index))
            {
                return EGroupBuildingType.UnKnow;
            }
            // BuildingType values outside 0 to 4 map to UnKnow instead of being cast to an
            // undefined enum value.
            if(!IsNiceType(m2DfnBuildTable.List[index].BuildingType))
            {
                return EGroupBuildingType.UnKnow;
            }
            return (EGroupBuildingType)m2DfnBuildTable.List[index].BuildingType;
        }

        private bool IsNiceType(int type)
        {
            if (type < 0 || type > 4)
            {
                return false;
            }
            return true;
        }

        //升级所需金额
        public int GetBuildCost(EGroupBuildingType type, uint level)
        {
            if (m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return int.MaxValue;
            }
            if (level < 1 && level > 9)
            {
                return int.MaxValue;
            }
            // Returns the first building of this type that has a cost entry at index level. The
            // level is not shifted, so level 1 reads BuildingCosts[1].
            for (int i = 0; i < m2DfnBuildTable.List.Length; ++i)
            {
                if (m2DfnBuildTable.List[i] != null && 
                    m2DfnBuildTable.List[i].BuildingCosts != null &&
                    level < m2DfnBuildTable.List[i].BuildingCosts.Length &&
                    m2DfnBuildTable.List[i].BuildingCosts[level] != null &&
                    m2DfnBuildTable.List[i].BuildingType == (int)type)
                {
                    return m2DfnBuildTable.List[i].BuildingCosts[level].Count;
                }
            }
            return int.MaxValue;
        }

        //升级前的描述文本  每日加成
        public string GetProduceDesc(EGroupBuildingType type, uint level)
        {
            if (level >= xyjClient.Setting.MaxGroupLevel)
            {
                return string.Empty;
            }
            if (m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return string.Empty;
            }
            // Indexes BuildingBenifits by level directly and returns its Item text, whereas
            // GetProduce reads entry level - 1 for the same level. GetProduceDesc(t, 2) reads
            // [2].Item, while GetProduce(t, 2) reads [1].Count.
            for (int i = 0; i < m2DfnBuildTable.List.Length; ++i)
            {
                if (m2DfnBuildTable.List[i] != null &&
                    m2DfnBuildTable.List[i].BuildingBenifits != null &&
                    level < m2DfnBuildTable.List[i].BuildingBenifits.Length &&
                    m2DfnBuildTable.List[i].BuildingBenifits[level] != null &&
                    m2DfnBuildTable.List[i].BuildingType == (int)type)
                {
                    return m2DfnBuildTable.List[i].BuildingBenifits[level].Item;
                }
            }
            return string.Empty;
        }

        //每日加成
        public int GetProduce(EGroupBuildingType type, uint level)
        {
            // Because level is unsigned, level 0 wraps upgrade to uint.MaxValue, which fails the
            // MaxGroupLevel check and returns int.MaxValue.
            uint upgrade = level - 1; //m2DfnBuildTable是从0级开始的
                if (upgrade < 0 || upgrade >= xyjClient.Setting.MaxGroupLevel)
                {
                    return int.MaxValue;
                }
            if (m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return int.MaxValue;
            }
            for (int i = 0; i < m2DfnBuildTable.List.Length; ++i)
            {
                if (m2DfnBuildTable.List[i] != null &&
                    m2DfnBuildTable.List[i].BuildingBenifits != null &&
                    upgrade < m2DfnBuildTable.List[i].BuildingBenifits.Length &&
                    m2DfnBuildTable.List[i].BuildingBenifits[upgrade] != null &&
                    m2DfnBuildTable.List[i].BuildingType == (int)type)
                {
                    return m2DfnBuildTable.List[i].BuildingBenifits[upgrade].Count;
                }
            }
            return int.MaxValue;
        }

        //总加成
        public int GetTotalProduce(EGroupBuildingType type, uint level)
        {
            // A level outside 1 to MaxGroupLevel gives int.MinValue, unlike the int.MaxValue that
            // GetProduce returns on a miss.
            if (level < 1 || level > xyjClient.Setting.MaxGroupLevel)
            {
                return int.MinValue;
            }

            int totoalProduce = 0;

            // Sums the produce for levels 1 up to level, with each GetProduce call scanning on its
            // own; level 3 gives BuildingBenifits[0] + [1] + [2].
            for (uint i = 1; i <= level; ++i)
            {
                 totoalProduce += GetProduce(type, i);
            }
            return totoalProduce;
        }

        public int GetTreeReward(EGroupBuildingType type, uint level, int index, string itemType)
        {
            if (m2DfnBuildTable == null || m2DfnBuildTable.List == null)
            {
                return int.MaxValue;
            }

            // index may equal treeRewardItmCount. The ItemList length check in the loop then
            // decides whether that slot exists.
            if (index < 0 || index > treeRewardItmCount)
            {
                return int.MaxValue;
            }

            // The same 0 to 4 range that IsNiceType accepts.
            if (type < 0 || (int)type > 4)
            {
                return int.MaxValue;
            }

            for (int i = 0; i < m2DfnBuildTable.List.Length; ++i)
            {
                if (m2DfnBuildTable.List[i] != null &&
                    m2DfnBuildTable.List[i].LoveTreeRewardList != null &&
                    level < m2DfnBuildTable.List[i].LoveTreeRewardList.Length &&
                    m2DfnBuildTable.List[i].LoveTreeRewardList[level] != null &&
                    m2DfnBuildTable.List[i].LoveTreeRewardList[level].ItemList != null &&
                    index < m2DfnBuildTable.List[i].LoveTreeRewardList[level].ItemList.Length &&
                    m2DfnBuildTable.List[i].LoveTreeRewardList[level].ItemList[index] != null &&
                    m2DfnBuildTable.List[i].BuildingType == (int)type)
                {
                    string item = m2DfnBuildTable.List[i].LoveTreeRewardList[level].ItemList[index].Item;
                    // The search stops at the first building whose slot exists. If that slot's
                    // item name differs from itemType the result is int.MaxValue, even when a
                    // later building of the same type would match.
                    if (itemType != item)
                    {
                        return int.MaxValue;
                    }
                    return m2DfnBuildTable.List[i].LoveTreeRewardList[level].ItemList[index].Count;
                }
            }
            return int.MaxValue;
        }
    }
}
