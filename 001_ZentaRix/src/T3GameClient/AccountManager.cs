/*
 * Validates account name and password strings. For the first rule that fails it shows a message
 * code and returns false, and it returns true when all rules pass.
 */
using Common;

namespace T3GameClient
{
    class AccountManager : Singleton<AccountManager>
    {
        public bool IsAccountValid(string account)
        {
            if (System.String.IsNullOrEmpty(account))
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_AccountEmpty);
                return false;
            }
            // The minimum length is 4 characters; for example "ab1" fails here before any
            // character checks.
            if (account.Length < 4)
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_AccountTooShort);
                return false;
            }
            // The first character must be an ASCII letter or digit; "_abc" passes the length check
            // but stops here.
            if (!((account[0] >= '0' && account[0] <= '9') || (account[0] >= 'A' && account[0] <= 'Z') || (account[0] >= 'a' && account[0] <= 'z')))
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_AccountFirst);
                return false;
            }
            for (int i = 0; i < account.Length; i++)
            {
                // Later characters may also be '.', '@', '_' or '-', so "user.name@x" is accepted
                // while "abc!" fails.
                if (!((account[i] >= '0' && account[i] <= '9') || (account[i] >= 'A' && account[i] <= 'Z') || (account[i] >= 'a' && account[i] <= 'z') || account[i] == '.' || account[i] == '@' || account[i] == '_' || account[i] == '-'))
                {
                    MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_AccountInvalid);
                    return false;
                }
            }
            return true;
        }

        public bool IsPasswdValid(string iStr)
        {
            if (System.String.IsNullOrEmpty(iStr))
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_NullPassword);
                return false;
            }
            // Accepted passwords are 4 to 18 characters inclusive; their content is not checked.
            if (iStr.Length > 18)//18
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_PasswordTooLong);
                return false;
            }
            if (iStr.Length < 4)
            {
                MessageCodeMgr.GetInstance().ShowMessage(MsgCode.Err_PasswordTooShort);
                return false;
            }

            return true;
        }
    }
}
