namespace T3GameClient
{
    /// <summary>
    /// 短语提示管理器. GameClient initialises it at start, next to HelperManager; nothing in the
    /// client asks it for a tip yet, so Init has nothing to set up.
    /// </summary>
    internal class PhrasesTipManager : Singleton<PhrasesTipManager>
    {
        public void Init()
        {
        }
    }
}
