/*
 * Reads one DfnJingMai record and exposes four of its fields through getters: the name, the
 * DfnAcupoint array, and the atlas and sprite names. No BuildSheet override is declared here.
 */
using ZenraLix;


namespace BellaZo
{
    public class XiuxianChannelSheet : EntitySheet
    {
        private DfnJingMai mDfnXiuxian = new DfnJingMai();

        public XiuxianChannelSheet()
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

        public string GetChannelName()
        {
            return mDfnXiuxian.JingMaiName;
        }

        /// <summary>
        /// Returns the record's array reference as it is, with no null check.
        /// </summary>
        public DfnAcupoint[] GetPoints()
        {
            return mDfnXiuxian.AcupointList;
        }

        public string GetAtlasName()
        {
            return mDfnXiuxian.AtlasName;
        }

        public string GetSpriteName()
        {
            return mDfnXiuxian.SpriteName;
        }
    }
}
