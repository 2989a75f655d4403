/*
 * Wraps a DfnVipLimitTable whose Table array is indexed directly by VIP level; no BuildSheet
 * override is declared here.
 */
using ZenraLix;

namespace BellaZo
{
    public class VipLimitTableSheet : EntitySheet
    {
        private DfnVipLimitTable m2VipLimitTable = new DfnVipLimitTable();

        public VipLimitTableSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2VipLimitTable.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        public DfnVipLimit[] Table
        {
            get { return m2VipLimitTable.Table; }
        }

        public DfnVipLimit GetCurVipListDfn(int vipLevel)
        {
            DfnVipLimit[] limitArray = m2VipLimitTable.Table;
            // Level n reads Table[n], so level 0 is the first row. A missing table, or a level at
            // or beyond the length, returns null.
            if (limitArray == null || vipLevel >= limitArray.Length)
            {
                return null;
            }

            return limitArray[vipLevel];
        }
    }
}
