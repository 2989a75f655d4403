namespace Common
{
    /// <summary>
    /// Gem kind as stored in the item sheet; GemTypeCount, one past the kinds, marks an item that
    /// is no gem.
    /// </summary>
    public enum TGemType
    {
        GemTypeCount,
    }
}
