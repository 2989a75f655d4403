/*
 * Reads two integers from the stream, a status and then a camp ID, and exposes them read-only.
 * Swapping the two calls would swap their values.
 */
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnCreatureGuardian : SheetDfn
    {
        private int _Status;
        private int _CampID;

        public DfnCreatureGuardian()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _Status);
            SheetSerialCommon.SerialInt32(ref memStream, ref _CampID);
        }

        public int Status
        {
            get { return _Status; }
        }

        public int CampID
        {
            get { return _CampID; }
        }

    }
}
