/*
 * Builds the URLs for the in-game feedback service and holds the player and question data they
 * carry. One path, WantT3GM, fills identity fields and opens a web view on a URL signed with
 * account, key and time; the other, InitInfo then setQuestionType, setQuestionText and
 * CreateQueryUrl or CreateListUrl, serves CGmPanel's HTTP requests with MD5 hashes of account or
 * player id. ShowGmPanel instead passes a JSON parameter object to an Android Java class. Both URL
 * paths share playerAccount, gameRole, gameId, gameServer and one StringBuilder, so whichever of
 * InitInfo or WantT3GM ran last decides those values.
 */
using System;

using T3GameClient;
using LitJson;
using UnityEngine;
using System.Text;
using System.Security.Cryptography;

public class T3GMManager : T3GameClient.Singleton<T3GMManager>
{
    private AndroidJavaObject mAndroidObj = null;

    /// <summary>
    /// Ten slots: base URL, escaped ids and names, the numeric gateway id, timestamp, sign and
    /// numeric type.
    /// </summary>
    private static string T3GMUrl = "{0}?playerId={1}&playerAccount={2}&gameRole={3}&gameServer={4}&gameServerId={5}&gameId={6}&time={7}&sign={8}&type={9}";
    /// <summary>
    /// Twelve slots filled by CreateQueryUrl; the last carries whichever hash was placed in
    /// MD5String.
    /// </summary>
    private static string GMQueryUrl = "{0}/insertQuestionFromClient.php?questionTypeId={1}&questionType={2}&typeOptionId={3}&typeOption={4}&playerId={5}&playerAccount={6}&gameRole={7}&gameId={8}&gameServer={9}&questionText={10}&MD5String={11}";

    private static string GMListUrl = "{0}/listQueryGameQuestions.php?playerId={1}&gameRole={2}&gameId={3}&gameServer={4}&MD5String={5}";

    /// <summary>
    /// Read only by ComputeSign, where it sits between account and time.
    /// </summary>
    private string Md5Key = "YOUR_SIGN_KEY";

    /// <summary>
    /// Serialized with LitJson into the string passed to the Android call; phoneNum and email stay
    /// empty in this code.
    /// </summary>
    public class CGmParam
    {
        public string appKey = "YOUR_APP_KEY";
        public string userId = string.Empty;
        public string nickname = string.Empty;
        public string phoneNum = string.Empty;
        public string email = string.Empty;
    }

    /// <summary>
    /// Does nothing when no character is selected. The parameter object and the Java object are
    /// created once and reused; if the Java object cannot be built, the error is logged, the call
    /// is skipped, and creation is tried again on the next call.
    /// </summary>
    public void ShowGmPanel()
    {
        CharSummary CharSummaryData = Singleton<GameClient>.GetInstance().GetSelectChar();
        if (CharSummaryData == null)
        {
            return;
        }

        string jsonString = string.Empty;

        if (m_GmParam == null)
        {
            m_GmParam = new CGmParam();
        }

        if (m_GmParam != null)
        {
            m_GmParam.appKey = "YOUR_APP_KEY";
            m_GmParam.userId = T3GameClient.Singleton<LoginManager>.GetInstance().UserAccount;
            m_GmParam.nickname = CharSummaryData.Name;
            jsonString = JsonMapper.ToJson(m_GmParam);
        }

        if (mAndroidObj == null)
        {
            try
            {
                mAndroidObj = new AndroidJavaObject("com.lk.service.CustomerService");
            }
            catch (Exception e)
            {
                Debug.Log("init" + e.ToString());
            }
        }
        if (mAndroidObj != null)
        {
            mAndroidObj.Call("UnityCallService", jsonString);
        }
    }

