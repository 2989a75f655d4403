/*
 * Reads one DfnXiuxianLevelReq record from the stream and hands it back unchanged through
 * getXiuxianLeveReqInfo; BuildSheet adds no processing.
 */
using ZenraLix;

namespace BellaZo
{
    class XiuxianLevelRequestSheet : EntitySheet
    {
        private DfnXiuxianLevelReq mXiuxianLevelRequest = new DfnXiuxianLevelReq();

        public XiuxianLevelRequestSheet()
        { }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mXiuxianLevelRequest.Serial(ref memStream);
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

        /// <summary>
        /// The record is created along with the sheet, so the result is never null, even before
        /// Serial has read into it.
        /// </summary>
        public DfnXiuxianLevelReq getXiuxianLeveReqInfo()
        {
            return mXiuxianLevelRequest;
        }
    }
}
