/*
 * Holds a pair of signed bounds. Serial moves MaxValue before MinValue, so the stream stores the
 * upper bound first.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMWPropertyRange : SheetDfn 
    {
        public int MaxValue;
        public int MinValue;

        public DfnMWPropertyRange()
        {

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref MaxValue);
            SheetSerialCommon.SerialInt32(ref memStream, ref MinValue);
        }
    }
}
