namespace Common
{
    /// <summary>
    /// Result code of a reply; success is 1, as in TServerCode.
    /// </summary>
    public enum GameErrorCode
    {
        SUCCESS_RETURN = 1,
        SUCCESS = SUCCESS_RETURN,
        MSG_SUCCEED = SUCCESS_RETURN,
        RET_SUCESS = SUCCESS_RETURN,
    }
}
