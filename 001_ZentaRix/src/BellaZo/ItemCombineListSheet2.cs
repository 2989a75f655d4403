/*
 * Reads a second combine table, fills a static designer-name table indexed by ID in BuildSheet,
 * and serves those names through the static GetShowNameByID. The static array and flag are
 * declared in this class, so they are separate from those of ItemCombineListSheet. GetCombineList
 * returns the table's designer array as read.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 合并配方描述sheet ItemCombineList2.fv3
    /// items的合并表
    /// </summary>
    public class ItemCombineListSheet2 : EntitySheet
    {
        DfnCombineTable2 m2CombineList = new DfnCombineTable2();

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
            // Set before the null check, so an empty table still counts as loaded, and
            // GetShowNameByID will not request the sheet again.
            mIsLoaded = true;
            if (m2CombineList.EquipCombine == null)
                return true;

            for (int combineCount = m2CombineList.EquipCombine.Length, i = 0; i < combineCount; i++)
            {
                DfnCombineDesigner2 dfn = m2CombineList.EquipCombine[i];
                if (dfn == null)
                    continue;

                if (0 <= dfn.ID && dfn.ID < ItemCombineDesignerMaxCount)
                    mShowNameList[dfn.ID] = dfn.DesignerName;
            }
            return true;
        }

        /// <summary>
        /// 根据合并ID，取得显示用的物品名称（建议外部最好不要使用）
        /// </summary>
        public static string GetShowNameByID(int id)
        {
            if (!mIsLoaded)
            {
                // While nothing has been built, the sheet named in the client settings is
                // requested from the sheet manager. The returned sheet is discarded, so only the
                // side effect of the request matters here.
                string sheetName = xyjClient.Setting.CombineList2Name;
                T3GameClient.Singleton<SheetManager>.GetInstance().
                    GetSheetByName(sheetName);
            }

            if(0 > id || id >= ItemCombineDesignerMaxCount)
                return string.Empty;

            // An in-range ID that no designer filled returns null, not an empty string.
            return mShowNameList[id];
        }

        /// <summary>
        /// 获得合并列表
        /// </summary>
        public DfnCombineDesigner2[] GetCombineList()
        {
            if (null == m2CombineList)
                return null;

            return m2CombineList.EquipCombine;
        }
    }
}
