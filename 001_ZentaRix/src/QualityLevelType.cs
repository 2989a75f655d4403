/// <summary>
/// Frame quality level as HardWareQuality.CurQualityLevel counts it: 0 is the highest, lower meaning stronger hardware.
/// </summary>
public enum QualityLevelType
{
    High = 0,
    Medium = 1,
    Low = 2,
    VeryLow = 3,
    Count = 4,
    Middle = Medium,
}
