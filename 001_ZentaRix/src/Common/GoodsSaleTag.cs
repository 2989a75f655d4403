namespace Common
{
    /// <summary>
    /// Tag shown on a shop good; the shop template carries it as sale_tag.
    /// </summary>
    public enum GoodsSaleTag
    {
        New,
        HotSale,
        Promotion,
        Recommend,
    }
}
