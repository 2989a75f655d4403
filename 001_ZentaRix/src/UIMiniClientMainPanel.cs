/*
 * Small progress indicator with separate bars and labels for the downloading and paused states.
 * The showBar and showInfoLabel properties pick the ones that match the current pause flag.
 * RefreshInfo runs on show and on each GEMiniUpdateChanged event. mRegisterEvent keeps the event
 * handler from being added twice and is cleared on close.
 */
using UnityEngine;
using Common;
using T3GameClient;

public class UIMiniClientMainPanel : GameUIPanelBase
{
    public UIProgressBar mPlayBar;
    public UIProgressBar mPauseBar;
    public UILabel mPlayInfoLabel;
    public UILabel mPauseInfoLabel;

    protected bool mRegisterEvent = false;
    protected UIProgressBar showBar 
    {
        get
        { return MiniClientControl.GetInstance().pause ? mPauseBar : mPlayBar; }
    }
    protected UILabel showInfoLabel
    {
        get
        { return MiniClientControl.GetInstance().pause ? mPauseInfoLabel : mPlayInfoLabel; }
    }

    public override void OnShow(object showParam = null)
    {
        RefreshInfo();

        if (!mRegisterEvent)
        {
            ClientEventManager.GetInstance().AddProcessFunction
            (GameEventID.GEMiniUpdateChanged, OnMiniInfoChange);
            mRegisterEvent = true;
        }
    }

    public override void OnRemove()
    {

    }

    public override void OnClose()
    {
        if (mRegisterEvent)
        {
            ClientEventManager.GetInstance().RemoveProcessFunction
            (GameEventID.GEMiniUpdateChanged, OnMiniInfoChange);
            mRegisterEvent = false;
        }
    }


    protected void RefreshInfo()
    {
        // When the client is not a mini client, this hides the window named "microclient_panel"
        // and skips updating the bars.
        if (!MiniClientControl.GetInstance().bMiniClient)
        {
            GameUIManager.instance.ShowWindow("microclient_panel", false);
            return;
        }

        if (mPlayBar != null)
        {
            mPlayBar.gameObject.SetActive(!MiniClientControl.GetInstance().pause);
        }

        if (mPauseBar != null)
        {
            mPauseBar.gameObject.SetActive(MiniClientControl.GetInstance().pause);
        }

        if (showBar != null)
        {
            showBar.value = MiniClientControl.GetInstance().downProgress;
        }
        if (showInfoLabel != null)
        {
            // The percentage is truncated toward zero, so a progress of 0.456 shows "45%".
            showInfoLabel.text = string.Format("{0}%", (int)(MiniClientControl.GetInstance().downProgress * 100));
        }
    }

    protected void OnMiniInfoChange(ClientEvent eve)
    {
        RefreshInfo();
    }

    protected void OnDetailClick(GameObject gObj)
    {
        MiniClientControl.GetInstance().ShowMiniDetailUI(true);
    }
}
