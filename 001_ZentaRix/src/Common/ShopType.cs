namespace Common
{
    /// <summary>
    /// The three shops of TradeManager, indexed 0..2.
    /// </summary>
    public enum ShopType
    {
        ST_MALL = 0,
    }
}
