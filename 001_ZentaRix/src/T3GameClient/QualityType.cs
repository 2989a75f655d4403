namespace T3GameClient
{
    /// <summary>
    /// Quality level as HardWareQuality.CurQualityLevel counts it (QualityLevelType order);
    /// ThreeLevel is the lowest.
    /// </summary>
    public enum QualityType
    {
        ThreeLevel = 3,
    }
}
