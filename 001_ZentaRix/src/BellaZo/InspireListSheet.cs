/*
 * Holds one inspire list definition read from a memory stream and answers questions about the
 * inspire options of a dungeon. Lookups take two steps: GetDungeonInspire finds the first entry
 * whose dungeon name matches, then GetInspireInfo picks an option by its position in that
 * dungeon's list. The price, currency and description getters all go through GetInspireInfo. They
 * return 0, None or an empty string when the dungeon or the option is missing.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    /// <summary>
    /// 鼓舞表 InspireInfo.fv3
    /// 根据副本名称 存储，不同等级该副本的属性加成
    /// </summary>
    public class InspireListSheet : EntitySheet
    {
        DfnInspireList m2InspireList = new DfnInspireList();

        // 构造函数
        public InspireListSheet()
        { 
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2InspireList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_InspireList;
            return true;
        }

        #region 鼓舞信息

        /// <summary>
        /// Number of inspire options for the dungeon; this is 0 both for an unknown dungeon and for
        /// a dungeon with no option list.
        /// </summary>
        public int GetDgInspireCount(string dgName)
        {
            DfnDungeonInspire dgInspire = GetDungeonInspire(dgName);
            if (null == dgInspire)
                return 0;

            if(null == dgInspire.InspireInfoList)
                return 0;

            return dgInspire.InspireInfoList.Length;
        }

        /// <summary>
        /// 获取加成信息的鼓舞价格字符串
        /// </summary>
        /// <param name="dgName">副本</param>
        /// <param name="index">加成id</param>
        /// <returns>文字</returns>
        public string GetInspirePriceText(string dgName, int index)
        {
            // Builds the displayed price from the option's money price and its consume type;
            // GetInspireConsumeType repeats the same lookup for the same dungeon and index.
            DfnInspire dgInspire = GetInspireInfo(dgName, index);
            if (null == dgInspire)
                return string.Empty;

            int price = dgInspire.MoneyPrice;
            Common.TConsumeType consumeType 
                = GetInspireConsumeType(dgName, index);
            return ClientRTextSupport.GetMoneyRTextEx(consumeType, price);
        }

        public int GetInspirePrice(string dgName, int index)
        {
            DfnInspire dgInspire = GetInspireInfo(dgName, index);
            if (null == dgInspire)
                return 0;

            int price = dgInspire.MoneyPrice;
            return price;
        }

        /// <summary>
        /// 获取加成信息的消费类型
        /// </summary>
        /// <param name="dgName">副本</param>
        /// <param name="index">加成id</param>
        /// <returns>TConsumeType</returns>
        public Common.TConsumeType GetInspireConsumeType(string dgName, int index)
        {
            DfnInspire dgInspire = GetInspireInfo(dgName, index);
            if (null == dgInspire)
                return Common.TConsumeType.None;
            // The option stores its currency as a currency item, which the money manager converts
            // into a consume type.
            return T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetConsumeTypeFromCurrencyItem(dgInspire.MoneyType);
        }

        public string GetInspireDescription(string dgName, int index)
        {
            DfnInspire dgInspire = GetInspireInfo(dgName, index);
            if (null == dgInspire)
                return string.Empty;

            return dgInspire.Description;
        }

        public DfnInspire GetInspireInfo(string dgName, int index)
        {
            DfnDungeonInspire dgInspire = GetDungeonInspire(dgName);
            if (null == dgInspire)
                return null;

            DfnInspire[] inspireInfoList = dgInspire.InspireInfoList;
            if (null == inspireInfoList)
                return null;
            // index is zero-based: with three options, 0 to 2 are valid and 3 returns null.
            if (index < 0 || index >= inspireInfoList.Length)
                return null;

            return inspireInfoList[index];
        }

        public DfnDungeonInspire GetDungeonInspire(string dgName)
        {
            DfnDungeonInspire[] inspireList = m2InspireList.InspireList;
            if (null == inspireList)
                return null;

            // Dungeon names are compared exactly; null slots are skipped, and with duplicate names
            // the earliest entry wins.
            for (int i = 0; i < inspireList.Length; ++i)
            {
                DfnDungeonInspire dgInspire = inspireList[i];
                if (null == dgInspire)
                    continue;

                if (dgInspire.DgName == dgName)
                    return dgInspire;
            }

            return null;
        }
        #endregion
    }
}
