/// <summary>
/// The client's bridge to the platform SDK of the device (account login, payment, sharing,
/// event reporting). The SDK answers through messages to the named object ("onLoginFinish",
/// "onPayFinish", ...). On a machine without the platform SDK there is nobody to answer: the
/// calls go nowhere, no login or payment ever completes (a payment stays unpaid).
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
