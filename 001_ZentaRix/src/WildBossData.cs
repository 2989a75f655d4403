/// <summary>
/// Holds one player's name, damage and hurt value for a wild boss.
/// </summary>
public class WildBossData
{
    public string playerName;
    public int playerDamage;
    public float playerHurt;
}
