namespace Common
{
    /// <summary>
    /// Client-side message codes: keys that MessageCodeMgr.ShowMessage looks up in the string
    /// table (an unknown key shows as "Unknow Error [key]").
    /// </summary>
    public static class MsgCode
    {
        public const string Err_ConnectGameServer = "Err_ConnectGameServer";
        public const string Err_AccountEmpty = "Err_AccountEmpty";
        public const string Err_AccountTooShort = "Err_AccountTooShort";
        public const string Err_AccountFirst = "Err_AccountFirst";
        public const string Err_AccountInvalid = "Err_AccountInvalid";
        public const string Err_NullPassword = "Err_NullPassword";
        public const string Err_PasswordTooLong = "Err_PasswordTooLong";
        public const string Err_PasswordTooShort = "Err_PasswordTooShort";
    }
}
