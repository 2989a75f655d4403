using System;
using UnityEngine;
using ZenraLix;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// Holds the logged-in account (name, user id, login cookie) and runs the login against the
    /// login server of the active server (ServiceManager.ActiveLoginAddr, the {0} of the
    /// LoginConfig URLs): LoginURL checks the account and answers a LoginResponse (JSON) with the
    /// cookie ("addr|key|uid", hex) and the characters; CreateCharURL and EnterGameURL answer the
    /// same way, EnterGameURL with the game server's "host:port" as first value, to which the
    /// client then connects (NetManager sends the cookie once connected). A platform SDK login
    /// hands over the account and its cookie instead. The server list and update-control
    /// addresses come from srvlist_url (DomainSettings).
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

        private const int c_LoginTimeout = 10000;

        private string mPassword = string.Empty;
        private string mNewCharName = string.Empty;
        private AccountPrefs mAccountPrefs = null;
        private VoidDelegate mLoginEndDelegate = null;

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
        /// Logs the last user (the current account, else the one saved on this device) in again.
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
            QuickLogin(Singleton<ServiceManager>.GetInstance().ActiveLoginAddr);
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

        /// <summary>
        /// A guest logs in through the platform SDK, which answers with the account and cookie;
        /// the login server then lists the characters for that cookie.
        /// </summary>
        public void LoginUseSDKFromGuest()
        {
            PlatformManger.instance.SetLoginFinishDelegate(OnSDKLoginFinished);
            PlatformManger.instance.SDKLogin();
        }

        private void OnSDKLoginFinished(string userName, string token, string sdkVersion, string unixTime, string userType)
        {
            PlatformManger.instance.RemoveLoginFinishDelegate();
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(token))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_AccountInvalid);
                return;
            }
            UserAccount = userName;
            LoginCookie = new LoginCookie(token);
            UserId = LoginCookie.UserID.ToString();
            RequestLoginServer(xyjClient.LoginCfg.LoginURL, Singleton<ServiceManager>.GetInstance().ActiveLoginAddr, CookieForm());
        }

        /// <summary>
        /// Logs in with the current account and password at the login server loginAddr.
        /// </summary>
        public void QuickLogin(string loginAddr)
        {
            if (string.IsNullOrEmpty(UserAccount))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_AccountEmpty);
                return;
            }
            WWWForm form = new WWWForm();
            form.AddField("passportName", WWW.EscapeURL(UserAccount));
            form.AddField("password", WWW.EscapeURL(EncodePassword(WWW.EscapeURL(UserAccount), WWW.EscapeURL(mPassword))));
            RequestLoginServer(xyjClient.LoginCfg.LoginURL, loginAddr, form);
        }

        /// <summary>
        /// Enters the game with the chosen role: the login server names the game server, which the
        /// client connects to.
        /// </summary>
        public void MsgEnterGame(uint roleId)
        {
            Singleton<GameClient>.GetInstance().UserRoleId = roleId;
            WWWForm form = CookieForm();
            form.AddField("role_id", roleId.ToString());
            RequestLoginServer(xyjClient.LoginCfg.EnterGameURL, Singleton<ServiceManager>.GetInstance().ActiveLoginAddr, form);
        }

        /// <summary>
        /// Creates a character at the login server; the answer lists the characters, the new one
        /// marked as new player.
        /// </summary>
        public void MsgCreateChar(CharSummary newChar)
        {
            if (newChar == null || IsChangeServer)
            {
                return;
            }
            mNewCharName = newChar.Name;
            WWWForm form = CookieForm();
            form.AddField("name", WWW.EscapeURL(newChar.Name ?? string.Empty));
            form.AddField("visual_prop_a", newChar.VisualPropA.VProperty64.ToString());
            form.AddField("visual_prop_b", newChar.VisualPropB.VProperty64.ToString());
            form.AddField("visual_prop_c", newChar.VisualPropC.VProperty64.ToString());
            form.AddField("sheet_id", newChar.ClotheSheetId.ToString());
            RequestLoginServer(xyjClient.LoginCfg.CreateCharURL, Singleton<ServiceManager>.GetInstance().ActiveLoginAddr, form);
        }

        private WWWForm CookieForm()
        {
            WWWForm form = new WWWForm();
            form.AddField("user_id", UserId);
            form.AddField("token", LoginCookie != null && LoginCookie.TokenString != null ? LoginCookie.TokenString : string.Empty);
            return form;
        }

        private void RequestLoginServer(string urlFormat, string loginAddr, WWWForm form)
        {
            if (string.IsNullOrEmpty(urlFormat) || string.IsNullOrEmpty(loginAddr))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
                return;
            }
            GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, true);
            int timeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : c_LoginTimeout;
            HttpAccessorManager.GetInstance().StartRequestGet(string.Format(urlFormat, loginAddr), OnLoginResponse, timeout, false, form);
        }

        /// <summary>
        /// An empty or broken answer, or an error code, is shown through the message codes (the
        /// code is the key; "0" shows nothing).
        /// </summary>
        private void OnLoginResponse(string response)
        {
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
            LoginResponse res = null;
            try
            {
                res = LitJson.JsonMapper.ToObject<LoginResponse>(response);
            }
            catch (Exception e)
            {
                Debug.LogWarning("login response: " + e.Message);
            }
            if (res == null)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
                return;
            }
            switch ((CtlCode)res.ctl_code)
            {
                case CtlCode.LoginGame:
                    OnLoginGame(res);
                    break;
                case CtlCode.UpdateSrvList:
                    Return2UpdateState();
                    break;
                default:
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(res.ret_code.ToString());
                    break;
            }
        }

        private void OnLoginGame(LoginResponse res)
        {
            if (!string.IsNullOrEmpty(res.token))
            {
                LoginCookie = new LoginCookie(res.token);
                UserId = res.user_id.ToString();
            }
            // The enter-game answer names the game server to connect to.
            if (res.values != null && res.values.Count > 0 && !string.IsNullOrEmpty(res.values[0]))
            {
                if (!Singleton<GameClient>.GetInstance().BeginEnterGameService(res.values[0]))
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(MsgCode.Err_ConnectGameServer);
                }
                return;
            }
            uint newRole = 0;
            if (m_FromCharCreate && res.char_summary != null)
            {
                for (int i = 0; i < res.char_summary.Count; ++i)
                {
                    if (res.char_summary[i] != null && res.char_summary[i].name == mNewCharName)
                    {
                        newRole = res.char_summary[i].role_id;
                    }
                }
            }
            Singleton<GameClient>.GetInstance().SerialLoginCharSummarysEX(res.char_summary, newRole);
            // The created character (GameClient marks it the new player and answers no summary to
            // the create window) is selected at once: join its shard and enter the game.
            if (newRole != 0)
            {
                Singleton<CreatePlayerManager>.GetInstance().EnterChrSelect(newRole);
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
            mNewCharName = string.Empty;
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
            mNewCharName = string.Empty;
            mLoginEndDelegate = null;
        }
    }
}
