/*
 * Binds the sweep window's buttons and labels once in Awake, then keeps them in step with
 * ShilianRushManager while the panel is shown. OnShow subscribes and asks the server for the sweep
 * state. The reply arrives as GEShilianInfoReady, and the manager's wave, begin, floor-done and
 * end callbacks each redraw every label. Changes to the floor count go through the manager. Start
 * hands the chosen count to the manager, while speed-up and cancel go straight to the server.
 * OnClose and OnRemove both unsubscribe, and OnRemove also drops the labels.
 */
using UnityEngine;
using T3GameClient;
using LorvoNor;

/// <summary>
/// Tower sweep panel (patasweep_panel), opened from the tower panel's sweep button and from the
/// sweep state tip. It asks the server for the sweep state on showing, lets the player choose how
/// many floors to sweep, and starts, speeds up (clears the cd) or cancels a sweep; what it shows
/// comes from ShilianRushManager.
/// </summary>
public class ShilianRushPanel : GameUIPanelBase
{
    private UILabel m_WaveLabel;
    private UILabel m_TimeLabel;
    private UILabel m_CostLabel;
    private UILabel m_GainLabel;
    private UILabel m_ExpLabel;
    private UILabel m_MoneyLabel;
    private UILabel m_ZqLabel;
    private bool mEveListen = false;

    void Awake()
    {
        // The close button sits outside Window, so it is bound even when Window is missing.
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }

        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (window == null)
        {
            // Without Window no other button or label is bound; FlushUI then leaves everything
            // alone because every label stays null.
            return;
        }
        SetButton(window, "Btn0", OnClickMinus);
        SetButton(window, "Btn1", OnClickAdd);
        SetButton(window, "Btn2", OnClickMax);
        SetButton(window, "Btn3", OnClickStart);
        SetButton(window, "Btn4", OnClickClearCD);
        SetButton(window, "Btn5", OnClickCancel);

        m_WaveLabel = ObjectCommon.GetChildUILabel(window, "wave");
        m_TimeLabel = ObjectCommon.GetChildUILabel(window, "time");
        m_CostLabel = ObjectCommon.GetChildUILabel(window, "cost");
        m_GainLabel = ObjectCommon.GetChildUILabel(window, "gain");
        m_ExpLabel = ObjectCommon.GetChildUILabel(window, "exp");
        m_MoneyLabel = ObjectCommon.GetChildUILabel(window, "money");
        m_ZqLabel = ObjectCommon.GetChildUILabel(window, "zq");
    }

    /// <summary>
    /// A missing button is skipped, so a layout that lacks one still opens.
    /// </summary>
    void SetButton(GameObject parent, string path, EventDelegate.Callback call)
    {
        UIButton btn = ObjectCommon.GetChildUIButton(parent, path);
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, call);
        }
    }

    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);
        // The floors reached and the running sweep are the server's: the panel fills once
        // GEShilianInfoReady tells the answer has come.
        MsgShilianRush.SendTowerRushStateRequest();
        // Draws the manager's current values straight away, and these may be stale until the
        // server's answer arrives.
        FlushUI();
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        SetEventListen(false);
        m_WaveLabel = null;
        m_TimeLabel = null;
        m_CostLabel = null;
        m_GainLabel = null;
        m_ExpLabel = null;
        m_MoneyLabel = null;
        m_ZqLabel = null;
    }

    void SetEventListen(bool bListen)
    {
        // This guard prevents a double subscription or the removal of handlers never added, since
        // OnClose and OnRemove both call here.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEShilianInfoReady, OnShilianInfoReady);
            ShilianRushManager.mOnWaveChanged += FlushUI;
            ShilianRushManager.mBeginRushShilian += FlushUI;
            ShilianRushManager.mOneLayerRushOver += FlushUI;
            // Each of these manager callbacks redraws the whole panel.
            ShilianRushManager.mEndRushShilian += FlushUI;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEShilianInfoReady, OnShilianInfoReady);
            ShilianRushManager.mOnWaveChanged -= FlushUI;
            ShilianRushManager.mBeginRushShilian -= FlushUI;
            ShilianRushManager.mOneLayerRushOver -= FlushUI;
            ShilianRushManager.mEndRushShilian -= FlushUI;
        }
        mEveListen = bListen;
    }

    void OnShilianInfoReady(ClientEvent eve)
    {
        // With no sweep chosen yet, every floor left is offered.
        if (ShilianRushManager.Instance.GetShilianRushStatus() == ShilianRushStatu.IsFree &&
            ShilianRushManager.Instance.GetRushWave() == 0)
        {
            // Only a free manager with a count of 0 gets the maximum. A chosen count or a sweep in
            // progress is left as it is.
            ShilianRushManager.Instance.SetMaxRushWave();
        }
        FlushUI();
    }

    void FlushUI()
    {
        ShilianRushManager mgr = ShilianRushManager.Instance;
        // Each label is checked on its own, since any of them may be missing from the layout or
        // cleared by OnRemove.
        if (m_WaveLabel != null)
        {
            m_WaveLabel.text = mgr.GetRushWave().ToString();
        }
        if (m_TimeLabel != null)
        {
            m_TimeLabel.text = mgr.GetCutdownTime().ToString();
        }
        if (m_CostLabel != null)
        {
            // Shows sheets consumed over sheets needed, as in 3/10.
            m_CostLabel.text = string.Format("{0}/{1}", mgr.GetRushCostSheetNum(), mgr.GetNeedCostSheetNum());
        }
        if (m_GainLabel != null)
        {
            m_GainLabel.text = mgr.getGainItemString();
        }
        if (m_ExpLabel != null)
        {
            m_ExpLabel.text = mgr.GetGainExp().ToString();
        }
        if (m_MoneyLabel != null)
        {
            m_MoneyLabel.text = mgr.GetGainMoney().ToString();
        }
        if (m_ZqLabel != null)
        {
            m_ZqLabel.text = mgr.GetGainZq().ToString();
        }
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("patasweep_panel");
    }

    void OnClickMinus()
    {
        ShilianRushManager.Instance.MinusRushWave();
        // The redraw follows at once so the new count and its costs show straight away.
        FlushUI();
    }

    void OnClickAdd()
    {
        ShilianRushManager.Instance.AddRushWave();
        FlushUI();
    }

    void OnClickMax()
    {
        ShilianRushManager.Instance.SetMaxRushWave();
    }

    void OnClickStart()
    {
        // Starts with the floor count currently chosen in the manager.
        ShilianRushManager.Instance.StartRushShilian(ShilianRushManager.Instance.GetRushWave());
    }

    void OnClickClearCD()
    {
        // Speed-up and cancel go straight to the server without going through the manager first.
        MsgShilianRush.SendTowerRushClearCDRequest();
    }

    void OnClickCancel()
    {
        MsgShilianRush.SendTowerRushCancelRequest();
    }
}
