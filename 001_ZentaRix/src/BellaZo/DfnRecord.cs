/*
 * Holds two signed values, Times then RefreshCycle, which Serial moves in that order and callers
 * read from the public fields.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnRecord : SheetDfn
    {
        public int Times;
        public int RefreshCycle;

        public DfnRecord()
        { 

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref Times);
            SheetSerialCommon.SerialInt32(ref memStream, ref RefreshCycle);
        }
    }
}
