namespace ZenraLix
{
    /// <summary>
    /// What a position change carries besides the position itself, which DBRoot holds: the
    /// predicted interval of the update and whether the entity is indoors.
    /// </summary>
    public struct TPositionInfo
    {
        public int PredictedInterval;
        public bool IsInterior;
    }
}
