/*
 * Shows a user agreement dialog whose title and body text come from UserAgreeManager, and reports
 * a refusal to the login flow through a client event. Awake binds the two buttons and blanks the
 * labels once. Each OnShow resets the agreement flag and refills the text, so pressing close
 * raises the cancel event unless agree was pressed during the same showing.
 */
using UnityEngine;

public class CUserAgreePanel : GameUIPanelBase
{
    /// <summary>
    /// Set only by the agree button and reset by ShowInfo; the close handler reads it to decide
    /// whether to report a refusal.
    /// </summary>
    private bool isAgree;

    private UILabel mTitleLab;
    private ExUIRichLabel mContentRL;
    private UIButton mCloseBtn;
    private UIButton mAgreeBtn;

    private void Awake()
    {
        GameObject windowObj = ObjectCommon.GetChild(base.gameObject, "Anchor/Window", false);
        // If the window child is missing, no button is wired and no label is cached, so ShowInfo
        // later changes nothing.
        if (windowObj == null)
        {
            return;
        }

        mCloseBtn = ObjectCommon.GetChildUIButton(windowObj, "b1");
        if (mCloseBtn != null)
        {
            EventDelegate.Set(mCloseBtn.onClick, new EventDelegate.Callback(OnBtnClose));
        }

        mAgreeBtn = ObjectCommon.GetChildUIButton(windowObj, "b2");
        if (mAgreeBtn != null)
        {
            EventDelegate.Set(mAgreeBtn.onClick, new EventDelegate.Callback(OnBtnAgree));
        }

        mTitleLab = ObjectCommon.GetChildUILabel(windowObj, "l1");
        if (mTitleLab != null)
        {
            // Blanked here so no prefab placeholder text shows before ShowInfo fills it from
            // UserAgreeManager.
            mTitleLab.text = string.Empty;
        }

        mContentRL = ObjectCommon.GetChildRichLabel(windowObj, "rl1");
        if (mContentRL != null)
        {
            mContentRL.text = string.Empty;
        }

    }

    public override void OnShow(object showParam = null)
    {
        ShowInfo();
    }

    public override void OnClose()
    {

    }

    public override void OnRemove()
    {

    }

    private void OnBtnClose()
    {
        // The window is closed first, and the refusal event is raised afterwards from the flag's
        // value at the moment of the click.
        GameUIManager.instance.CloseWindowToRollback("user_agreement_panel");
        SendDisAgreeMsg(isAgree);
    }

    private void OnBtnAgree()
    {
        GameUIManager.instance.CloseWindowToRollback("user_agreement_panel");
        // Agreeing raises no event; it only closes the window and marks the flag.
        isAgree = true;
    }

    private void SendDisAgreeMsg(bool agree)
    {
        if (!agree)
        {
            // Queues a GELoginLocalChanged event with two parameters, the ClickCancelAgreement
            // type and true. A null event is skipped, and then no parameters are added.
            ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GELoginLocalChanged);
            if (clientEvent != null)
            {
                clientEvent.AddParameter((int)LoginMsgManager.LocalMsgTyp.ClickCancelAgreement);
                clientEvent.AddParameter(true);
            }
        }
    }

    public void ShowInfo()
    {
        // Cleared on every show, so an agreement from an earlier showing does not carry over.
        isAgree = false;

        if (mTitleLab != null)
        {
            mTitleLab.text = T3GameClient.Singleton<UserAgreeManager>.GetInstance().GetContentByKey("title");
        }
        if (mContentRL != null)
        {
            mContentRL.text = T3GameClient.Singleton<UserAgreeManager>.GetInstance().GetContentByKey("content");
        }
    }
}
