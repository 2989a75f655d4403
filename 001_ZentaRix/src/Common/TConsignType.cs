namespace Common
{
    /// <summary>
    /// Kind of goods put up for consignment in the mall.
    /// </summary>
    public enum TConsignType
    {
        Equipment,
        Material,
        Pet,
        Other,
    }
}
