/*
 * Handles the invite-code feature. It holds reward tables read from an XML config and runs signed
 * HTTP GET exchanges with the invite service and with the endpoint behind mKakaoInviteUrl. Init
 * resets state and registers Load as the loader for invite_conf_client. Each Request method builds
 * its URL in the shared mStrBuilder, signs it with MD5 over concatenated fields, and passes the
 * URL and a callback to HttpAccessorManager. The callbacks parse the JSON reply with LitJson,
 * update the cached code, counts and mErrorCode, and raise client events or show message codes.
 * RequestGenCode and RequestInviteInfo share the callback OnInviteCodeRes.
 */
using Assets.Scripts.Logic.Utility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using Common;

using LitJson;
using T3GameClient;
using LorvoNor;
using UnityEngine;

/// <summary>
/// Root type for XmlSerializer. Each list collects the repeated elements with the given name, but
/// Load reads only the first element of each list.
/// </summary>
[XmlType(TypeName = "ArrayOfInvite_reward")]
public class ArrayOfInvite_reward
{
    [XmlElement("invite_reward_list", Order = 1)]
    public List<invite_reward_list> mGiftList;

    [XmlElement("invitee_reward_list", Order = 2)]
    public List<invitee_reward_list> mInviteeRewardList;

    [XmlElement("kakao_invite_reward_list", Order = 3)]
    public List<invite_reward_list> mKakaoInviteeRewardList;
}

/// <summary>
/// Wraps the repeated award elements of one reward list, for both the invite list and the
/// kakao_invite list.
/// </summary>
[XmlType(TypeName = "invite_reward_list")]
public class invite_reward_list
{
    [XmlElement("award", Order = 3)]
    public List<invite_reward> awardlist;
}

[XmlType(TypeName = "invitee_reward_list")]
public class invitee_reward_list
{
    [XmlElement("award", Order = 4)]
    public List<invitee_reward> awardlist;
}


/// <summary>
/// Maps XML attributes onto fields. A missing item or desc stays String.Empty, a missing count
/// stays 1, and a missing number or level stays 0.
/// </summary>
[XmlType(TypeName = "award")]
public class invite_reward
{
    [XmlAttribute("number")]
    public int number;

    [XmlAttribute("level")]
    public int level;

    [XmlAttribute("item")]
    public string item = string.Empty;

    [XmlAttribute("desc")]
    public string desc = string.Empty;

    [XmlAttribute("count")]
    public int count = 1;
}


/// <summary>
/// Unlike invite_reward, count defaults to 0 here when the attribute is missing.
/// </summary>
[XmlType(TypeName = "invitee_award")]
public class invitee_reward
{
    [XmlAttribute("count")]
    public int count;

    [XmlAttribute("item")]
    public string item = string.Empty;
}

public class InviteManager : Singleton<InviteManager>
{
    /// <summary>
    /// Converted to JSON by LitJson, then Base64-encoded and URL-escaped, and sent as the data
    /// parameter by RequestKakaoInviteInfo.
    /// </summary>
    public class KakaoRequest
    {
        public string userName = string.Empty;
        public string gatewayId = string.Empty;
        public string gameId = string.Empty;
        public string sign = string.Empty;
    }

    /// <summary>
    /// Both fields arrive as strings and are parsed to int in OnInviteKakaoCodeRes. A code of 1
    /// means msg holds the count.
    /// </summary>
    public class KakaoCodeInfo
    {
        public string code;
        public string msg;
    }

    //邀请相关的Url地址
    private const string GenCodeUrl = @"{0}/generateInviteCode.php?userName={1}&type={2}&gameId={3}&gatewayId={4}&sign={5}";
    /// <summary>
    /// In all three invite templates {0} is mInviteUrl and the last placeholder is the MD5
    /// signature. The fields in between follow the same order as the signature input.
    /// </summary>
    private const string InviteGiftUrl = @"{0}/invite.php?userName={1}&inviteCode={2}&gameId={3}&gatewayId={4}&sign={5}";
    private const string InviteQueryUrl = @"{0}/queryInviteCode.php?userName={1}&gameId={2}&gatewayId={3}&sign={4}";
    private const string InviteKakaoQueryUrl = @"{0}/inviteAmount.php?data={1}";
    /// <summary>
    /// Used only by RequestKakaoInviteInfo. The other requests sign with
    /// xyjClient.Setting.InviteMD5Key instead.
    /// </summary>
    private const string Invitekey = "INVITE_KEY_PLACEHOLDER";
    /// <summary>
    /// Sent as the type parameter and also included in the RequestGenCode signature, just after the
    /// user name.
    /// </summary>
    private const int mCodeType = 1;
    private const int mNoValidCode = 307;   // 没有有效的邀请码
    private const int mExpireCode = 308;    // 邀请码过期

