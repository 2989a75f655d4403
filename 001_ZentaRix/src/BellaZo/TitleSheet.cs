/*
 * Reads one DfnTitle record and exposes it either raw or converted to the Common.ETitleTimeType
 * and Common.ETitleType enums.
 */
using System;
using ZenraLix;

namespace BellaZo
{
    public class TitleSheet : EntitySheet
    {
        private DfnTitle mDfnTitle = new DfnTitle();

        public TitleSheet()
        { }

        /// <summary>
        /// Read sheet data from the stream.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mDfnTitle.Serial(ref memStream);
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

        public DfnTitle GetTitleInfo()
        {
            return mDfnTitle;
        }

        public Common.ETitleTimeType GetTimeType()
        {
            if (mDfnTitle == null)
            {
                return Common.ETitleTimeType.Forever;
            }

            // This is a plain numeric cast: a TimeType value with no matching enum member comes
            // back as that raw number and is not mapped to Forever.
            return (Common.ETitleTimeType)mDfnTitle.TimeType;
        }

        public Common.ETitleType GetTitleType()
        {
            if (mDfnTitle == null)
            {
                return Common.ETitleType.Others;
            }

            Common.ETitleType eType = Common.ETitleType.Others;
            try
            {
                // Parses the name without regard to case. Enum.Parse also accepts numeric strings,
                // and any exception it throws, such as for a null, empty or unknown name, falls
                // back to Others.
                eType = (Common.ETitleType)Enum.Parse(typeof(Common.ETitleType), mDfnTitle.TitleType, true);
            }
            catch (Exception)
            {
                eType = Common.ETitleType.Others;
            }

            return eType;
        }
    }
}
