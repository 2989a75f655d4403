namespace Common
{
    /// <summary>
    /// Type of a sheet as the sheet index stores it; the index holds types 0 to 50.
    /// </summary>
    public enum SheetType
    {
    }
}
