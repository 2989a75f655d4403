/// <summary>
/// What a common input window edits.
/// </summary>
public enum ECommonInputType
{
    ECTT_GuildManifesto,
    ECTT_GuildLimitPower,
    // The guild details page edits its motto (bulletin) in the manifesto mode (CGuildDetailPanel.cs:485).
    ECTT_GuildBulletin = ECTT_GuildManifesto,
}
