namespace Common
{
    public enum enMailStatus
    {
        /// <summary>
        /// enUnRead is 0, so an unset status reads as unread.
        /// </summary>
        enUnRead, //未读
        enRead //已读
    }
}
