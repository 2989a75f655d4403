namespace GalsaTix
{
    /// <summary>
    /// Languages of the text files; each has its code in StringManagerParser.LangToString. count
    /// is one past the last language.
    /// </summary>
    public enum LangType
    {
        wk,
        en,
        de,
        fr,
        ru,
        es,
        zhCN,
        zh,
        kr,
        count,
    }
}
