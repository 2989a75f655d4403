/*
 * Loads a table of invite rewards from XML bytes into mGiftList and tracks an invite count that
 * the Android side reports. GetInstance creates one persistent GameObject named FBInviteManager to
 * host the component. InitSDK passes that same name to the Java UnityUtil object, which is how
 * OnUpdateNum and OnLoginAndOut are reached. OnUpdateNum stores the count, signs it with MD5 and
 * starts an HTTP GET. OnPFRes maps the JSON reply into mGiveList and raises GEFBInvteNbUpdate. UI
 * code then checks each facebook_reward row against mGiveList through IsGradeEqual.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Generic;
using T3GameClient;
using Common;

/// <summary>
/// One row of the reward table. number is the value IsGradeEqual compares with a server grade, and
/// count starts at 1 but is always overwritten when Load fills a row.
/// </summary>
public class facebook_reward
{
    public int number = 0;
    public string item = null;
    public string desc = string.Empty;
    public int count = 1;

    public facebook_reward()
    {
    }

    public void clear()
    {
        number = 0;
        item = null;
        desc = string.Empty;
        count = 1;
    }
}

/// <summary>
/// Target type for LitJson in OnPFRes, so its field names have to match the keys in the reply for
/// them to be filled.
/// </summary>
public class PFResObj
{
    public string userName = string.Empty;
    public int gameId = 0;
    public int gatewayId = 0;
    public List<GiveItem> giveItem = null;

    public PFResObj()
    {
    }
}

public class GiveItem
{
    public int grade = 0;
    public string status = string.Empty;

    public GiveItem()
    {
    }
}

public class InviteNumRes
{
    public int status = 0;
    public int number = 0;

    public InviteNumRes()
    {
    }
}


public class FBInviteManager : MonoBehaviour
{
    public List<facebook_reward> mGiftList = new List<facebook_reward>();

    //FB获取邀请数的Url地址
    private int mRequestOutTime = 10000;
    /// <summary>
    /// Last count received in OnUpdateNum. It keeps its previous value when a later message fails
    /// to convert, and it is signed and sent as inviteNum.
    /// </summary>
    private int mCurNum = 0;
    /// <summary>
    /// {0} is the configured base URL, {1} to {4} are the escaped user, count, game id and gateway
    /// id, and {5} is the MD5 signature.
    /// </summary>
    private string mFBInviteNumUrl = @"{0}/mobile/invite/fb_invite.php?userName={1}&inviteNum={2}&gameId={3}&gatewayId={4}&sign={5}";
    /// <summary>
    /// Shared by every request. Its Length is reset to 0 before each URL is built, so no text
    /// carries over from one request to the next.
    /// </summary>
    private StringBuilder mStrBuilder = new StringBuilder(1024);

    private List<GiveItem> mGiveList = new List<GiveItem>();

    public FBInviteManager()
    {
    }

    private static FBInviteManager mInstance = null;
    /// <summary>
    /// DontDestroyOnLoad keeps the host object, and so this component, alive across scene loads, so
    /// callbacks that arrive later still find it.
    /// </summary>
    public static FBInviteManager GetInstance()
    {
        if (mInstance == null)
        {
            GameObject FBInvite_gameobj = new GameObject("FBInviteManager");
            GameObject.DontDestroyOnLoad(FBInvite_gameobj);
            mInstance = FBInvite_gameobj.AddComponent<FBInviteManager>();
        }
        return mInstance;
    }

    /// <summary>
    /// The timeout is taken from NetConfig before the null check, so it is updated even when no
    /// bytes arrive. A null argument leaves the previous mGiftList untouched.
    /// </summary>
    public void Load(byte[] inviteReward)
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
        StringReader stringReader = new StringReader(autoXml);
        XmlReader xmlReader = XmlReader.Create(stringReader);
        mGiftList.Clear();

        // If a facebook_reward element lacks any of number, item, desc or count, the whole read
        // stops, and mGiftList keeps only the rows added before that element. Elements with no
        // attributes at all are skipped.
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element)
            {
                if (xmlReader.Name == "facebook_reward")
                {
                    facebook_reward reward = new facebook_reward();
                    if (xmlReader.HasAttributes)
                    {
                        string number = xmlReader.GetAttribute("number");
                        if (String.IsNullOrEmpty(number))
                        {
                            return;
                        }
                        // TryParse writes 0 when the text isn't an integer, so number="abc" gives
                        // a row with number 0.
                        Int32.TryParse(number, out reward.number);

                        string item = xmlReader.GetAttribute("item");
                        if (String.IsNullOrEmpty(item))
                        {
                            return;
                        }
                        reward.item = item;

                        string desc = xmlReader.GetAttribute("desc");
                        if (String.IsNullOrEmpty(desc))
                        {
                            return;
                        }
                        reward.desc = desc;

                        string count = xmlReader.GetAttribute("count");
                        if (String.IsNullOrEmpty(count))
                        {
                            return;
                        }
                        // In the same way, an unparsable count becomes 0 and replaces the default
                        // of 1.
                        Int32.TryParse(count, out reward.count);

                        mGiftList.Add(reward);
                    }
                }
            }
        }

        xmlReader.Close();
    }

    public List<facebook_reward> GetRewardList()
    {
        return mGiftList;
    }

    //InitSDK初始化android的脚本
    public void InitSDK()
    {
        // The string argument is this GameObject's name, and it matches the name GetInstance uses.
        AndroidJavaObject jo = new AndroidJavaObject("com.ixlelia.t3.tools.UnityUtil");
        if (jo != null)
        {
            jo.Call("InitGameInfoAndObj", "FBInviteManager");
        }
    }

    //FB获取邀请数时android回调脚本函数
    public void OnUpdateNum(string msg)
    {
        if (String.IsNullOrEmpty(msg))
        {
            return;
        }
        try
        {
            if (xyjClient.Setting == null)
            {
                return;
            }
            try
            {
                // If the message can't be converted, only the exception is logged. The request
                // below still goes out with the previous mCurNum.
                mCurNum = System.Convert.ToInt32(msg);
            }
            catch (Exception ex)
            {
                Common.DebugLog.LogException(ex.Message.ToString());
            }
            mStrBuilder.Length = 0;
            string userName = Singleton<LoginManager>.GetInstance().UserAccount;
            // The signature input is plain concatenation with no separators. For user "u" and
            // count 3 it begins "u3", followed by the game id, the gateway id and InviteMD5Key, in
            // that order.
            string key = userName + mCurNum + xyjClient.mADIDConfg.GameID + Singleton<ServiceManager>.GetInstance().ActiveGatewayID + xyjClient.Setting.InviteMD5Key;
            string signStr = ClientCommon.MakeMD5(key);

            string url = Singleton<UserCommentManger>.GetInstance().GetUrl(UserCommentManger.ConfigType.FBInviteNumURL);
            mStrBuilder.AppendFormat(mFBInviteNumUrl, url, WWW.EscapeURL(userName), WWW.EscapeURL(mCurNum.ToString()), WWW.EscapeURL(xyjClient.mADIDConfg.GameID), WWW.EscapeURL(Singleton<ServiceManager>.GetInstance().ActiveGatewayID.ToString()), signStr);
            // The reply arrives later in OnPFRes, within mRequestOutTime.
            HttpAccessorManager.GetInstance().StartRequestGet(mStrBuilder.ToString(), OnPFRes, mRequestOutTime);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.ToString());
        }
    }

    //Androidsdk通知unity login和登出
    public void OnLoginAndOut(string msg)
    {
        if (String.IsNullOrEmpty(msg))
        {
            return;
        }
        try
        {
            // A non-numeric message throws here and is caught below, so no GEFBLoginState event is
            // raised.
            Int32 loginState = System.Convert.ToInt32(msg);
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFBLoginState);
            if (eve != null)
                eve.AddParameter(loginState);
        }
        catch (Exception ex)
        {
            Debug.LogWarning("OnLoginAndOut error: " + ex.ToString());
        }
    }

    public void OnPFRes(string response)
    {
        if (String.IsNullOrEmpty(response))
        {
            return;
        }
        PFResObj pfresObj = null;
        try
        {
            pfresObj = LitJson.JsonMapper.ToObject<PFResObj>(response);
        }
        catch (Exception ex)
        {
            Debug.LogWarning(ex.ToString());
        }

        if (pfresObj == null)
        {
            return;
        }

        // The old list is emptied and then replaced by the reply's giveItem. That value is null
        // when the reply has no such key, and IsGradeEqual then returns -1.
        if (mGiveList != null)
        {
            mGiveList.Clear();
        }

        mGiveList = pfresObj.giveItem;

        // The event is raised for every reply that parses, including one with no giveItem.
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFBInvteNbUpdate);

    }

    public List<GiveItem> GetGiveItemList()
    {
        return mGiveList;
    }

    // 判断活动领取等级与服务器数据是否相等
    public int IsGradeEqual(facebook_reward fr)
    {
        int ret = -1;

        if (fr == null || mGiveList == null)
        {
            Debug.LogWarning("IsGradeEqual: fr is null!");
            return ret;
        }

        for (int i = 0; i < mGiveList.Count; i++)
        {
            if (mGiveList[i].grade == fr.number)
            {
                ret = i;
                break;
            }
        }

        return ret;
    }

    public int CurInviteNum
    {
        get
        {
            return mCurNum;
        }

        set
        {
            mCurNum = value;
        }
    }
}
