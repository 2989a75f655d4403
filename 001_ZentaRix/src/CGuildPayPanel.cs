/*
 * Runs a two-step guild payout dialog. The first window shows the minimum-contribution rule and
 * offers two tabs, an averaged payout and a contribution-based one; its OK button sends a payoff
 * request. When the GEGuildPayOff event arrives, the panel swaps to the second window, which
 * describes the payout using GuildManager's contribution and salary totals. The second window's
 * pay button sends a confirm request carrying the chosen type, and its cancel button swaps back
 * without sending anything. OnShow always reopens on the first window.
 */
using UnityEngine;
using LorvoNor;
using ZentaRix;
using Common;
using T3GameClient;

class CGuildPayPanel : GameUIPanelBase
{
    private GameObject m_Window0 = null;
    private UILabel m_DesLabel = null;

    private GameObject m_Window1 = null;
    private UILabel m_GuildPayDes = null;
    private UILabel m_PayDes = null;

    /// <summary>
    /// Tracks whether OnGuildPayOff is registered, so SetEventListen adds it and removes it at most
    /// once per show and close.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Payout type sent on confirm. It starts as the averaged type and only the tab handlers change
    /// it, so it keeps the last choice when the panel is reopened.
    /// </summary>
    private PBEGuildPayoffType m_type = PBEGuildPayoffType.eGuild_Average;

    void Awake()
    {
        ExUITab tempTab = null;
        UIButton tempButton = null;

        m_Window0 = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (m_Window0 != null)
        {
            tempButton = ObjectCommon.GetChildUIButton(m_Window0, "Btn0");
            if (tempButton != null)
            {
                EventDelegate.Set(tempButton.onClick, OnClickCloseBtn);
            }
            tempButton = ObjectCommon.GetChildUIButton(m_Window0, "Btn3");
            if (tempButton != null)
            {
                EventDelegate.Set(tempButton.onClick, OnClickOKBtn);
            }
            m_DesLabel = ObjectCommon.GetChildUILabel(m_Window0, "l0");
            tempTab = ObjectCommon.GetChildExUITab(m_Window0, "cb0");
            if (tempTab != null)
            {
                tempTab.OnClickHandler = OnClickAverageTab;
            }
            tempTab = ObjectCommon.GetChildExUITab(m_Window0, "cb1");
            if (tempTab != null)
            {
                tempTab.OnClickHandler = OnClickDonationTab;
            }
        }
        m_Window1 = ObjectCommon.GetChild(gameObject, "Anchor/Window1", false);
        if (m_Window1 != null)
        {
            // The confirmation window starts hidden; only OnGuildPayOff shows it.
            m_Window1.SetActive(false);
            m_GuildPayDes = ObjectCommon.GetChildUILabel(m_Window1, "l1");
            m_PayDes = ObjectCommon.GetChildUILabel(m_Window1, "l0");
            tempButton = ObjectCommon.GetChildUIButton(m_Window1, "Btn3");
            if (tempButton != null)
            {
                EventDelegate.Set(tempButton.onClick, OnClickPayBtn);
            }
            tempButton = ObjectCommon.GetChildUIButton(m_Window1, "Btn4");
            if (tempButton != null)
            {
                EventDelegate.Set(tempButton.onClick, OnClickCancelBtn);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        if (m_Window0 != null)
        {
            m_Window0.SetActive(true);
        }
        if (m_Window1 != null)
        {
            m_Window1.SetActive(false);
        }
        // Fills the texts of both windows now, so the second window's notice is ready before the
        // payoff event switches to it.
        PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_Window0 = null;
        m_DesLabel = null;
        m_Window1 = null;
        m_PayDes = null;
        m_GuildPayDes = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuildPayOff, OnGuildPayOff);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuildPayOff, OnGuildPayOff);
            mEveListen = false;
        }
    }

    public void PlushInfo()
    {
        // Without the guild config or its reward section, nothing is written and both labels keep
        // whatever text they had.
        PBConfigGuild GuildConfig = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (GuildConfig == null || GuildConfig.reward_config == null)
        {
            return;
        }

        if (m_DesLabel != null)
        {
            // Both labels format min_contri into a localized template looked up by key, so the
            // same value appears on both windows.
            m_DesLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildPayDes"), GuildConfig.reward_config.min_contri);

        }
        if (m_PayDes != null)
        {
            m_PayDes.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildPayNotice"), GuildConfig.reward_config.min_contri);
        }
    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_pay_panel");
    }

    private void OnClickOKBtn()
    {
        // Only sends the request; the switch to the second window happens later, in OnGuildPayOff,
        // when the matching event is raised.
        MsgGuild.SendGuildPayoffRequest();
    }

    private void OnClickPayBtn()
    {
        // Sends whichever type the first window's tabs last set, read at the moment of the click.
        MsgGuild.SendGuildPayoffConfirmRequest(m_type);
    }

    private void OnClickCancelBtn()
    {
        // Returns to the first window; m_type is left as it was, so a later OK and pay reuse the
        // same choice.
        if (m_Window0 != null)
        {
            m_Window0.SetActive(true);
        }
        if (m_Window1 != null)
        {
            m_Window1.SetActive(false);
        }
    }

    private void OnClickAverageTab(ExUIWidget sender)
    {
        m_type = PBEGuildPayoffType.eGuild_Average;
    }

    private void OnClickDonationTab(ExUIWidget sender)
    {
        m_type = PBEGuildPayoffType.eGuild_Contribution;
    }

    /// <summary>
    /// Swaps windows first, then picks the template by m_type. Both templates receive the same two
    /// values, guild contribution and then total salary. For a type other than the two handled
    /// here, the windows still switch but m_GuildPayDes keeps its previous text.
    /// </summary>
    private void OnGuildPayOff(ClientEvent eve)
    {
        if (m_Window0 != null)
        {
            m_Window0.SetActive(false);
        }
        if (m_Window1 != null)
        {
            m_Window1.SetActive(true);
        }

        if (m_type == PBEGuildPayoffType.eGuild_Average)
        {
            if (m_GuildPayDes != null)
            {
                m_GuildPayDes.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildPayWay0"), Singleton<GuildManager>.GetInstance().m_GuildContri, Singleton<GuildManager>.GetInstance().m_GuildAllSalary);
            }
        }
        else if (m_type == PBEGuildPayoffType.eGuild_Contribution)
        {
            if (m_GuildPayDes != null)
            {
                m_GuildPayDes.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildPayWay1"), Singleton<GuildManager>.GetInstance().m_GuildContri, Singleton<GuildManager>.GetInstance().m_GuildAllSalary);
            }
        }
    }
}
