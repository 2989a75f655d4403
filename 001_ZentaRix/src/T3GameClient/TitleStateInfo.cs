namespace T3GameClient
{
    /// <summary>
    /// The player's state of one title: whether it is active (not expired) and whether it is worn.
    /// </summary>
    public class TitleStateInfo
    {
        public uint mSheetId;
        public bool mIsActive;
        public bool mIsUse;
        /// <summary>
        /// Time.realtimeSinceStartup at which a timed title runs out; 0 for a title without a limit.
        /// </summary>
        public float mEndTime;
    }
}
