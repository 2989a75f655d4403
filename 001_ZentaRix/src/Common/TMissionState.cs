namespace Common
{
    //任务状态：不可达成/可达成/已达成
    public enum TMissionState  
    {
        /// <summary>
        /// Values run 0-2 in order of progress, so ordered comparisons hold.
        /// </summary>
        CannotCommit,//未达成
        CanCommit,//达成可提交
        Commited //已提交
    }
}
