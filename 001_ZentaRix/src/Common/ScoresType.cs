namespace Common
{
    /// <summary>
    /// A character's scores (HP, MP, AP); NB_SocresType is their count and the "none" value.
    /// </summary>
    public enum ScoresType
    {
        HP = 0,
        MP,
        AP,
        NB_SocresType,
        MAXSCORES = NB_SocresType,
        ST_CurScore = HP,
    }
}
