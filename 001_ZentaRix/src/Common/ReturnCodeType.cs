namespace Common
{
    /// <summary>
    /// Result codes of the welfare replies: 1 is success; a sign-in that already exists follows.
    /// </summary>
    public enum ReturnCodeType
    {
        ERet_Success = 1,
        ERet_SignAlreadyExist = 2,
    }
}
