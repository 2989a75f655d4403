namespace Common
{
    public enum enAwardState
    {
        /// <summary>
        /// States run 0-2 in order of progress.
        /// </summary>
        enCannotAward, //不满足领取条件
        enCanAward, //满足领取条件
        enAwarded //已领取
    }
}
