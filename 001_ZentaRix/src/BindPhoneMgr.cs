/*
 * Binds a phone number to the logged-in account over HTTP. Callers fill PhoneNumber, Password and
 * ValiCode, then call DealGetVali to have a verification code sent and DealBind to submit that
 * code. Each of these checks its inputs, builds a URL from the SDK base address and a form of
 * escaped fields, and passes both to HttpAccessorManager with a callback. The callbacks parse the
 * reply as CBindResultCode, and when a result counts as bound they send
 * MsgQuest.SendPhoneBindSuccess and raise GEMBindPhoneSuc. A third URL and form pair asks whether
 * the account is already bound.
 */
using UnityEngine;
using T3GameClient;
using Common;

using LorvoNor;

//绑定手机模块管理器
public class BindPhoneMgr : Singleton<BindPhoneMgr>
{
    /// <summary>
    /// Fallback timeout for DealGetVali and DealBind, used only when xyjClient.Setting.NetConfig is
    /// null.
    /// </summary>
    protected const int RequestOutTime = 10000;

    //绑定手机号码
    private string mPhoneNum = null;
    /// <summary>
    /// DealGetVali and DealBind reject a null or empty value. It is escaped into every form except
    /// the bind-check form.
    /// </summary>
    public string PhoneNumber
    {
        get { return mPhoneNum; }
        set { mPhoneNum = value; }
    }
    //绑定手机交易密码
    private string mPassword = null;
    /// <summary>
    /// It is never sent as entered: GetMd5Password first combines it with the account. ClearData
    /// leaves it in place.
    /// </summary>
    public string Password
    {
        get { return mPassword; }
        set { mPassword = value; }
    }

    //绑定手机，获取到的验证码
    private string mvaliCode = null;
    public string ValiCode
    {
        get { return mvaliCode; }
        set { mvaliCode = value; }
    }

    /// <summary>
    /// Composite format with one slot for the SDK base address, so a base B yields
    /// "B/bindUserSendMessageForCq?". The fields are passed separately as a WWWForm.
    /// </summary>
    private static string bindUserSendMsgUrl = "{0}/" +
    "bindUserSendMessageForCq?";

    private static string bindPhone4UserUrl = "{0}/" +
    "bindPhoneForCqUser?";

    private static string isBindPhoneNumUrl = "{0}/" +
    "isBindPhoneNum?";

    /// <summary>
    /// Shared buffer for the three URL builders. Each builder resets Length to 0 first, or the new
    /// URL would be appended after the previous one.
    /// </summary>
    private System.Text.StringBuilderEx strBuilder = new System.Text.StringBuilderEx(1024);

    /// <summary>
    /// Empties the phone number and the code between attempts. The password is kept.
    /// </summary>
    public void ClearData()
    {
        PhoneNumber = string.Empty;   
        ValiCode = string.Empty;
    }

    #region 检查数据有效性
    public bool IsMobileNo()
    {
        return true;
    }
    #endregion

    #region 获取绑定手机界面的Tips字符串
    /// <summary>
    /// Escapes both the account and the password before LoginManager.EncodePassword combines them.
    /// The forms then escape this result once more when they add it.
    /// </summary>
    private string GetMd5Password()
    {
        //使用转义后的用户名对密码进行加密
        string escapedAccount = WWW.EscapeURL(Singleton<LoginManager>.GetInstance().UserAccount);
        return LoginManager.EncodePassword(escapedAccount, WWW.EscapeURL(mPassword));
    }

    /// <summary>
    /// Falls back to the key itself when StrMgrEx has no text for it, so a caller gets the key
    /// rather than null.
    /// </summary>
    public string GetTips(string keyCode)
    {
        string strInfo = Singleton<StrMgrEx>.GetInstance().GetStr(keyCode);
        if (strInfo == null)
        {
            return keyCode;
        }

        return strInfo;
    }
    #endregion

