/*
 * Connects the game to a native platform SDK: outgoing calls turn small parameter classes into
 * JSON with LitJson and pass them to a PlatformState wrapper. The SDK answers with string messages
 * to the on… methods, which parse them and update shared flags or fire the registered delegates.
 * Init must run first, because login, logout and community calls do nothing until onInitFinish
 * sets SDKInitFinish. The capability flags from that reply decide later branches, such as whether
 * exit goes through the SDK or straight to the Main object. Account switching chains SDKLogout,
 * onLogoutFinish and SDKLogin through mAccountSwitch and mLoginType.
 */
using System;
using T3GameClient;
using UnityEngine;
using Common;
using LorvoNor;
using LitJson;
using System.Collections.Generic;

public class PlatformManger : MonoBehaviour
{
    /// <summary>
    /// Raised by onLogoutFinish after a successful logout, and by onSwitchAccountFinish when no
    /// login delegate is set.
    /// </summary>
    public delegate void FromSDKLogout();
    /// <summary>
    /// Receives the parsed login result; sdkVersion and unixTime are always passed as empty strings
    /// by the callbacks in this class.
    /// </summary>
    public delegate void LoginFinished(string userName, string token, string sdkVersion, string unixTime, string userType);

    protected static PlatformManger mInst;
    private PlatformState mPlatform = new PlatformState();
    private LoginFinished OnLoginFinished = null;
    private FromSDKLogout OnSDKLogout = null;
    /// <summary>
    /// Set to true only at the end of onInitFinish; SDKLogin, SDKLogout and EnterBBS check it and
    /// do nothing while it is false.
    /// </summary>
    private bool SDKInitFinish = false;
    /// <summary>
    /// Empty until Init copies TrueGameId into it, so later reads of TrueGameId keep the value
    /// resolved at init time.
    /// </summary>
    string mTrueGameId = string.Empty;
    /// <summary>
    /// Name of the GameObject that receives SDK replies; Awake overwrites it with the real object
    /// name before Init hands it to mPlatform.
    /// </summary>
    string MsgObjName = "PlatformManger";
    /// <summary>
    /// Read by onLogoutFinish: when true, the automatic re-login after an account switch is skipped
    /// and mAccountSwitch stays set.
    /// </summary>
    private bool mSDKHasLogoutUI = false;//是否有SDK关闭界面
    private bool mSDKHasExit = false;//是否有退出游戏SDK界面
    private bool mSDKHasBss = false;//是否有社区中心界面
    private bool mHasUserCenter = false;//是否有用户中心界面
    /// <summary>
    /// Set by SDKChangeAccount; onLogoutFinish clears it and starts a new login with mLoginType.
    /// </summary>
    bool mAccountSwitch = false;
    string mLoginType = "COMMON";
    private bool mCanRedPack = false;
    /// <summary>
    /// Makes the GELoadSceneEnd popup show at most once for the lifetime of this component.
    /// </summary>
    protected bool mHasShowPopUp = false;

    public class ExtPara
    {
        public string userName = string.Empty;
        public string userType = string.Empty;
    }

    /// <summary>
    /// Field names here and in the other JSON classes must match the JSON keys, because LitJson
    /// maps members by name; renaming one silently leaves it at its default.
    /// </summary>
    public class extParam
    {
        public string user_type = string.Empty;
    }

    /// <summary>
    /// Shape of the SDK login reply; only code 1 counts as success, and extPara may be absent, in
    /// which case userType stays empty.
    /// </summary>
    public class LoginFinishParam
    {
        public int code;

        public string userId = string.Empty;

        public string token = string.Empty;

        public extParam extPara;
    }

    public class PaymentParam
    {
        public string userName = string.Empty;

        public string inBillingId = string.Empty;

        public string productCode = string.Empty;

        public string goodsNum = string.Empty;

        public string productDesc = string.Empty;

        public string roleLevel = string.Empty;
    }

    public class CreateRoleJsonObj
    {
        public string userName = string.Empty;

        public string roleId = string.Empty;

        public string roleName = string.Empty;

        public string serverId = string.Empty;

        public string serverName = string.Empty;
    }

    public class EnterGameJsonObj
    {
        public string userName = string.Empty;

        public string roleId = string.Empty;

