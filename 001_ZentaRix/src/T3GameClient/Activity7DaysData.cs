using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// One task of a day of the new-server seven-days activity, as Activity7DaysManager keeps it:
    /// its day and id (sent back when the reward is taken), its kind, the progress mCur of mMax,
    /// the state the server reports (an EServerStatus value), its text and its reward items.
    /// </summary>
    public class Activity7DaysData
    {
        public int mDay;
        public int mId;
        public Activity7DaysManager.Activity7DaysDataType mType;
        public int mCur;
        public int mMax;
        public PBMsgNewserverItemList mAward;

        private int mServerStatus;
        private string mDesc = string.Empty;

        /// <summary>
        /// The task's progress and state from a state notice of the server.
        /// </summary>
        public void SetServerState(PBMsgNewserverActivityStateList state)
        {
            if (state == null)
            {
                return;
            }
            mDay = state.days;
            mId = state.id;
            mServerStatus = state.state;
            mCur = state.cur;
            mMax = state.max;
        }

        public int GetServerStatus()
        {
            return mServerStatus;
        }

        public void SetDesc(string desc)
        {
            mDesc = desc == null ? string.Empty : desc;
        }

        public string GetDesc()
        {
            return mDesc;
        }
    }
}
