namespace Common
{
    /// <summary>
    /// State a state hint stands for: an activity open, or a match being waited for.
    /// </summary>
    public enum StateTipStatus
    {
        Unknown,
        Open,
        Matching,
    }
}
