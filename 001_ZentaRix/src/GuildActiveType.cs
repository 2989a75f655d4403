/// <summary>
/// Guild activities; the guild activity config names them by number (ID).
/// </summary>
public enum GuildActiveType
{
    GAT_Boss = 1,
}