    //GM
    private string GetUnixTimeStamp()
    {
        // Whole seconds since the Unix epoch in UTC: ticks since that point divided by 10 000 000
        // ticks per second.
        string unixTimeStamp = ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000).ToString();
        return unixTimeStamp;
    }

    private string ComputeSign(string account, string time)
    {
        // The sign is the MD5 of account, key and time joined without separators, so the same
        // account within the same second always gives the same sign.
        string signSource = account + Md5Key + time;
        return ClientCommon.MakeMD5(signSource);
    }

    CGmParam m_GmParam;

    private string playId;
    private int gameServerId;
    private int type;
    #region request->获取客户url
    public string CreatRequestUrl()
    {
        // Resets the shared builder first; without this the new URL would be appended to the
        // previous one.
        string time = GetUnixTimeStamp();
        strBuilder.Length = 0;
        string Url = T3GameClient.Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.GMURL);
        // String fields are URL-escaped; the numeric gateway id, time, sign and type go in as they
        // are.
        strBuilder.AppendFormat(T3GMUrl, Url, WWW.EscapeURL(playId), WWW.EscapeURL(playerAccount),
            WWW.EscapeURL(gameRole), WWW.EscapeURL(gameServer), gameServerId, WWW.EscapeURL(gameId), time, ComputeSign(playerAccount, time), type);
        return strBuilder.ToString();
    }
    #endregion
    private string playerAccount;
    private string gameRole;
    private string gameId;
    private string gameServer;

    #region 数据发送
    private void SendHttpRequire()
    {
        string url = T3GameClient.Singleton<T3GMManager>.GetInstance().CreatRequestUrl();
        T3GameClient.Singleton<WebViewManager>.GetInstance().LoadURL(url);
    }
    #region 数据发送接口
    public void WantT3GM()
    {
        // Leaves everything unchanged while a web view is already open, so repeated calls do not
        // reload it.
        if (mIsGMViewVisable())
        {
            return;
        }
        string ownServerName = string.Empty;
        int sID = T3GameClient.Singleton<ServiceManager>.GetInstance().ActiveServerID;
        playId = T3GameClient.Singleton<LoginManager>.GetInstance().UserId;
        playerAccount = T3GameClient.Singleton<LoginManager>.GetInstance().UserAccount;
        gameRole = UserEntity.UserName;
        gameServerId = T3GameClient.Singleton<ServiceManager>.GetInstance().ActiveGatewayID;
        ownServerName = T3GameClient.Singleton<ServiceManager>.GetInstance().GetServerNameByID(sID);
        // An unknown or empty server name is sent as the fixed text BadServerName.
        gameServer = string.IsNullOrEmpty(ownServerName) ? "BadServerName" : ownServerName;
        gameId = PlatformManger.instance.TrueGameId;
        type = 0;
        SendHttpRequire();
    }
    public bool mIsGMViewVisable()
    {
        return T3GameClient.Singleton<WebViewManager>.GetInstance().IsViewShowing();
    }
    #endregion
    #endregion

    #region 数据创建
    private int questionTypeId;
    private string questionType;

    private int typeOptionId;
    private string typeOption;

    private long playerId;

    private string questionText;
    private StringBuilder strBuilder = new StringBuilder(1024);

    //加密参数
    private string accountMD5String;
    private string playerIdMD5String;

    /// <summary>
    /// Must run before CreateQueryUrl or CreateListUrl; it fixes the type and option ids and
    /// computes the two hashes those URLs carry.
    /// </summary>
    public void InitInfo()
    {
        questionTypeId = 1;

        typeOptionId = 2;
        typeOption = "typeOption";

        try
        {
            // A non-numeric user id is logged and leaves playerId at its previous value, 0 on
            // first use, so the id hash is then of "0".
            playerId = Convert.ToInt64(T3GameClient.Singleton<LoginManager>.GetInstance().UserId);
        }
        catch (Exception ex) { Common.DebugLog.LogException(ex.Message.ToString()); }

        playerAccount = T3GameClient.Singleton<LoginManager>.GetInstance().UserAccount;

        gameRole = UserEntity.UserName;

        gameId = PlatformManger.instance.TrueGameId;

        // Here gameServer is the gateway id as text, unlike WantT3GM, which stores the server
        // name.
        gameServer = T3GameClient.Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString();

        accountMD5String = ComputeMD5(playerAccount);

        playerIdMD5String = ComputeMD5(playerId.ToString());
    }

    /// <summary>
    /// Returns the hash as lowercase hex with two characters per byte, so 32 characters for the
    /// 16-byte MD5.
    /// </summary>
    public string ComputeMD5(string str)
    {
        MD5 md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
        StringBuilderEx sb = new StringBuilderEx(256);
        for (int i = 0; i < result.Length; i++)
            sb.Append(result[i].ToString("x2"));
        return sb.ToString();
    }

    private string MD5String;

    #region 获取问题发送url

    public string CreateQueryUrl()
    {
        // Submissions carry the account hash; CreateListUrl swaps in the player-id hash.
        MD5String = accountMD5String;
        strBuilder.Length = 0;
        string Url = T3GameClient.Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.GMURL);
        strBuilder.AppendFormat(GMQueryUrl, Url, questionTypeId, WWW.EscapeURL(questionType),
            typeOptionId, WWW.EscapeURL(typeOption), playerId, WWW.EscapeURL(playerAccount), WWW.EscapeURL(gameRole), WWW.EscapeURL(gameId), WWW.EscapeURL(gameServer), WWW.EscapeURL(questionText), WWW.EscapeURL(MD5String));
        return strBuilder.ToString();
    }

    public string CreateListUrl()
    {
        MD5String = playerIdMD5String;
        strBuilder.Length = 0;
        string Url = T3GameClient.Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.GMURL);
        strBuilder.AppendFormat(GMListUrl, Url, playerId, WWW.EscapeURL(gameRole), WWW.EscapeURL(gameId), WWW.EscapeURL(gameServer), WWW.EscapeURL(MD5String));
        return strBuilder.ToString();
    }
    #endregion

    #region 传递问题参数
    /// <summary>
    /// Both setters must be called before CreateQueryUrl, which reads the stored values.
    /// </summary>
    public void setQuestionType(string str)
    {
        questionType = str;
    }
    public void setQuestionText(string str)
    {
        questionText = str;
    }
    #endregion
    #endregion
}
