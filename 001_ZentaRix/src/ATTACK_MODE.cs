/// <summary>
/// Attack modes as the ints CharacterEntity.GetAttackMode returns (Common.TAttactMode).
/// </summary>
public static class ATTACK_MODE
{
    public const int AM_PEACE = (int)Common.TAttactMode.Peace;
}
