/*
 * Holds one double, Factor, which Serial moves through SerialDouble and callers read from the
 * public field.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnExpActivity : SheetDfn
    {
        public double Factor;

        public DfnExpActivity()
        { 

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialDouble(ref memStream, ref Factor);
        }
    }
}
