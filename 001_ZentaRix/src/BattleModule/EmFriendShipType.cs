namespace BattleModule
{
    /// <summary>
    /// Relation of one character to another, as SkillManager.IsFriend works it out.
    /// </summary>
    public enum EmFriendShipType
    {
        EmNone = 0,
        EmFriendly,
        EmNeutral,
        EmEnemy,
        NO,
    }
}
