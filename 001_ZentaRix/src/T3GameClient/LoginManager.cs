using System;
using UnityEngine;
using ZenraLix;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// Holds the logged-in account (name, user id, login cookie) and runs the login: the platform
    /// SDK authenticates the account and hands back a token, which becomes the LoginCookie; the
    /// client then connects to the active server's login address (ServiceManager.ActiveLoginAddr,
    /// "host:port"), and NetManager sends the cookie as soon as the socket is up. The server list
    /// and update-control addresses come from srvlist_url (DomainSettings).
    /// </summary>
    public class LoginManager : Singleton<LoginManager>
    {
        public delegate void VoidDelegate();

        public string UserAccount = string.Empty;
        public string UserId = string.Empty;
        public LoginCookie LoginCookie = null;
        public SrvListSetting DomainSettings = null;
        public bool m_FromCharCreate = false;
        public bool m_ShowClause = false;
        public bool IsChangeServer = false;
        public bool ISQuickLoginIn = false;

        private string mPassword = string.Empty;
        private AccountPrefs mAccountPrefs = null;
        private VoidDelegate mLoginEndDelegate = null;
        private CharSummary mNewChar = null;

        public LoginManager()
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoginGameEnd, OnLoginGameEnd);
        }

        /// <summary>
        /// The password sent to the account site: the MD5 of the (escaped) account followed by the
        /// (escaped) password.
        /// </summary>
        public static string EncodePassword(string account, string password)
        {
            return Utility.MakeMD5(account + password);
        }

        /// <summary>
        /// The accounts saved on this device, loaded on first use.
        /// </summary>
        public AccountPrefs GetAccountPrefs()
        {
            if (mAccountPrefs == null)
            {
                mAccountPrefs = new AccountPrefs();
            }
            if (!mAccountPrefs.Loaded())
            {
                mAccountPrefs.Load();
            }
            return mAccountPrefs;
        }

        /// <summary>
        /// Takes the account and password of a saved account as the current ones (and remembers
        /// the account as the last user); with bLogin it logs in with them at once.
        /// </summary>
        public void FillAccountInfo(AccountInfo info, bool bLogin)
        {
            if (info == null)
            {
                return;
            }
            UserAccount = info.GetAccount();
            mPassword = info.GetPwd();
            PlayerPrefs.SetString("T3SS.USER", UserAccount);
            if (info.IsLocal())
            {
                PlayerPrefs.SetString("T3SS.PWD", info.GetEncryptPwd());
            }
            if (bLogin)
            {
                LoginLastUser(LoginFrom.LoginWindow, false);
            }
        }

        public void SetLoginEndDelegate(VoidDelegate del)
        {
            mLoginEndDelegate = del;
        }

        /// <summary>
        /// Logs the last user in again: with a quick login and a cookie from an earlier login the
        /// cookie is reused; otherwise the platform SDK authenticates the account first.
        /// </summary>
        public void LoginLastUser(LoginFrom from, bool quickLogin)
        {
            ISQuickLoginIn = quickLogin;
            if (string.IsNullOrEmpty(UserAccount))
            {
                AccountInfo info = GetAccountPrefs().GetCurrentAccountInfo();
                if (info != null)
                {
                    UserAccount = info.GetAccount();
                    mPassword = info.GetPwd();
                }
            }
            if (quickLogin && LoginCookie != null)
            {
                QuickLogin(Singleton<ServiceManager>.GetInstance().ActiveLoginAddr);
                return;
            }
            LoginUseSDK("COMMON");
        }

        /// <summary>
        /// Robot clients log in with the account GameStateManager was given.
        /// </summary>
        public void AutoLogin()
        {
            GameStateManager gsm = Singleton<GameStateManager>.GetInstance();
            if (!string.IsNullOrEmpty(gsm.mUserAccount))
            {
                UserAccount = gsm.mUserAccount;
                mPassword = gsm.mUserPassword;
            }
            LoginLastUser(LoginFrom.LoginWindow, true);
        }

        public void LoginUseSDKFromGuest()
        {
            LoginUseSDK("GUEST");
        }

        private void LoginUseSDK(string loginType)
        {
            PlatformManger.instance.SetLoginFinishDelegate(OnSDKLoginFinished);
            PlatformManger.instance.SDKLogin(loginType);
        }

        /// <summary>
        /// The SDK's token is the login cookie ("addr|key|uid", hex).
        /// </summary>
        private void OnSDKLoginFinished(string userName, string token, string sdkVersion, string unixTime, string userType)
        {
            PlatformManger.instance.RemoveLoginFinishDelegate();
            if (string.IsNullOrEmpty(token))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_AccountInvalid);
                return;
            }
            if (!string.IsNullOrEmpty(userName))
            {
                UserAccount = userName;
            }
            LoginCookie = new LoginCookie(token);
            UserId = LoginCookie.UserID.ToString();
            QuickLogin(Singleton<ServiceManager>.GetInstance().ActiveLoginAddr);
        }

        /// <summary>
        /// Connects to the login address with the current cookie; NetManager sends it once connected.
        /// </summary>
        public void QuickLogin(string loginAddr)
        {
            if (string.IsNullOrEmpty(loginAddr) || LoginCookie == null)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
                return;
            }
            GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, true);
            if (!Singleton<GameClient>.GetInstance().BeginEnterGameService(loginAddr))
            {
                GameUIManager.instance.CloseWindowToRollback("loading_panel");
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
            }
        }

        /// <summary>
        /// Enters the game with the chosen role; connects first when the connection was lost.
        /// </summary>
        public void MsgEnterGame(uint roleId)
        {
            Singleton<GameClient>.GetInstance().UserRoleId = roleId;
            if (!Singleton<GameClient>.GetInstance().ServiceConnected)
            {
                QuickLogin(Singleton<ServiceManager>.GetInstance().ActiveLoginAddr);
            }
        }

        /// <summary>
        /// Keeps the character to create; it is created on the server once the connection carrying
        /// the login cookie is up.
        /// </summary>
        public void MsgCreateChar(CharSummary newChar)
        {
            if (newChar == null)
            {
                return;
            }
            mNewChar = newChar;
            if (!Singleton<GameClient>.GetInstance().ServiceConnected)
            {
                QuickLogin(Singleton<ServiceManager>.GetInstance().ActiveLoginAddr);
            }
        }

        private void OnLoginGameEnd(ClientEvent eve)
        {
            if (mLoginEndDelegate == null)
            {
                return;
            }
            VoidDelegate del = mLoginEndDelegate;
            mLoginEndDelegate = null;
            del();
        }

        /// <summary>
        /// Login finished: the state machine may go on to character select.
        /// </summary>
        public void LoginEnd()
        {
            Singleton<GameStateManager>.GetInstance().SLGame.LoginEnd = true;
        }

        /// <summary>
        /// The login went through: the account is saved on this device as the last user.
        /// </summary>
        public void LoginOK()
        {
            m_FromCharCreate = false;
            mNewChar = null;
            PlayerPrefs.SetString("T3SS.USER", UserAccount);
            if (!string.IsNullOrEmpty(mPassword))
            {
                GetAccountPrefs().UpdateAccountPrefs(UserAccount, mPassword, true);
            }
        }

        /// <summary>
        /// The server asked for a new server list: back to the update state, which fetches it.
        /// </summary>
        public void Return2UpdateState()
        {
            Singleton<GameStateManager>.GetInstance().SetActiveState(GameStateType.EGameUpdate);
        }

        /// <summary>
        /// Shows the user agreement once it was asked for, where the channel has the clause.
        /// </summary>
        public void ShowUserClause()
        {
            if (!m_ShowClause)
            {
                return;
            }
            m_ShowClause = false;
            if (Singleton<DiffManagerKorea>.GetInstance().ExemptionClause)
            {
                GameUIManager.instance.ShowWindow("user_agreement_panel");
            }
        }

        public void Free()
        {
            LoginCookie = null;
            UserId = string.Empty;
            m_FromCharCreate = false;
            m_ShowClause = false;
            IsChangeServer = false;
            mNewChar = null;
            mLoginEndDelegate = null;
        }
    }
}
