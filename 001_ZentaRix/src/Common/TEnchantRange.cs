namespace Common
{
    /// <summary>
    /// Enchant range of an item, stored in the item sheet as its number.
    /// </summary>
    public enum TEnchantRange
    {
        Unknown,
    }
}
