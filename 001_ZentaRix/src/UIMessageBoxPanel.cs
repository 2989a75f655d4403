/*
 * Shows a message box configured on each show from a string dictionary with the keys buttonCount,
 * time, desc and type. One button or a pair is wired to OK and Cancel. OK, Cancel and the end of
 * the countdown each post a client event carrying the parsed type and then close
 * "message_box_panel". OnClose cancels a countdown that is still registered.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using T3GameClient;
using Common;

public class UIMessageBoxPanel : GameUIPanelBase
{
    //用于倒计时
    private int time = 0;
    private string desc = string.Empty;
    private int buttonCount = 1;
    private int uiType = 0;

    private UIRichLabel contentLabel;

    private ExUIButton button1;
    private ExUIButton button2;
    private ExUIButton button3;
    private GameObject buttonGroup;
    private UILabel countdownLabel;
    /// <summary>
    /// Handle of the running countdown; cleared in OnTimeEnd so OnClose does not cancel a finished
    /// one.
    /// </summary>
    private CountDownManager.CountDonwRegisterInfo info;
    void Awake()
    {
        time = 0;
        desc = string.Empty;
        buttonCount = 1;
        uiType = 0;
        info = null;
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);

        button1 = ObjectCommon.GetChildComponent<ExUIButton>(window, "b1");
        button2 = ObjectCommon.GetChildComponent<ExUIButton>(window, "lv1/b2");
        button3 = ObjectCommon.GetChildComponent<ExUIButton>(window, "lv1/b3");
        buttonGroup = ObjectCommon.GetChild(window, "lv1", false);
        contentLabel = ObjectCommon.GetChildComponent<UIRichLabel>(window, "rl1");
        countdownLabel = ObjectCommon.GetChildComponent<UILabel>(window, "countDownTime");
    }

    public override void OnRemove()
    {
        time = 0;
        desc = string.Empty;
        buttonCount = 1;
    }

    public override void OnClose()
    {
        time = 0;
        desc = string.Empty;
        buttonCount = 1;
        if (info != null)
        {
            CountDownManager.GetInstance().CancleCountDown(ref info);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // With no parameter nothing is reconfigured, and the labels and buttons keep their
        // previous state.
        if (showParam != null)
        {
            string buttonCountText, timeText,typeText;
            Dictionary<string, string> param = showParam as Dictionary<string, string>;
            param.TryGetValue("buttonCount", out buttonCountText);
            param.TryGetValue("time", out timeText);
            param.TryGetValue("desc", out desc);
            param.TryGetValue("type", out typeText);
            // A failed parse or a missing key gives 0, so a missing buttonCount falls to the
            // default case and a missing time registers a 0-second countdown.
            Int32.TryParse(buttonCountText, out buttonCount);
            Int32.TryParse(timeText, out time);
            Int32.TryParse(typeText, out uiType);

            // With 1, b1 is the only button and acts as OK; with 2, b2 is OK and b3 is Cancel
            // inside lv1; any other count leaves button visibility as it was.
            switch (buttonCount)
            {
                case 1:
                    buttonGroup.SetActive(false);
                    button1.gameObject.SetActive(true);
                    UIEventListener listener = UIEventListener.Get(button1.gameObject);
                    if (null != listener)
                    {
                        listener.onClick = OnClickOKBtn;
                    }
                    break;
                case 2:
                    buttonGroup.SetActive(true);
                    button1.gameObject.SetActive(false);

                    UIEventListener listener2 = UIEventListener.Get(button2.gameObject);
                    if (null != listener2)
                    {
                        listener2.onClick = OnClickOKBtn;
                    }

                    UIEventListener listener3 = UIEventListener.Get(button3.gameObject);
                    if (null != listener3)
                    {
                        listener3.onClick = OnClickCancelBtn;
                    }
                    break;
                default:
                    break;
            }
            contentLabel.text = desc;
            // This label shows the parsed time at first. The registered countdown below runs that
            // many seconds and then overwrites the label each second.
            countdownLabel.text = time.ToString();
            // Registered on every show that has a parameter, using second ticks.
            info = CountDownManager.GetInstance().RegisterCountDown(time, OnTimeRemainingChanged, OnTimeEnd, CountDownManager.TimeChangeType.Second);
        }
    }

    void Close()
    {
        GameUIManager.instance.CloseWindowToRollback("message_box_panel");
    }

    private void OnClickOKBtn(GameObject button)
    {
        // The parsed type lets listeners tell which message box was answered.
        ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMessageBoxClickOK);
        if (e != null)
        {
            e.AddParameter(uiType);
        }
        Close();
    }

    private void OnClickCancelBtn(GameObject button)
    {
        ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMessageBoxClickCancel);
        if (e != null)
        {
            e.AddParameter(uiType);
        }
        Close();
    }

    private void OnTimeRemainingChanged(float remainTime)
    {
        if (countdownLabel != null)
        {
            // The cast truncates, so 4.7 seconds remaining shows "4".
            int second = (int)remainTime;
            countdownLabel.text = second.ToString();
        }
    }

    private void OnTimeEnd()
    {
        // Cleared first because the countdown has already finished, so OnClose finds nothing to
        // cancel.
        info = null;
        ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMessageBoxTimeEndUp);
        if (e != null)
        {
            e.AddParameter(uiType);
        }
        Close();
    }
}
