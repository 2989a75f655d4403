/// <summary>
/// State of a seven-day activity task as the server reports it (Activity7DaysData.GetServerStatus):
/// still running, reached and claimable, claimed, or reached with its reward waiting.
/// </summary>
public enum EServerStatus
{
    UnAchieved,
    Achieved,
    Rewarded,
    AchievedReward,
}
