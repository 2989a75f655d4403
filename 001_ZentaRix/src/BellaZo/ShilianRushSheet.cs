/*
 * Wraps one DfnShilianRushReward record: Serial deserializes into it, and GetShilianRushReward
 * hands that same field to callers. BuildSheet adds nothing.
 */
using ZenraLix;

namespace BellaZo
{
    class ShilianRushSheet : EntitySheet
    {
        private DfnShilianRushReward mDfnRushReward = new DfnShilianRushReward();

        public ShilianRushSheet()
        { }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mDfnRushReward.Serial(ref memStream);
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
        /// The field is created with the sheet, so this never returns null, even before Serial has
        /// read into it.
        /// </summary>
        public DfnShilianRushReward GetShilianRushReward()
        {
            return mDfnRushReward;
        }
    }
}
