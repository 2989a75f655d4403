/*
 * Holds an item's use settings: a using time, display words, and the item and count that using it
 * consumes. Serial reads one integer followed by three strings. The count stays a string in
 * storage, and ConsumeCount converts it every time it is read.
 */
using System;
using ZenraLix;
using Common;

namespace BellaZo
{
    public class DfnItemFunction : SheetDfn
    {
        private int _UsingTime;
        private string _UsingShowWords;

        private string _ConsumeItem;
        private string _ConsumeCount;

        public DfnItemFunction()
        {
            ;
        }

        public override void Serial(ref ZenraLix.MemStream memStream)
        {
            SheetSerialCommon.SerialInt32(ref memStream, ref _UsingTime);
            SheetSerialCommon.SerialString(ref memStream, ref _UsingShowWords, true);

            SheetSerialCommon.SerialString(ref memStream, ref _ConsumeItem, true);
            SheetSerialCommon.SerialString(ref memStream, ref _ConsumeCount, true);
        }

        public int UsingTime
        {
            get { return _UsingTime; }
        }

        /// <summary>
        /// Returned as read, without KeyToValue, unlike ConsumeItem.
        /// </summary>
        public string UsingShowWords
        {
            get { return _UsingShowWords; }
        }

        public string ConsumeItem
        {
            get { return SheetSerialCommon.KeyToValue(_ConsumeItem); }
        }

        /// <summary>
        /// Converts the stored text with Convert.ToInt32 on every get. "5" gives 5 and null gives
        /// 0. Text that is not a valid 32-bit integer, such as "abc", "" or "3000000000", throws
        /// inside the try; the exception is logged through DebugLog.LogException and the result
        /// stays 0. A returned 0 can therefore mean a real zero or a value that failed to convert.
        /// </summary>
        public int ConsumeCount
        {
            get
            {
                int number = 0;

                try
                {
                    number = Convert.ToInt32(_ConsumeCount);
                }
                catch (Exception e)
                {
                    DebugLog.LogException( e.Message.ToString() );
                }

                return number;
            }
        }

    }
}