    /// <summary>
    /// These lists stay null until Load finds the matching list, and Clear does not reset them.
    /// </summary>
    private List<invite_reward> mGiftList;
    private List<invitee_reward> mInviteeList;
    private List<invite_reward> mKakaoInvateList;
    private string mInviteCode = string.Empty;
    private string mExpireTime = string.Empty;
    /// <summary>
    /// Set to 0 after a successful code reply or a successful count reply, and otherwise holds the
    /// last failing code. Both OnInviteCodeRes and OnInviteKakaoCodeRes write it, so whichever
    /// reply came last decides what IsCodeExpire returns.
    /// </summary>
    private int mErrorCode = 0;
    private int mCurInviteNum = 0;
    private int mCurKakaoInviteNum = 0;
    private int mTotalInviteNum = 0;
    /// <summary>
    /// OnInviteCodeRes sets this on any reply, even an empty or malformed one. After that,
    /// RequestInviteInfo sends nothing until Clear runs.
    /// </summary>
    private bool mRequestInviteInfo = false;

    private StringBuilderEx mStrBuilder = new StringBuilderEx(1024);

    /// <summary>
    /// Requests sent before Load has run use this value. Load replaces it with HttpCheckTimeout
    /// whenever NetConfig is set.
    /// </summary>
    private int mRequestOutTime = 30000;

    /// <summary>
    /// Overwritten from UserCommentManger at the start of each invite request. mKakaoInviteUrl is
    /// used exactly as initialised.
    /// </summary>
    string mInviteUrl = "http://invite.example/mobile/invite";
    string mKakaoInviteUrl = "http://kakao-invite.example/union/mps/friend";
    bool mIsFirstEnterGame = true;    // 是否第一次进入游戏

    public string InviteCode
    {
        get
        {
            return mInviteCode;
        }

        set
        {
            mInviteCode = value;
        }
    }

    public string ExpireTime
    {
        get
        {
            return mExpireTime;
        }

        set
        {
            mExpireTime = value;
        }
    }

    public int CurInviteNum
    {
        get
        {
            return mCurInviteNum;
        }

        set
        {
            mCurInviteNum = value;
        }
    }

    public int TotalInviteNum
    {
        get
        {
            return mTotalInviteNum;
        }
    }

    /// <summary>
    /// Encoding.Default is the runtime's default encoding, so non-ASCII input can produce different
    /// bytes on different platforms. ASCII input like "ab" always gives "YWI=".
    /// </summary>
    public static string Base64Encode(string str)
    {
        byte[] bytes = Encoding.Default.GetBytes(str);

        return Convert.ToBase64String(bytes);
    }

