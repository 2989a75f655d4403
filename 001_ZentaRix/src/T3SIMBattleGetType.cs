/// <summary>
/// What an IMBATTLE:GET_BATTLE request asks for (its first byte). The list requests carry the
/// numbers of the IMBATTLE:SET_BATTLE answers they get (apply rank 0, battle list and lords 1,
/// members 2); the other requests have no number in the data and take the next free ones.
/// </summary>
public enum T3SIMBattleGetType
{
    IMBATTLE_APPLYRANK = 0,
    IMBATTLE_BATTLELIST = 1,
    IMBATTLE_LORD = 1,
    IMBATTLE_BATTLE_MEMBER = 2,
    IMBATTLE_KICKPLAYER = 3,
    IMBATTLE_JOIN_BATTLE = 4,
}
