/*
 * Holds an hour and a minute as two signed ints, which Serial moves in that order with no range
 * check on either value.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnTime : SheetDfn
    {
        public int Hour;
        public int Minute;

        public DfnTime()
        { 

        }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref Hour);
            SheetSerialCommon.SerialInt32(ref memStream, ref Minute);
        }
    }
}
