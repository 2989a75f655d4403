/*
 * Holds a start and end time pair as two strings. Serial moves them in that order, and the
 * properties return them as stored, with no KeyToValue lookup.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnActiveTime : SheetDfn
    {
        private string _StartTime;
        private string _EndTime;

        public DfnActiveTime()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _StartTime, true);
            SheetSerialCommon.SerialString(ref memStream, ref _EndTime, true);
        }

        public string StartTime
        {
            get { return _StartTime; }
        }

        public string EndTime
        {
            get { return _EndTime; }
        }
    }
}
