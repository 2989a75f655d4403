/*
 * Holds seven per-day flags stored as strings, plus a start and end month and day. Serial moves
 * the seven day strings from Monday to Sunday, then the four ints. The day properties turn each
 * string into a bool with Convert.ToBoolean every time they are read, and the date parts are
 * returned as stored.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class DfnOpenWeekDay : SheetDfn
    {
        private string _Monday;
        private string _Tuesday;
        private string _Wednesday;
        private string _Thursday;
        private string _Friday;
        private string _Saturday;
        private string _Sunday;
        private int _StartMonth;
        private int _EndMonth;
        private int _StartDay;
        private int _EndDay;

        public DfnOpenWeekDay()
        { }

        /// <summary>
        /// The stream order is StartMonth, StartDay, EndMonth, EndDay, which differs from the
        /// declaration order of these four fields; swapping two of these calls would put a month
        /// value into a day field.
        /// </summary>
        public override void Serial(ref MemStream memStream)
        {
            SheetSerialCommon.SerialString(ref memStream, ref _Monday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Tuesday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Wednesday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Thursday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Friday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Saturday, true);
            SheetSerialCommon.SerialString(ref memStream, ref _Sunday, true);
            SheetSerialCommon.SerialInt32(ref memStream, ref _StartMonth);
            SheetSerialCommon.SerialInt32(ref memStream, ref _StartDay);
            SheetSerialCommon.SerialInt32(ref memStream, ref _EndMonth);
            SheetSerialCommon.SerialInt32(ref memStream, ref _EndDay);
        }

        /// <summary>
        /// Convert.ToBoolean returns false for a null string and gives true or false for "True" or
        /// "False" in any case. It throws FormatException for other text such as "1", so each day
        /// property can throw if the stored value is not one of those words.
        /// </summary>
        public bool IsMonDay
        {
            get { return Convert.ToBoolean(_Monday); }
        }

        public bool IsTuesday
        {
            get { return Convert.ToBoolean(_Tuesday); }
        }

        public bool IsWednesday
        {
            get { return Convert.ToBoolean(_Wednesday); }
        }

        public bool IsThursday
        {
            get { return Convert.ToBoolean(_Thursday); }
        }

        public bool IsFriday
        {
            get { return Convert.ToBoolean(_Friday); }
        }

        public bool IsSaturday
        {
            get { return Convert.ToBoolean(_Saturday); }
        }

        public bool IsSunday
        {
            get { return Convert.ToBoolean(_Sunday); }
        }

        public int StartMonth
        {
            get { return _StartMonth; }
        }

        public int StartDay
        {
            get { return _StartDay; }
        }

        public int EndDay
        {
            get { return _EndDay; }
        }
        public int EndMonth
        {
            get { return _EndMonth; }
        }
    }
}
