/// <summary>
/// Kinds of time-limited counts kept by TimeManager (its m_TimeType): ETI_MIXED_HELLTIMES, 3, is
/// the runs left in an elite dungeon (the battle info panel asks TimeManager for the same 3).
/// </summary>
public enum SPTimeLimit
{
    ETI_MIXED_HELLTIMES = 3,
}
