namespace Common
{
    /// <summary>
    /// Where a login was started from (LoginManager.LoginLastUser).
    /// </summary>
    public enum LoginFrom
    {
        LoginWindow = 0,
    }
}
