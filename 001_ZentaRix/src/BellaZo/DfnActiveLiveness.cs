/*
 * Holds one row of level-banded liveness values read through the sheet serializer. Serial moves
 * four numbers in a fixed order, and the read-only properties return them unchanged.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnActiveLiveness : SheetDfn
    {
        private int _StartLevel;
        private int _EndLevel;
        private uint _MaxLiveness;
        private uint _SingleLiveness;

        public DfnActiveLiveness()
        { }

        /// <summary>
        /// Passes each field by reference in stream order: the two signed level bounds, then the
        /// two unsigned liveness values. Reordering these calls shifts which stream value lands in
        /// which field.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _StartLevel);
            SheetSerialCommon.SerialInt32(ref memStream, ref _EndLevel);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _MaxLiveness);
            SheetSerialCommon.SerialUInt32(ref memStream, ref _SingleLiveness);
        }

        public int StartLevel
        {
            get { return _StartLevel; }
        }

        public int EndLevel
        {
            get { return _EndLevel; }
        }

        public uint MaxLiveness
        {
            get { return _MaxLiveness; }
        }

        public uint SingleLiveness
        {
            get { return _SingleLiveness; }
        }
    }
}
