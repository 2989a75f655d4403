namespace Common
{
    /// <summary>
    /// Harvest state on a battlefield, as the server sends it.
    /// </summary>
    public enum THarvestStatus
    {
        enNormalStatus = 0,
        enHarvestingStatus,
        enMoveStatus,
    }
}
