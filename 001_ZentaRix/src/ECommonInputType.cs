/// <summary>
/// What a common input window edits.
/// </summary>
public enum ECommonInputType
{
    ECTT_GuildManifesto,
    ECTT_GuildLimitPower,
    ECTT_GuildBulletin,
}
