/*
 * Holds one festival activity definition read from a memory stream and exposes its short name,
 * time text and long name as read-only properties, with BuildSheet tagging the sheet type.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    public class FestActivitySheet : EntitySheet
    {
        private DfnFestActivity mFestActivity = new DfnFestActivity();
        public FestActivitySheet()
        { 
        }

        /// <summary>
        /// 序列化
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            mFestActivity.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        //构建
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_FestActivity;
            return true;
        }
        public string NameTab
        {
            get 
            {
                return mFestActivity.ActivityName ?? null;
            }
        }

        /// <summary>
        /// Despite its name, this returns the activity time field, so the description text shown
        /// comes from that time text.
        /// </summary>
        public string DescContent
        {
            get 
            {
                return mFestActivity.ActivityTime ?? null;
            }
        }

        /// <summary>
        /// 活动长名称
        /// </summary>
        public string LongName
        {
            get
            {
                return mFestActivity.ActivityLName ?? null;
            }
        }
    }
}
