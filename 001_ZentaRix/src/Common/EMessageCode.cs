namespace Common
{
    /// <summary>
    /// Result codes of the item replies: 1 is success; 4 is a failure the server has already
    /// told the player about, as TServerCode.enErrorNoTip.
    /// </summary>
    public enum EMessageCode
    {
        COMMON_SUCCESS = 1,
        COMMON_FAILED_SILENT = 4,
    }
}