    #region 发送请求验证码
    //验证码的url
    public string SendMessageUrl()
    {
        strBuilder.Length = 0;
        //读取SDK通讯站点
        string baseUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.SDKURl);
        strBuilder.AppendFormat(bindUserSendMsgUrl, baseUrl);
        return strBuilder.ToString();
    }
    //验证码的extraform
    public WWWForm GetSendMsgForm()
    {
        // Fields for requesting a code: the escaped account, the encoded password and the phone
        // number, with no code yet.
        WWWForm extraForm = new WWWForm();
        extraForm.AddField("passportName", WWW.EscapeURL(Singleton<LoginManager>.GetInstance().UserAccount));
        extraForm.AddField("password", WWW.EscapeURL(GetMd5Password()));
        extraForm.AddField("phoneNum", WWW.EscapeURL(mPhoneNum));
        return extraForm;
    }
    #endregion

    //绑定玩家
    public string BindUserUrl()
    {
        strBuilder.Length = 0;
        //读取SDK通讯站点
        string baseUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.SDKURl);
        strBuilder.AppendFormat(bindPhone4UserUrl, baseUrl);
        return strBuilder.ToString();
    }

    public WWWForm GetBindUserForm()
    {
        WWWForm extraForm = new WWWForm();
        extraForm.AddField("passportName", WWW.EscapeURL(Singleton<LoginManager>.GetInstance().UserAccount));
        extraForm.AddField("password", WWW.EscapeURL(GetMd5Password()));
        extraForm.AddField("phoneNum", WWW.EscapeURL(mPhoneNum));
        extraForm.AddField("valiCode", WWW.EscapeURL(mvaliCode));
        return extraForm;
    }

    //判断是否已经绑定
    public string IsBindPhoneUrl()
    {
        strBuilder.Length = 0;
        //读取SDK通讯站点
        string baseUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.SDKURl);
        strBuilder.AppendFormat(isBindPhoneNumUrl, baseUrl);
        return strBuilder.ToString();
    }

    //判断是否已经绑定的参数
    public WWWForm GetIsBindPhoneForm()
    {
        WWWForm extraForm = new WWWForm();
        extraForm.AddField("passportName", WWW.EscapeURL(Singleton<LoginManager>.GetInstance().UserAccount));
        return extraForm;
    }


    #region 请求验证码的管理
    /// <summary>
    /// Each failed check shows a message and returns false. The phone is checked before the
    /// password, so an empty phone hides the empty-password message. True only means the request
    /// was started; the outcome arrives later in OnResponseValiCode.
    /// </summary>
    public bool DealGetVali()
    {
        if (string.IsNullOrEmpty(mPhoneNum))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_PHONE_EMPTY");
            return false;
        }

        if (!IsMobileNo())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("REQUEST_VALICODE_STATUS_-1302");
            return false;
        }

        if (string.IsNullOrEmpty(mPassword))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_PASSWORD_EMPTY");
            return false;
        }

        //发送验证码申请
        string url = SendMessageUrl();
        // HttpCheckTimeout from the network config is used when that config exists; otherwise
        // RequestOutTime (10000) is used.
        int timeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : RequestOutTime;                
        WWWForm extraForm = Singleton<BindPhoneMgr>.GetInstance().GetSendMsgForm();
        HttpAccessorManager.GetInstance().StartRequestGetEx(url, OnResponseValiCode, timeout, false, extraForm);
        return true;
    }
    #endregion

    #region 请求绑定手机的管理
    /// <summary>
    /// Adds the GEMGetValiCode event before any checks, so every reply produces one. Its parameter
    /// tells how the reply ended: the transport code when code is not 1 or the loader is null, 2
    /// when the body cannot be parsed or parses to null, and otherwise the server's resultCode.
    /// Only the two parse-failure paths show a message.
    /// </summary>
    private void OnResponseValiCode(int code, WWW wwwLoader)
    {
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMGetValiCode);

        if (code != 1 || wwwLoader == null)
        {
            if (evt != null)
            {
                evt.AddParameter(code);
            }
            DebugLog.LogException("ResponseValiCode Error Code:" + code);
            return;
        }

        CBindResultCode resultCode = null;

        try
        {
            resultCode = LitJson.JsonMapper.ToObject<CBindResultCode>(wwwLoader.text);
        }
        catch (System.Exception ex)
        {
            DebugLog.LogException(ex.Message.ToString());
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_SYSTEM_ERROR");
            if (evt != null)
            {
                evt.AddParameter(2);
            }
            return;
        }

        if (resultCode == null)
        {
            DebugLog.LogException("ResultCode is NULL!");
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_SYSTEM_ERROR");
            if (evt != null)
            {
                evt.AddParameter(2);
            }
            return;
        }

        if (evt != null)
        {
            evt.AddParameter(resultCode.resultCode);
        }

        // A result of -1304 from the code request is handled like a successful bind: the success
        // protocol is sent and GEMBindPhoneSuc raised, with no bind request made.
        if (resultCode.resultCode == -1304)
        {
            //发送绑定手机成功协议
            MsgQuest.SendPhoneBindSuccess();

            //传递绑定手机成功事件
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMBindPhoneSuc);
        }
    }
    #endregion

    #region 绑定手机管理
    /// <summary>
    /// Checks the phone, the password and the code in that order and stops at the first empty one.
    /// It returns nothing, so callers learn the outcome only through OnResponseBinding's messages
    /// and events.
    /// </summary>
    public void DealBind()
    {
        if (string.IsNullOrEmpty(mPhoneNum))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_PHONE_EMPTY");
            return;
        }

        if (!IsMobileNo())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("REQUEST_VALICODE_STATUS_-1302");
            return;
        }

        if (string.IsNullOrEmpty(mPassword))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_PASSWORD_EMPTY");
            return;
        }

        if (string.IsNullOrEmpty(mvaliCode))
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_VALICODE_EMPTY");
            return;
        }

        //发送绑定申请
        string url = BindUserUrl();
        DebugLog.LogError("================================BindUserUrl: " + url);
        int timeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : RequestOutTime;
        WWWForm extraForm = Singleton<BindPhoneMgr>.GetInstance().GetBindUserForm();
        HttpAccessorManager.GetInstance().StartRequestGetEx(url, OnResponseBinding, timeout, false, extraForm);
    }

    /// <summary>
    /// Unlike OnResponseValiCode, this adds no result event. A transport failure is only logged, so
    /// no message is shown for it.
    /// </summary>
    void OnResponseBinding(int code, WWW wwwLoader)
    {
        if (code != 1 || wwwLoader == null)
        {
            DebugLog.LogException("ResponseValiCode Error Code:" + code);
            return;
        }

        CBindResultCode resultCode = null;

        try
        {
            resultCode = LitJson.JsonMapper.ToObject<CBindResultCode>(wwwLoader.text);
        }
        catch (System.Exception ex)
        {
            DebugLog.LogException(ex.Message.ToString());
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_SYSTEM_ERROR");
            return;
        }

        if (resultCode == null)
        {
            DebugLog.LogException("ResultCode is NULL!");
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("BINDPHONE_SYSTEM_ERROR");
            return;
        }

        // Every parsed result is shown through a key built from it. For example, resultCode 1
        // gives "REQUEST_BINDING_STATUS_1" and -1302 gives "REQUEST_BINDING_STATUS_-1302".
        string strInfo = "REQUEST_BINDING_STATUS_" + resultCode.resultCode.ToString();
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage(strInfo);

        // Only 1 counts as bound here, whereas the code-request path treats -1304 that way.
        if (resultCode.resultCode == 1)
        {
            //发送绑定手机成功协议
            MsgQuest.SendPhoneBindSuccess();

            //传递绑定手机成功事件
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMBindPhoneSuc);
        }
    }
    #endregion
}