        public string roleName = string.Empty;

        public string roleLevel = string.Empty;

        public string serverId = string.Empty;

        public string serverName = string.Empty;

        public string vipLevel = string.Empty;

        public string roleUnion = string.Empty;

        public string roleBalance = string.Empty;
    }

    public class QuicAccount
    {
        public string userName = string.Empty;

        public string password = string.Empty;
    }

    public class EventParam
    {
        public string eventId = string.Empty;

        public string eventPId = string.Empty;

        public string gameId = string.Empty;

        public string userId = string.Empty;

        public string roleId = string.Empty;

        public string roleLevel = string.Empty;

        public string gatewayId = string.Empty;

        public string eventDesc = string.Empty;
    }

    public class LoginType
    {
        public string loginType = "COMMON";
    }

    public class FriendParam
    {
        public string type = string.Empty;
    }

    public class SdkCallbackParam
    {
        public int code;
    }

    /// <summary>
    /// Sent by Init; string defaults such as isOnLine "1" and openrecharge "3" go out unchanged
    /// unless Init overrides them, as it does for orientation.
    /// </summary>
    public class JsonInit
    {
        public string gameId = string.Empty;

        public string productId = string.Empty;

        public string productList = string.Empty;

        public string isOnLine = "1";

        public string orientation = "0";

        public string versionCode = string.Empty;

        public string openrecharge = "3";
    }

    public class InviteInfoJson
    {
        public string shareContent = string.Empty;
    }

    /// <summary>
    /// Shape of the init reply; onInitFinish copies the has… flags into the fields that steer exit,
    /// logout, user-center and community calls.
    /// </summary>
    public class SDKInitFinishPlatfom
    {
        public bool hasLogoutUI;

        public int code;

        public bool hasExitUI;

        public bool hasUserCenter;

        public bool hasBBS;

        public bool isMusic;
    }

    #region output data to outside
    /// <summary>
    /// Lazily creates a persistent GameObject carrying this component. Because Awake later reads
    /// gameObject.name, the object's name becomes the address for SDK replies.
    /// </summary>
    public static PlatformManger instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject go = new GameObject("PlatformManger");

                // Keeps the object, and with it the callback target, alive across scene loads.
                UnityEngine.Object.DontDestroyOnLoad(go);

