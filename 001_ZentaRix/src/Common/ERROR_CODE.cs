namespace Common
{
    /// <summary>
    /// Result codes of the dye replies; success is 1. Other codes are shown by their name.
    /// </summary>
    public enum ERROR_CODE
    {
        ERROR_SUCCESSED = 1,
    }
}
