/// <summary>
/// Progress of a guild battle (IMBattleInfo.battleProg). The bidding panel numbers it: 0 bidding,
/// 1 waiting, 2 open (the guild may enter), 3 withdrawn, 4 invalid.
/// </summary>
public enum T3SIMBattleState
{
    IMBATTLE_OPEN = 2,
}
