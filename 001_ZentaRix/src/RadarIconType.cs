/// <summary>
/// Icon shown for an object on the radar.
/// </summary>
public enum RadarIconType
{
    RadarIconNeutral,
    RadarIconEnemy,
    RadarIconTeamMate,
    RadarIconPlayer,
    RadarIconNpc,
    RadarIconUser,
    RadarIconToken,
    RadarIconTeleport,
    Questing,
    QuestCanPick,
    QuestCanCommit,
}
