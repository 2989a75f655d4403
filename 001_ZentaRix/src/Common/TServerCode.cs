namespace Common
{
    public enum TServerCode
    {
        /// <summary>
        /// Success is 1, not 0, so a zero code does not mean success.
        /// </summary>
        enSuccess = 1,      //成功
        enSys_NULL = 2,     //未知错误，GS设置错误等
        enErrorNoTip = 4,
        enTimeOut = 20000,  //超时， Tss_ErrorSys + 1
    }
}
