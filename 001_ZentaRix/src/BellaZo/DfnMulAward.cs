/*
 * Pairs a double multiplier with a weekday definition and an array of time pairs. Serial moves
 * them in that order, and the properties return them as StartEndDay and StartEndTime, as the same
 * instances and not copies.
 */
using ZenraLix;

namespace BellaZo
{
    public class DfnMulAward : SheetDfn
    {
        private double _AwardMul;
        private DfnOpenWeekDay _SEDay;
        private DfnActiveTime[] _SETime;

        public DfnMulAward()
        { }

        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialDouble(ref memStream, ref _AwardMul);
            SheetSerialCommon.SerialDfn<DfnOpenWeekDay>(ref memStream, ref _SEDay);
            SheetSerialCommon.SerialList<DfnActiveTime>(ref memStream, ref _SETime);
        }

        public double AwardMul
        {
            get { return _AwardMul; }
        }

        public DfnOpenWeekDay StartEndDay
        {
            get { return _SEDay; }
        }

        public DfnActiveTime[] StartEndTime
        {
            get { return _SETime; }
        }
    }
}