                mInst = go.AddComponent<PlatformManger>();
            }
            return mInst;
        }
    }

    public bool SDKHasExit
    {
        get { return mSDKHasExit; }               
    }

    public bool SDKHasBBS
    {
        get { return mSDKHasBss; }
    }

    public bool HasUserCenter
    {
        get { return mHasUserCenter; }
    }

    /// <summary>
    /// Settable from outside; onMotionBegan only requests a red packet while this is true.
    /// </summary>
    public bool CanRedPack
    {
        get { return mCanRedPack;}
        set { mCanRedPack = value; }
    }
    #endregion

    #region
    void Awake()
    {
        MsgObjName = gameObject.name;
        mCanRedPack = false;
        // Subscribes to scene-load-end for the one-time popup and to level changes for the
        // achievement check; Remove undoes both registrations.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, eveOnSDKShowKoreaAd);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELevelChanged, eveOnLevelChange);
    }

    void Remove()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, eveOnSDKShowKoreaAd);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELevelChanged, eveOnLevelChange);
    }

    public void Init()
    {
        try
        {
            // The object name must be registered before OKSDKInit so the init reply can reach
            // onInitFinish.
            mPlatform.setMessageObjName(this.MsgObjName);
            // Reset so that no SDK call runs while a new init is in flight.
            SDKInitFinish = false;

            string gameId = string.Empty;
            string productList = string.Empty;
            gameId = instance.TrueGameId;
            // Pins the game id: from here on TrueGameId returns this value even if the config
            // value changes.
            mTrueGameId = instance.TrueGameId;
            productList = xyjClient.mADIDConfg.ProductList;
            PlatformManger.JsonInit msg = new PlatformManger.JsonInit();
            msg.gameId = gameId;
            msg.productList = productList;
            // Overrides the JsonInit default of "0" for this platform.
            msg.orientation = "3";

            // Event 14 pairs with event 15, which onInitFinish sends when the SDK replies.
            EventNodeCollectionFunc(14, 0, "SDKInitStart");
            mPlatform.OKSDKInit(this.MsgObjName, LitJson.JsonMapper.ToJson(msg));
        }
        catch (Exception e)
        {
            Debug.Log("Init:" + e.ToString());
        }
    }

    /// <summary>
    /// 通知SDK退出游戏 当SDK有退出界面时
    /// </summary>
    public void SDKExit()
    {
        try
        {
            // With an SDK exit screen, quitting is left to the SDK, and the game only quits when
            // onExitFinish receives code 1; otherwise the Main object is told to quit at once.
            if (mSDKHasExit)
            {
                mPlatform.OKSDKExit(MsgObjName);
            }
            else
            {
                GameObject go = GameObject.Find("Main");
                if (go != null)
                {
                    go.SendMessage("OnQuitGameNow", string.Empty);
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("SDKExit:" + e.ToString());
        }
    }

    /// <summary>
    /// 切号
    /// </summary>
    public void SDKChangeAccount(string loginTp = "COMMON")
    {
        try
        {
            // The flag and login type are read later by onLogoutFinish, which starts the new login
            // once the SDK confirms the logout.
            mAccountSwitch = true;
            mLoginType = loginTp;
            SDKLogout();
        }
        catch (Exception e)
        {
            Debug.Log("SDKLogin:" + e.ToString());
        }
    }

    public void SDKLogin(string loginType = "COMMON")
    {
        try
        {
            // Before onInitFinish has run, the request is dropped with only a warning; callers are
            // not told.
            if (SDKInitFinish)
            {
                PlatformManger.LoginType login = new PlatformManger.LoginType();
                login.loginType = loginType;
                string msg = JsonMapper.ToJson(login);
                mPlatform.OKSDKLogin(MsgObjName, msg);
            }
            else
                Debug.LogWarning("SDKInitFinish ==== "+SDKInitFinish);
        }
        catch (Exception e)
        {
            Debug.Log("SDKLogin:" + e.ToString());
        }
    }

    public void SDKLogout()
    {
        try
        {
            if (SDKInitFinish)
            {
                mPlatform.OKSDKLogout(MsgObjName, string.Empty);
            }
        }
        catch (Exception e)
        {
            Debug.Log("SDKLogout:" + e.ToString());
        }
    }

    public void SDKUserCenter()
    {
        try
        {
            if (mHasUserCenter)
            {
                mPlatform.OKSDKUserCenter(string.Empty);
            }
        }
        catch (Exception e)
        {
            Debug.Log("SDKUserCenter:" + e.ToString());
        }
    }

    public void CheckUpdate()
    {
        try
        {
        }
        catch (Exception e)
        {
            Debug.Log("CheckUpdate:" + e.ToString());
        }
    }

    public void NdUserFeedBack()
    {
        try
        {
            if (SDKInitFinish)
            {
            }
        }
        catch (Exception e)
        {
            Debug.Log("NdUserFeedBack:" + e.ToString());
        }
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    /// <param name="charsum"></param>
    public void SDKCreateRole(CharSummary charsum)
    {
        try
        {
            // A null summary sends nothing to the SDK.
            if (charsum == null)
            {
                return;
            }
            PlatformManger.CreateRoleJsonObj msg = new PlatformManger.CreateRoleJsonObj();
            msg.userName = LoginManager.GetInstance().UserAccount;
            msg.roleId = charsum.RoleID.ToString();
            msg.roleName = charsum.Name;
            // The active gateway id is reported as the server id; ActiveSrvName supplies the
            // display name.
            msg.serverId = ServiceManager.GetInstance().ActiveGatewayID.ToString();
            msg.serverName = ServiceManager.GetInstance().ActiveSrvName;

            mPlatform.OKSDKCreateRole(JsonMapper.ToJson(msg));
        }
        catch (Exception e)
        {
            Debug.Log("SDKCreateRole:" + e.ToString());
        }
    }

    /// <summary>
    /// 上报角色进入游戏
    /// </summary>
    public void SDKEnterGame()
    {
        try
        {
            PlatformManger.EnterGameJsonObj msg = new PlatformManger.EnterGameJsonObj();
            CharSummary charsum = T3GameClient.GameClient.GetInstance().GetSelectChar();
            // Without a selected character nothing is reported.
            if (charsum == null)
            {
                return;
            }
            msg.userName = LoginManager.GetInstance().UserAccount;
            msg.roleId = charsum.RoleID.ToString();
            msg.roleName = charsum.Name;
            msg.roleLevel = charsum.Level.ToString();
            msg.serverId = ServiceManager.GetInstance().ActiveGatewayID.ToString();
            msg.serverName = ServiceManager.GetInstance().ActiveSrvName;
            // VIP level is always reported as "0".
            msg.vipLevel = "0";
            mPlatform.OKSDKEnterGame(JsonMapper.ToJson(msg));
        }
        catch (Exception e)
        {
            Debug.Log("SDKEnterGame:" + e.ToString());
        }
    }

    public void SDKPushService()
    {
        // A configuration switch turns the whole method off before any other check.
        if (xyjClient.Setting.BanBaiduPush)
            return;
        try
        {
            //userName
            string account = LoginManager.GetInstance().UserAccount;
            string DDPSS_KEY = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigString("T3SS.PushServiceState");
            // The last account handled is stored under T3SS.PushServiceState, so this branch runs
            // once per account and again only after the account changes.
            if (DDPSS_KEY != account)
            {
                //渠道号
                string deviceId = string.Empty;
                //productCode
                string products = string.Empty;
                //SDK接入产品CODE
                string gameId = instance.TrueGameId;
                bool state = PushMsgManger.GetInstance().GetHidePushMsgState();
                // When push messages are hidden the method returns before storing the account, so
                // the next call for the same account tries again.
                if (state)
                    return;
                Debug.Log(string.Format("SDKPushService OK; account:{0},gameId:{1}.", account, gameId));
                Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig("T3SS.PushServiceState", account);
            }
        }
        catch (Exception e)
        {
            Debug.Log("SDKEnterGame:" + e.ToString());
        }
    }

    public void SDKSetAuth(string token, string uid)
    {
        try
        {
            if (SDKInitFinish)
            {
            }
        }
        catch (Exception e)
        {
            Debug.Log("SDKSetAuth:" + e.ToString());
        }
    }

    ///<summery>
    /// 支付
    ///</summery>
    public void payment(string productId, string productName, string productDesc, string amount, string goodsNum, string goodsId = "")
    {
        CharSummary charsum = T3GameClient.GameClient.GetInstance().GetSelectChar();
        if (charsum == null)
        {
            return;
        }
        string roleLevel = charsum.Level.ToString();        
        string serverId = ServiceManager.GetInstance().ActiveGatewayID.ToString();
        string userName = LoginManager.GetInstance().UserAccount;
        // goodsId travels as the SDK's custom info, while productId fills both inBillingId and
        // productCode in the ext JSON.
        string customInfo = goodsId;
        PlatformManger.PaymentParam extParam = new PlatformManger.PaymentParam();
        extParam.userName = userName;
        extParam.inBillingId = productId;
        extParam.productCode = productId;
        extParam.goodsNum = goodsNum;
        extParam.productDesc = productDesc;
        extParam.roleLevel = roleLevel;

        string ext = JsonMapper.ToJson(extParam);
        Debug.Log("payment=amount " + amount + " customInfo:: " + customInfo + " productName:: " + productName + " productId:: " + productId +" ext is "+ext);

        // Event 50001 under parent 50000 marks the start; onPayFinish sends 50002 under the same
        // parent.
        instance.EventNodeCollectionFunc(50001, 50000, "PaymentStart");
        if (xyjClient.mADIDConfg.ShowLoading)
        {
            // This loading window stays open until onPayFinish closes it.
            GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting, true);
        }
        mPlatform.OKSDKPay(MsgObjName, amount, customInfo, productName, productId, ext);
    }

    //进入社区
    public void EnterBBS()
    {
        try
        {
            if (SDKInitFinish)
            {
                mPlatform.OKSDKEnterBBS(string.Empty);
            }
        }
        catch (Exception e)
        {
            Debug.Log("EnterBBS:" + e.ToString());
        }
    }

    //节点事件收集
    public void EventNodeCollectionFunc(int eventId, int eventPid, string eventDesc)
    {
        string userName = LoginManager.GetInstance().UserAccount;
        string gameId = TrueGameId;
        string gatewayId = ServiceManager.GetInstance().ActiveGatewayID.ToString();
        string roleId = string.Empty;
        string roleLevel = "0";

        CharSummary charsum = T3GameClient.GameClient.GetInstance().GetSelectChar();
        if (charsum != null)
        {
            roleId = charsum.RoleID.ToString();
            roleLevel = charsum.Level.ToString();
        }
        mPlatform.EventNodeCollection(eventId.ToString(), eventPid.ToString(), eventDesc, gameId, gatewayId, userName, roleId, roleLevel, string.Empty);
    }

    public void SDKShare(string inviteCode)
    {
        InviteInfoJson json = new InviteInfoJson();
        json.shareContent = inviteCode;

        mPlatform.SDKShare(MsgObjName, LitJson.JsonMapper.ToJson(json));
    }

    public void SDKService(string serviceInfo)
    {
        mPlatform.SDKService(MsgObjName, serviceInfo);
    }

    /// <summary>
    /// Only one login handler is kept; a second call replaces the first.
    /// </summary>
    public void SetLoginFinishDelegate(LoginFinished del)
    {
        OnLoginFinished = del;
    }

    public void RemoveLoginFinishDelegate()
    {
        OnLoginFinished = null;
    }

    public void SetLogoutDelegate(FromSDKLogout del)
    {
        OnSDKLogout = del;
    }

    public void RemoveLogoutDelegate()
    {
        OnSDKLogout = null;
    }

    /// <summary>
    /// Reply to OKSDKLogin, addressed by name to this object.
    /// </summary>
    void onLoginFinish(string msg)
    {
        try
        {
            Debug.Log("onLoginFinish == " + msg);
            string userName = string.Empty;
            string token = string.Empty;
            string sdkVersion = string.Empty;
            string unixTime = string.Empty;
            string userType = string.Empty;
            try
            {
                PlatformManger.LoginFinishParam param = JsonMapper.ToObject<PlatformManger.LoginFinishParam>(msg);
                // A non-success code ends the method without calling the delegate, so the caller
                // hears nothing for a failed login.
                if (param.code != 1)
                {
                    return;
                }
                userName = param.userId;
                token = param.token;
                if (param.extPara != null)
                {
                    userType = param.extPara.user_type;
                }
            }
            catch (Exception e)
            {
                // A parse failure is only logged, and the delegate is still called with empty
                // userName and token.
                Debug.Log("onLoginFinish ======= " + e.Message);
            }
            if (OnLoginFinished != null)
            {
                OnLoginFinished(userName, token, sdkVersion, unixTime, userType);
            }
        }
        catch (Exception e)
        {
            Debug.Log("onLoginFinish:" + e.Message);
        }
    }

    /// <summary>
    /// Same parsing as onLoginFinish; when no login delegate is registered, the logout delegate is
    /// raised instead so the game can return to its login state.
    /// </summary>
    void onSwitchAccountFinish(string msg)
    {
        try
        {
            Debug.Log("onSwitchAccountFinish == " + msg);
            string userName = string.Empty;
            string token = string.Empty;
            string sdkVersion = string.Empty;
            string unixTime = string.Empty;
            string userType = string.Empty;
            try
            {
                PlatformManger.LoginFinishParam param = JsonMapper.ToObject<PlatformManger.LoginFinishParam>(msg);
                if (param.code != 1)
                {
                    return;
                }
                userName = param.userId;
                token = param.token;
                if (param.extPara != null)
                {
                    userType = param.extPara.user_type;
                }
            }
            catch (Exception e)
            {
                Debug.Log("onSwitchAccountFinish ======= " + e.Message);
            }
            if (OnLoginFinished != null)
            {
                OnLoginFinished(userName, token, sdkVersion, unixTime, userType);
            }
            else
            {
                if (OnSDKLogout != null)
                {
                    OnSDKLogout();
                }
            }
        }
        catch (Exception e)
        {
            Debug.Log("onSwitchAccountFinish:" + e.Message);
        }
    }

    void onLoginCancel(string msg)
    {
        
    }

    /// <summary>
    /// Alternate callback name for the init reply; both names lead to onInitFinish.
    /// </summary>
    void onSdkInitFinish(string msg)
    {
        onInitFinish(msg);
    }

    /// <summary>
    /// Parses the init reply and caches the SDK capability flags. A null reply or a code other than
    /// 1 returns early, leaving SDKInitFinish false. A parse exception is caught and the method
    /// still reaches the last two lines, marking init finished with the flags unchanged.
    /// </summary>
    void onInitFinish(string msg)
    {
        try
        {
            Debug.Log("onInitFinish msg = " + msg);
            PlatformManger.SDKInitFinishPlatfom init = JsonMapper.ToObject<PlatformManger.SDKInitFinishPlatfom>(msg);
            if(init==null)
            {
                Debug.Log("if (initFinish == null) ");
                return;
            }
            else
            {
                if (init.code != 1)
                {
                    Debug.LogWarning("sdk init filed !!!!!!!!!!!!");
                    return;
                }
                else 
                {
                    mSDKHasLogoutUI = init.hasLogoutUI;
                    mSDKHasExit = init.hasExitUI;
                    mSDKHasBss = init.hasBBS;
                    mHasUserCenter = init.hasUserCenter;
                    // When the SDK reports isMusic false, both music and sound are stored as 0.
                    if (!init.isMusic)
                    {
                        float volume = 0.00f;
                        Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig("T3SS.MUSIC", volume.ToString());
                        Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig("T3SS.AUDIO", volume.ToString());
                    }
                    else
                    {
                        float vol=0.0f;
                        Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysSettingConfigFloat("T3SS.MUSIC", ref vol);
                        // A stored 0 counts as unset and is replaced with the default. For
                        // example, DefaultMusicVolume 30 stores 1.0 − 30/100 = 0.7 for music,
                        // while DefaultAudioVolume 30 stores 30/100 = 0.3 for sound.
                        if (vol == 0.0f)
                        {
                            vol = 1.0f - xyjClient.Setting.DefaultMusicVolume * 1.0f / 100;
                            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig("T3SS.MUSIC", vol.ToString());
                        }

                        float vols=0.0f;
                        Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysSettingConfigFloat("T3SS.AUDIO", ref vols);
                        if (vols == 0.0f)
                        {
                            vols = xyjClient.Setting.DefaultAudioVolume * 1.0f / 100;
                            Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysSettingConfig("T3SS.AUDIO", vols.ToString());
                        }
                    }
                }
            } 
        }
        catch (Exception e)
        {
            Debug.Log("onInitFinish == " + e.Message);
        }
        // Reached after success or after a caught exception, but not after the early returns
        // above.
        EventNodeCollectionFunc(15, 0, "SDKInitEnd");
        SDKInitFinish = true;      
    }

    void onPayFinish(string msg)
    {
        Debug.Log("onPayFinish ==== " + msg);
        // Closes the window opened by payment when ShowLoading was set; the check avoids rolling
        // back when it is not showing.
        if (GameUIManager.instance.IsPanelVisible("loading_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("loading_panel");
        }
        instance.EventNodeCollectionFunc(50002, 50000, "PaymentEnd");
    }

    void onPrePayFinish(string msg)
    {
        try
        {
            // The reply is a JSON array of charge entries, handed as a whole to ChargeManager.
            List<TWChargeInfo> twData = JsonMapper.ToObject<List<TWChargeInfo>>(msg);
            Singleton<ChargeManager>.GetInstance().LoadTWChargeConfig(twData);
        }
        catch (Exception e)
        {
            Debug.Log("onPrePayFinish:" + e.ToString());
        }
    }

    void onLogoutFinish(string msg)
    {
        try
        {
            // Only code 1 counts as a completed logout.
            PlatformManger.SdkCallbackParam param = JsonMapper.ToObject<PlatformManger.SdkCallbackParam>(msg);
            if (param == null)
            {
                return;
            }
            if (param.code != 1)
            {
                return;
            }
            if (OnSDKLogout != null)
            {
                OnSDKLogout();
            }

            // The automatic re-login happens only when the SDK has no logout screen of its own;
            // the flag is cleared first so a later logout does not start another login.
            if (mAccountSwitch && !mSDKHasLogoutUI)
            {
                mAccountSwitch = false;
                SDKLogin(mLoginType);                
            }
        }
        catch (Exception e)
        {
            Debug.Log("onLogoutFinish:" + e.ToString());
        }
    }

    void onUserCenter(string msg)
    {

    }

    void onCheckFinish(string msg)
    {
        Debug.Log("onCheckFinish:" + msg);
    }

    void onExitFinish(string msg)
    {
        // An empty reply is ignored, so the game keeps running.
        if (string.IsNullOrEmpty(msg))
        {
            return;
        }
        try
        {
            PlatformManger.SdkCallbackParam param = JsonMapper.ToObject<PlatformManger.SdkCallbackParam>(msg);
            if (param == null)
            {
                return;
            }
            if (param.code != 1)
            {
                return;
            }
            // Same quit path as SDKExit uses when the SDK has no exit screen.
            GameObject go = GameObject.Find("Main");
            if (go != null)
            {
                go.SendMessage("OnQuitGameNow", string.Empty);
            }
        }
        catch (Exception e)
        {
            Debug.Log("onExitFinish:" + e.ToString());
        }
    }

    /// <summary>
    /// 摇动开始
    /// </summary>
    /// <param name="result"></param>
    void onMotionBegan(string result)
    {
        if (mCanRedPack)
        {
            Debug.Log("onMotionBegan: 摇红包开始;");

            Singleton<RedPackManager>.GetInstance().PacketShakeRequst();       
        }
    }

    // 摇动结束
    void onMotionEnded(string result)
    {       
        
    }

    void doBuyResultNotification(string result)
    {
        try
        {
            // The result must be a decimal integer; only 0 triggers the buy notification, and any
            // other text lands in the catch block and is logged as a warning.
            int code = System.Convert.ToInt32(result);
            if (code == 0)
            {
                MsgClient.DoBuyNotify();
            }
        }
        catch (Exception ex)
        {
            Debug.LogWarning("buy result error:" + ex.ToString());
        }        
    }
    #endregion
    /// <summary>
    /// Falls back to the configured GameID while no id has been set or pinned by Init.
    /// </summary>
    public string TrueGameId
    {
        get
        {
            return string.IsNullOrEmpty(mTrueGameId) ? xyjClient.mADIDConfg.GameID : mTrueGameId;
        }
        set
        {
            mTrueGameId = value;
        }
    }

    /// <summary>
    /// Returns the saved account as JSON, with the password decrypted, at most once: the
    /// T3SS.AccountSDK marker set here makes every later call return an empty string.
    /// </summary>
    public string getQuickAccount()
    {
        if (PlayerPrefs.HasKey("T3SS.USER") && PlayerPrefs.HasKey("T3SS.PWD") && !PlayerPrefs.HasKey("T3SS.AccountSDK"))
        {
            PlatformManger.QuicAccount param = new PlatformManger.QuicAccount();

            if (param != null)
            {
                PlayerPrefs.SetString("T3SS.AccountSDK", "true");
                param.userName = PlayerPrefs.GetString("T3SS.USER");
                string pwd=PlayerPrefs.GetString("T3SS.PWD");
                param.password = DES.DecryptDES(pwd);
                return LitJson.JsonMapper.ToJson(param);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Keeps the parts of a platform text meant for this game. The text is split on the null
    /// character, or on the literal two-character sequence backslash-zero when that appears. A part
    /// of the form "#id#text" whose numeric id matches the configured GameID is reduced to its
    /// text; other numeric ids drop the part; everything else is kept as it is. For example, with
    /// GameID 12, the parts "#12#Hi", "#7#Yo" and "Bye" give "HiBye".
    /// </summary>
    public static string TranslatePlatformText(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        string[] replaceText = { "\0" };
        //替换字符
        if (text.Contains("\\0"))
        {
            string[] replaceText2 = { "\\0" };
            replaceText = replaceText2;
        }
        string rt = string.Empty;
        string[] ntext = text.Split(replaceText, System.StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < ntext.Length; i++)
        {
            string str = ntext[i];
            // The '#' must not be the last character, otherwise the part is kept unchanged.
            if (str.Contains("#") && (str.IndexOf("#") + 1) < str.Length)
            {
                str = str.Substring(str.IndexOf("#") + 1);
                if (str.Contains("#") && (str.IndexOf("#") + 1) < str.Length)
                {
                    string gid = str.Substring(0, str.IndexOf("#")).Trim();
                    int nGid = 0;
                    // A non-numeric id leaves ntext[i] untouched, so the whole original part,
                    // prefix included, is appended.
                    if (int.TryParse(gid, out nGid))
                    {
                        if (gid == xyjClient.mADIDConfg.GameID.Trim())
                        {
                            ntext[i] = str.Substring(str.IndexOf("#") + 1);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
            rt += ntext[i];
        }
        return rt;
    }

    public void SDKGoogleAchievement(string achievementId)
    {
        try
        {
            mPlatform.GoogleAchievement(achievementId);
        }
        catch (Exception e)
        {
            Debug.Log("SDKGoogleAchievement:" + e.ToString());
        }
    }

    public void SDKShowPopUpWindow(string key)
    {
        try
        {
            mPlatform.ShowPopUpWindow(key);
        }
        catch (Exception e)
        {
            Debug.Log("SDKShowPopUpWindow:" + e.ToString());
        }
    }
    public void SDKNaverCafe(string isShow)
    {
        try
        {
            mPlatform.NaverCafe(isShow);
        }
        catch (Exception e)
        {
            Debug.Log("SDKNaverCafe:" + e.ToString());
        }
    }

    public class FacebookShareInfo
    {
        public string shareType;
        public string linkUrl;
        public string shareContent;
        public string shareTitle;
        public string imagePath;
        public string imageUrl;
    }

    public void SDKFacebookShare(string shareInfo)
    {
        try
        {
            // Passes the callback name onFacebookShare with the object name so the SDK's reply
            // comes back to that method.
            mPlatform.FacebookShare(MsgObjName, "onFacebookShare", shareInfo);
        }
        catch (Exception e)
        {
            Debug.Log("SDKFacebookShare:" + e.ToString());
        }
    }

    public void SDKUnRegister()
    {
        try
        {
            mPlatform.UnRegister(MsgObjName);
        }
        catch (Exception e)
        {
            Debug.Log("SDKUnRegister:" + e.ToString());
        }
    }

    public void SDKFriends(string extJson)
    {
        try
        {
            mPlatform.ShowFriends(extJson);
        }
        catch (Exception e)
        {
            Debug.Log("SDKUnRegister:" + e.ToString());
        }
    }

    public void SDKShowClause()
    {
        try
        {
            mPlatform.ShowClause();
        }
        catch (Exception e)
        {
            Debug.Log("SDKUnRegister:" + e.ToString());
        }
    }

    public void KakaoSharePic(string imgPath, int battleScore)
    {
        try
        {
            // The score is sent as its decimal string.
            mPlatform.PhotoShare(imgPath,battleScore.ToString());
        }
        catch (Exception e)
        {
            Debug.Log("SDKUnRegister:" + e.ToString());
        }
        Debug.LogWarning("call kakao share PIC");
    }

    void onFacebookShare(string msg)
    {
        if(string.IsNullOrEmpty(msg))
            return;
        if (msg == "success")
            return;
    }
    
    void eveOnSDKShowKoreaAd(ClientEvent eve)
    {
        // Shows the popup only on the first scene-load-end event; its key is the configured
        // ShowPop value followed by "_main".
        if (!mHasShowPopUp)
        {
            SDKShowPopUpWindow(xyjClient.mADIDConfg.ShowPop + "_main");
            mHasShowPopUp = true;
        }
    }

    void eveOnLevelChange(ClientEvent eve)
    {
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
            return;
        // Fires only when the level equals the configured limit exactly, so a level change that
        // skips past that value sends nothing.
        if (user.GetLevelValue() == xyjClient.Setting.GoogleAchivementLimitLevel)
        {
            SDKGoogleAchievement(string.Empty);
        }
    }

    public void CallKakaoFriendGive()
    {
        FriendParam f = new FriendParam();
        f.type = "gameFriends";
        string param = JsonMapper.ToJson(f);
        Debug.LogError(param);
        // Sent as JSON with type "gameFriends" through SDKFriends, which passes it unchanged to
        // the SDK.
        instance.SDKFriends(param);
        Debug.Log("Call KakaoFriendGive success");
    }
}