    /// <summary>
    /// Load does not run here. It runs later, when the config loader delivers the
    /// invite_conf_client bytes.
    /// </summary>
    public void Init()
    {
        Clear();

        // 加载配置表
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCInvite, "invite_conf_client", Load);
    }

    /// <summary>
    /// Resets the cached code, expiry, counts and flags. It leaves the reward lists, mErrorCode and
    /// mCurKakaoInviteNum as they were.
    /// </summary>
    public void Clear()
    {
        mInviteCode = string.Empty;

        mExpireTime = string.Empty;

        mCurInviteNum = 0;
        mTotalInviteNum = 0;

        mIsFirstEnterGame = true;
        mRequestInviteInfo = false;
    }

    private void Load(byte[] inviteReward)
    {
        if (xyjClient.Setting.NetConfig != null)
        {
            mRequestOutTime = xyjClient.Setting.NetConfig.HttpCheckTimeout;
        }

        if (inviteReward == null)
        {
            return;
        }

        string autoXml = System.Text.Encoding.UTF8.GetString(inviteReward);

        try
        {
            // If deserialization throws, the warning is logged and any lists from an earlier Load
            // stay in place.
            ArrayOfInvite_reward awards = GenericXmlSerializer.ReadFromXmlString<ArrayOfInvite_reward>(autoXml);
            if (awards != null && awards.mGiftList != null && awards.mGiftList.Count > 0)
            {
                // Only the first list element is used, so later invite_reward_list elements in the
                // XML are ignored.
                mGiftList = awards.mGiftList[0].awardlist;
            }
            if (awards != null && awards.mInviteeRewardList != null && awards.mInviteeRewardList.Count > 0)
            {
                mInviteeList = awards.mInviteeRewardList[0].awardlist;
            }

            if (awards != null && awards.mKakaoInviteeRewardList != null && awards.mKakaoInviteeRewardList.Count > 0)
            {
                mKakaoInvateList = awards.mKakaoInviteeRewardList[0].awardlist;
            }

        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(ex.Message);   
        }
    }

    public List<invite_reward> GetGiftList()
    {
        return mGiftList;
    }

    public List<invitee_reward> GetInviteeList()
    {
        return mInviteeList;
    }

    public List<invite_reward> GetKakaoInviteList()
    {
        return mKakaoInvateList;
    }

    /// <summary>
    /// The signature concatenates user, code type, TrueGameId, gateway id and InviteMD5Key. The
    /// method always returns true once the request has started.
    /// </summary>
    public bool RequestGenCode()
    {
        mInviteUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.InviteURL);
        mStrBuilder.Length = 0;

        string userName = Singleton<LoginManager>.GetInstance().UserAccount;
        string key = userName + mCodeType + PlatformManger.instance.TrueGameId + Singleton<ServiceManager>.GetInstance().ActiveGatewayID + xyjClient.Setting.InviteMD5Key;
        string signStr = ClientCommon.MakeMD5(key);
        mStrBuilder.AppendFormat(GenCodeUrl, mInviteUrl, WWW.EscapeURL(userName), mCodeType, WWW.EscapeURL(PlatformManger.instance.TrueGameId), WWW.EscapeURL(Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString()), signStr);

        HttpAccessorManager.GetInstance().StartRequestGet(mStrBuilder.ToString(), OnInviteCodeRes, mRequestOutTime);
        return true;
    }

    public bool RequestInviteInfo()
    {
        // This returns true both when the request is skipped and when it is sent, so callers can't
        // tell the two cases apart.
        if (mRequestInviteInfo)
        {
            return true;
        }
        mInviteUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.InviteURL);
        mStrBuilder.Length = 0;

        string userName = Singleton<LoginManager>.GetInstance().UserAccount;
        // The signature has the same order as in RequestGenCode but without the code type.
        string key = userName + PlatformManger.instance.TrueGameId + Singleton<ServiceManager>.GetInstance().ActiveGatewayID + xyjClient.Setting.InviteMD5Key;
        string signStr = ClientCommon.MakeMD5(key);
        mStrBuilder.AppendFormat(InviteQueryUrl, mInviteUrl, WWW.EscapeURL(userName), WWW.EscapeURL(PlatformManger.instance.TrueGameId), WWW.EscapeURL(Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString()), signStr);

        HttpAccessorManager.GetInstance().StartRequestGet(mStrBuilder.ToString(), OnInviteCodeRes, mRequestOutTime);
        return true;
    }

    public bool RequestInvitedGift(string giftCode)
    {
        // A code of the wrong length shows message "202" and sends nothing. giftCode must not be
        // null, because .Length is read before anything else.
        if (giftCode.Length != xyjClient.Setting.InviteCodeLen)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("202");
            return false;
        }

        mInviteUrl = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.InviteURL);
        mStrBuilder.Length = 0;

        string userName = Singleton<LoginManager>.GetInstance().UserAccount;
        // The gift code goes between the user name and the game id, matching its position in
        // InviteGiftUrl.
        string key = userName + giftCode + PlatformManger.instance.TrueGameId + Singleton<ServiceManager>.GetInstance().ActiveGatewayID + xyjClient.Setting.InviteMD5Key;
        string signStr = ClientCommon.MakeMD5(key);
        mStrBuilder.AppendFormat(InviteGiftUrl, mInviteUrl, WWW.EscapeURL(userName), WWW.EscapeURL(giftCode), WWW.EscapeURL(PlatformManger.instance.TrueGameId), WWW.EscapeURL(Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString()), signStr);

        HttpAccessorManager.GetInstance().StartRequestGet(mStrBuilder.ToString(), OnInviteGiftRes, mRequestOutTime);
        return true;
    }

    public bool RequestKakaoInviteInfo()
    {
        mStrBuilder.Length = 0;


        string userName = Singleton<LoginManager>.GetInstance().UserAccount;
        // Signs with Invitekey rather than the configured MD5 key.
        string key = userName + PlatformManger.instance.TrueGameId + Singleton<ServiceManager>.GetInstance().ActiveGatewayID + Invitekey;
        string signStr = ClientCommon.MakeMD5(key);

        KakaoRequest req = new KakaoRequest();
        req.gameId = PlatformManger.instance.TrueGameId;
        req.gatewayId = Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString();
        req.userName = userName;
        req.sign = signStr;
        string json = Base64Encode(LitJson.JsonMapper.ToJson(req));
        // The escape step is needed because Base64 output can contain '+', '/' and '=', which are
        // not safe unescaped in a query value.
        json = WWW.EscapeURL(json);

        mStrBuilder.AppendFormat(InviteKakaoQueryUrl, mKakaoInviteUrl, json);

        HttpAccessorManager.GetInstance().StartRequestGet(mStrBuilder.ToString(), OnInviteKakaoCodeRes, mRequestOutTime);
        return true;
    }

    /// <summary>
    /// Both code and msg have to parse as integers. A non-numeric msg drops the reply, with no
    /// event and no message, even when code is 1.
    /// </summary>
    private void OnInviteKakaoCodeRes(string response)
    {
        Debug.Log("response" + response);
        if (String.IsNullOrEmpty(response))
        {
            return;
        }
        KakaoCodeInfo codeInfo = null;
        ClientCommon.Log("----------------------------------" + response);
        try
        {
            codeInfo = LitJson.JsonMapper.ToObject<KakaoCodeInfo>(response);
        }
        catch (Exception ex)
        {
            ClientCommon.Log(ex.Message);
            return;
        }
        if (codeInfo == null)
        {
            return;
        }

        int code = 0;
        int msg = 0;

        try
        {
            code = int.Parse(codeInfo.code);
            msg = int.Parse(codeInfo.msg);
        }
        catch (Exception ex)
        {
            ClientCommon.Log(ex.Message);
            return;
        }

        // Success here is code 1, while the invite-service replies use 0. Any other code is shown
        // as a message keyed by its raw text.
        if (code == 1)
        {
            mErrorCode = 0;
            mCurKakaoInviteNum = msg;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEKaKaoCodeChange);
        }
        else
        {
            mErrorCode = code;
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(codeInfo.code.ToString());
        }
    }

    /// <summary>
    /// Code 0 shows INVITE_GIFT_SUCCESS and requests the present list. Any other code is shown as a
    /// message keyed by that number.
    /// </summary>
    private void OnInviteGiftRes(string response)
    {
        if (String.IsNullOrEmpty(response))
        {
            return;
        }
        InviteGiftResult giftResult = null;
        try
        {
            giftResult = LitJson.JsonMapper.ToObject<InviteGiftResult>(response);
        }
        catch (Exception ex)
        {
            ClientCommon.Log(ex.Message);
            return;
        }
        if (giftResult == null)
        {
            return;
        }

        if (giftResult.code == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("INVITE_GIFT_SUCCESS");
            MsgPresent.SendGetPresentList();
        }
        else
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(giftResult.code.ToString());
        }
    }

    private void OnInviteCodeRes(string response)
    {
        // The flag is set before any checks, so even a failed or unreadable reply stops
        // RequestInviteInfo from sending again.
        mRequestInviteInfo = true;
        if (String.IsNullOrEmpty(response))
        {
            return;
        }
        CodeInfoResult codeResult = null;
        try
        {
            codeResult = LitJson.JsonMapper.ToObject<CodeInfoResult>(response);
        }
        catch (Exception ex)
        {
            ClientCommon.Log(ex.Message);
            return;
        }
        if (codeResult == null)
        {
            return;
        }

        if (codeResult.code == 0)
        {
            mErrorCode = 0;
            mInviteCode = codeResult.inviteCode;
            mExpireTime = codeResult.expireTime;
            // A missing or non-numeric count becomes 0 through TryParse.
            Int32.TryParse(codeResult.inviteCodeNumber, out mCurInviteNum);
            Int32.TryParse(codeResult.inviteTotalNumber, out mTotalInviteNum);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEInviteCodeChange);

            if (mIsFirstEnterGame)
            {
                mIsFirstEnterGame = false;
            }
        }
        else
        {
            mErrorCode = codeResult.code;
            // Codes 307 and 308 are only recorded, with no message shown. IsCodeExpire reports the
            // 308 case.
            if (codeResult.code != mNoValidCode && codeResult.code != mExpireCode)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(codeResult.code.ToString());
            }
        }
    }

    public bool IsCodeExpire()
    {
        // This is true only while the last failing reply was 308. Any later successful code or
        // count reply resets mErrorCode to 0.
        return mErrorCode == mExpireCode;
    }

    public int CurKakaoInviteNum
    {
        get
        {
            return mCurKakaoInviteNum;
        }

        set
        {
            mCurKakaoInviteNum = value;
        }
    }
}
