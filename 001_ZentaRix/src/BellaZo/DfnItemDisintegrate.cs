/*
 * Reads two integers, a disintegration cost and then a produced amount, in that order, and returns
 * each unchanged. Both stay 0 until Serial runs.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItemDisintegrate : SheetDfn
    {
        private int _DisCost;
        private int _DisZQProduce;

        public DfnItemDisintegrate()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisCost);
            SheetSerialCommon.SerialInt32(ref memStream, ref _DisZQProduce);
        }
        public int DisCost
        {
            get { return _DisCost; }
        }

        public int DisZQProduce
        {
            get { return _DisZQProduce; }
        }

    }
}
