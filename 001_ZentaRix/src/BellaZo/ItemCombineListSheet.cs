/*
 * Reads a combine table from a memory stream, and in BuildSheet copies each designer's show name
 * into a class-wide array indexed by designer ID. The array and the loaded flag are static, so
 * every instance of this class writes into the same table. A sheet built later overwrites any
 * names that share an ID.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 合并配方描述sheet ItemCombineList.fv3
    /// id一样的物品合并表
    /// </summary>
    public class ItemCombineListSheet : EntitySheet
    {
        DfnCombineTable m2CombineList = new DfnCombineTable();

        protected const int ItemCombineDesignerMaxCount = 512;

        /// <summary>
        /// 装备合成配方的显示名字
        /// </summary>
        protected static string[] mShowNameList = new string[ItemCombineDesignerMaxCount];

        protected static bool mIsLoaded = false;

        public override bool Serial(ref MemStream memStream)
        {
            m2CombineList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mIsLoaded = true;
            if (m2CombineList.EquipCombine == null)
                return true;

            for (int combineCount = m2CombineList.EquipCombine.Length, i = 0; i < combineCount; i++)
            {
                DfnCombineDesigner dfn = m2CombineList.EquipCombine[i];
                if (dfn == null)
                    continue;

                // IDs outside 0 to 511 are dropped; for example a designer with ID 600 adds no
                // name.
                if (0 <= dfn.ID && dfn.ID < ItemCombineDesignerMaxCount)
                    mShowNameList[dfn.ID] = dfn.ShowName;
            }
            return true;
        }
    }
}
