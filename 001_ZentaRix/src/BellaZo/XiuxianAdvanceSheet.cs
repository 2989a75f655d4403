/*
 * Reads one DfnXiuxianAdvance record from the stream and returns it unchanged through
 * GetXiuxianAdvance; BuildSheet does no further processing.
 */
using ZenraLix;

namespace BellaZo
{
    class XiuxianAdvanceSheet : EntitySheet
    {
        private DfnXiuxianAdvance mDfnXiuxianAdvance = new DfnXiuxianAdvance();

        public XiuxianAdvanceSheet()
        {
        }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mDfnXiuxianAdvance.Serial(ref memStream);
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
        /// The field is created with the sheet, so this returns a non-null object even before
        /// Serial has read into it.
        /// </summary>
        public DfnXiuxianAdvance GetXiuxianAdvance()
        {
            return mDfnXiuxianAdvance;
        }
    }
}
