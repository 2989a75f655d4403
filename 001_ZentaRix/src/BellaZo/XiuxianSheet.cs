/*
 * Reads one DfnXiuxianRole record and gives access to its DujieList by layer, plus its MaxCDTime
 * value.
 */
using ZenraLix;

namespace BellaZo
{
    public class XiuxianSheet : EntitySheet
    {
        private DfnXiuxianRole mDfnXiuxian = new DfnXiuxianRole();

        public XiuxianSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mDfnXiuxian.Serial(ref memStream);
            AfterSerial();

            return true;
        }

        /// <summary>
        /// Build categorized sheet information.
        /// </summary>
        protected override bool BuildSheet()
        {
            return true; 
        }

        public DfnDujie GetDujieInfo(int curDujieLayer)
        {
            // curDujieLayer is a zero-based index, so layer 2 reads DujieList[2]. A missing list,
            // a layer at or past the length, or a null entry all return null.
            if (mDfnXiuxian.DujieList == null || curDujieLayer >= mDfnXiuxian.DujieList.Length)
            {
                return null;
            }

            if (mDfnXiuxian.DujieList[curDujieLayer] == null)
            {
                return null;
            }

            return mDfnXiuxian.DujieList[curDujieLayer];

        }

        /// <summary>
        /// Returns the underlying array as it is, without the checks GetDujieInfo applies.
        /// </summary>
        public DfnDujie[] GetDujieList()
        {
            return mDfnXiuxian.DujieList;
        }

        public int GetMaxCDTime()
        {
            return mDfnXiuxian.MaxCDTime;
        }
    }
}
