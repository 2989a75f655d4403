/// <summary>
/// Play mode that picks the hardware level: 0 is single play (the base level), multiplayer takes
/// the special level.
/// </summary>
public enum EPlayerType
{
    multiplayer = 1,
}
