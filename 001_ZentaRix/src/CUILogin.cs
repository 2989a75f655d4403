using UnityEngine;
using T3GameClient;
using Common;

/// <summary>
/// Script of login_panel. Keeps which login dialog the panel is showing; GEOpenLoginUI with a
/// dialog number switches to that dialog. Its buttons log the saved account in, or open the list
/// of saved accounts (others_account_panel).
/// </summary>
public class CUILogin : GameUIPanelBase
{
    public TLoginDlgType m_CurShowType = TLoginDlgType.ServerDlg;

    private ExUIButton mBtnLogin;
    private ExUIButton mBtnAccount;

    void Awake()
    {
        GameObject objWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == objWindow)
            return;

        mBtnLogin = ObjectCommon.GetChildExUIButton(objWindow, "b1");
        if (null != mBtnLogin)
            mBtnLogin.OnButtonClick = OnLoginClicked;
        mBtnAccount = ObjectCommon.GetChildExUIButton(objWindow, "b2");
        if (null != mBtnAccount)
            mBtnAccount.OnButtonClick = OnAccountClicked;
    }

    public override void OnShow(object showParam = null)
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOpenLoginUI, OnOpenLoginUI);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOpenLoginUI, OnOpenLoginUI);
    }

    public override void OnClose()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOpenLoginUI, OnOpenLoginUI);
    }

    public override void OnRemove()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOpenLoginUI, OnOpenLoginUI);
    }

    /// <summary>
    /// Parameter 0 is the TLoginDlgType number of the dialog to show; a number outside the
    /// dialogs keeps the current one.
    /// </summary>
    void OnOpenLoginUI(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        int dlg = eve.GetParameter<int>(0);
        if (dlg < (int)TLoginDlgType.ServerDlg || dlg >= (int)TLoginDlgType.Max)
        {
            return;
        }
        m_CurShowType = (TLoginDlgType)dlg;
    }

    /// <summary>
    /// Logs in the last user: the current account, else the one saved on this device.
    /// </summary>
    private void OnLoginClicked()
    {
        LoginManager.GetInstance().LoginLastUser(LoginFrom.LoginWindow, false);
    }

    private void OnAccountClicked()
    {
        GameUIManager.instance.ShowWindow("others_account_panel");
    }
}
