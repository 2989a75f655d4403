// Stand-in for the device's platform SDK bridge (account sign-in, payment, sharing, event reporting).
/// <summary>
/// The SDK answers through messages to the named object ("onLoginFinish", "onPayFinish", ...).
/// No platform SDK is here: sign-in never completes, and a payment is answered unpaid
/// (onPayFinish with a code other than 1).
/// </summary>
public class PlatformState
{
    private string mMessageObjName = string.Empty;

    public void setMessageObjName(string objName)
    {
        mMessageObjName = objName;
    }

    public void OKSDKInit(string objName, string initJson)
    {
    }

    public void OKSDKExit(string objName)
    {
    }

    public void OKSDKLogin(string objName, string loginJson)
    {
    }

    public void OKSDKLogout(string objName, string ext)
    {
    }

    public void OKSDKUserCenter(string ext)
    {
    }

    public void OKSDKCreateRole(string roleJson)
    {
    }

    public void OKSDKEnterGame(string roleJson)
    {
    }

    public void OKSDKPay(string objName, string amount, string customInfo, string productName, string productId, string ext)
    {
        UnityEngine.GameObject receiver = UnityEngine.GameObject.Find(objName);
        if (receiver != null)
        {
            receiver.SendMessage("onPayFinish", "{\"code\":0}", UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    public void OKSDKEnterBBS(string ext)
    {
    }

    public void EventNodeCollection(string eventId, string eventPid, string eventDesc, string gameId, string gatewayId, string userName, string roleId, string roleLevel, string ext)
    {
    }

    public void SDKShare(string objName, string shareJson)
    {
    }

    public void SDKService(string objName, string serviceInfo)
    {
    }

    public void GoogleAchievement(string achievementId)
    {
    }

    public void ShowPopUpWindow(string key)
    {
    }

    public void NaverCafe(string isShow)
    {
    }

    public void FacebookShare(string objName, string callback, string shareInfo)
    {
    }

    public void UnRegister(string objName)
    {
    }

    public void ShowFriends(string extJson)
    {
    }

    public void ShowClause()
    {
    }

    public void PhotoShare(string imgPath, string battleScore)
    {
    }
}
