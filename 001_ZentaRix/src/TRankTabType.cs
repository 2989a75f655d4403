/// <summary>
/// Rank panel tabs; the name is also the panel's show parameter.
/// </summary>
public enum TRankTabType
{
    RankTabType_Personal,
    RankTabType_Amusing,
}
