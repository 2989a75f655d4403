/*
 * Holds one reward item list definition read from a memory stream, tags its sheet type in
 * BuildSheet, and hands the reward item array to callers through GetItemList.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 奖励物品充值厉害保存sheets
    /// 冲2000送宠物
    /// </summary>
    public class ItemListSheet : EntitySheet
    {
        DfnItemList m2ItemList = new DfnItemList();

        /// <summary>
        /// 序列化
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2ItemList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_ItemList;
            return true;
        }

        public DfnRewardItem[] GetItemList()
        {
            if (null == m2ItemList)
                return null;

            return m2ItemList.ItemList;
        }
    }
}
