/*
 * Holds another player's summary fields, which Clear resets.
 */
using Common;

public class OtherCharInfo
{
    public ulong playerId;
    public string name = string.Empty;
    public ushort teamid;
    public int power;
    public string guildName = string.Empty;
    public int camp;
    public ERole role;
    public ESex sex = ESex.NoSex;
    public int level;
    public string headName = string.Empty;

    public void Clear()
    {
        playerId = 0;
        name = string.Empty;
        teamid = 0;
        power = 0;
        guildName = string.Empty;
        camp = 0;
        // Clear sets role to ERole.unknown, although the field's declaration has no initializer.
        role = ERole.unknown;
        sex = ESex.NoSex;
        level = 0;
        headName = string.Empty;
    }
}
