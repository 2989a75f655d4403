/*
 * Wraps one exchange-list definition read from a memory stream and answers lookups keyed by an
 * item sheet name. Serial fills the definition and BuildSheet tags the sheet type. Every query
 * keyed by name goes through getExchangeDfn, a linear search that returns the first entry whose
 * ItemSheet matches. A found entry gives fragment counts directly, resolves its special fragment
 * sheet name to a numeric ID through the sheet manager, or sums the player's bag and equipment
 * counts of its common fragments. A missing entry yields 0 or an empty string rather than null.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 兑换列表表 ExchangeSheetList.fv3
    /// 根据神魔特殊残片id 存储，某个宠物 某个强化等级的炼妖残片
    /// </summary>
    public class ExchangeSheetList : EntitySheet
    {
        DfnExchangeList m2ExchangeList = new DfnExchangeList();

        // 构造函数
        public ExchangeSheetList()
        { 
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2ExchangeList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_ExchangeList;
            return true;
        }

        public int GetExchangePetCount()
        {
            return m2ExchangeList.ExchangeList.Length;
        }

        /// <summary>
        /// nIndex is a position in the exchange list, not an ID; an out-of-range index and a null
        /// slot both give an empty string.
        /// </summary>
        public string GetItemSheet(int nIndex)
        {
            if (nIndex < 0 || nIndex >= GetExchangePetCount())
            {
                return string.Empty;
            }
            DfnExchange dfn = m2ExchangeList.ExchangeList[nIndex];
            if (null == dfn)
            {
                return string.Empty;
            }
            return dfn.ItemSheet;
        }

        public int GetExchangeDebrisCount(string itemName)
        {
            DfnExchange dfn = getExchangeDfn(itemName);
            if (null == dfn)
                return 0;

            return dfn.SpecialDebrisCount;
        }

        public int GetExchangeMinDebrisCount(string itemName)
        {
            DfnExchange dfn = getExchangeDfn(itemName);
            if (null == dfn)
                return 0;

            return dfn.SpecialDebrisMinCount;
        }

        public uint GetExchangeDebrisSheetId(string itemName)
        {
            DfnExchange dfn = getExchangeDfn(itemName);
            if (null == dfn)
                return 0;

            // A result of 0 means either no exchange entry for the name or no item sheet under its
            // special fragment sheet name, so callers cannot tell the two apart from the return
            // value.
            ItemSheet itemSheet
                = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(dfn.SpecialDebrisSheet);
            if(null == itemSheet)
                return 0;

            return itemSheet.sheetID.ID;
        }

        /// <summary>
        /// 获取某灵异武器碎片道具信息
        /// </summary>
        /// <param name="itemName">神器装备名字</param>
        /// <returns>碎片道具ID</returns>
        public uint GetMagicExchangeDebrisSheetId(string itemName)
        {
            DfnExchange dfn = getExchangeDfn(itemName);
            if (null == dfn)
                return 0;

            // Same lookup as GetExchangeDebrisSheetId, except that the fragment name is resolved
            // as a magic weapon fragment sheet instead of an item sheet.
            MagicWeaponDebrisSheet itemSheet
                = T3GameClient.Singleton<SheetManager>.GetInstance().GetMagicWeaponDebrisSheet(dfn.SpecialDebrisSheet);
            if (null == itemSheet)
                return 0;

            return itemSheet.sheetID.ID;
        }

        public uint GetCommonDebrisCount(string itemName)
        {
            DfnExchange dfn = getExchangeDfn(itemName);
            if (null == dfn)
                return 0;

            if (null == dfn.CommonDebris)
                return 0;

            // Sums the inventory count of every listed common fragment sheet; for example two
            // names held 3 and 5 times give 8. A total of zero or less returns 0, so the cast to
            // uint never sees a negative value.
            int debrisCount = 0;
            for (int i = 0; i < dfn.CommonDebris.Length; ++i)
            {
                string sheetName = dfn.CommonDebris[i];
                debrisCount += T3GameClient.Singleton<PlayerInvManager>.GetInstance().
                    GetItemCount(sheetName, TItemAssemble.enBagEquip, false);
            }

            if (debrisCount <= 0)
                return 0;

            return (uint)debrisCount;
        }

        /// <summary>
        /// Exact string comparison; null slots are skipped, and with duplicate names the earliest
        /// entry wins.
        /// </summary>
        private DfnExchange getExchangeDfn(string itemName)
        {
            for (int i = 0; i < m2ExchangeList.ExchangeList.Length; ++i)
            {
                DfnExchange dfn = m2ExchangeList.ExchangeList[i];
                if (null == dfn)
                    continue;

                if (dfn.ItemSheet == itemName)
                    return dfn;
            }
            return null;
        }
    }
}
