/// <summary>
/// How a multi-player activity is joined: by matching or as a team.
/// </summary>
public enum MultiPlayerType
{
    MPT_MultiMatch,
    MPT_Team,
}
