namespace Common
{
    /// <summary>
    /// Money a mount fashion is bought with; the price carries it as pricetype.
    /// </summary>
    public enum MountFashionChargeMoneyType
    {
        None,
        RedMoney,
        BlueMoney,
    }
}
