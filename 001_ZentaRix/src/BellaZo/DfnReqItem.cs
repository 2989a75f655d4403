namespace BellaZo
{
    /// <summary>
    /// A requested item of a sheet definition: the item's sheet name and how many.
    /// </summary>
    public interface DfnReqItem
    {
        string Request_sheetname { get; }
        int Count { get; }
    }
}
