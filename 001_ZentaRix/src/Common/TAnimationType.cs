namespace Common
{
    /// <summary>
    /// Animation layer an entity keeps a state for: movement and action. TAT_MAX is the count.
    /// </summary>
    public enum TAnimationType
    {
        MOVE = 0,
        ACTION,
        TAT_MAX,
    }
}
