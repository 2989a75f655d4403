/*
 * Defines one purchase rule for a mount form as two Int32 values, a validity period and then a
 * cost, which Serial visits in that order and the getters return unchanged.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMountShowBuyRuler : SheetDfn
    {
        private int mIndate;//有效期
        private int mCost;//钞票
        public DfnMountShowBuyRuler()
        {
        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref mIndate);
            SheetSerialCommon.SerialInt32(ref memStream, ref mCost);
        }

        public int Indate
        {
            get { return mIndate; }
        }

        public int Cost
        {
            get { return mCost; }
        }
    }
}
