/*
 * Four login screens numbered 0 to 3; Max, 4, is their count.
 */
namespace Common
{
    public enum TLoginDlgType
    {
        ServerDlg  = 0,
        QkLoginDlg = 1,
		LoginDlg   = 2,
		LogonDlg   = 3,
        Max        = 4,
    }
}
