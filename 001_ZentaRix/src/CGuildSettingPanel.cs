/*
 * Sets a guild's direct-join rules: three checkboxes (VIP, combat score, direct) plus a VIP level
 * and a combat power value. OnShow loads the current values from GuildManager.m_MyGuildSummary.
 * The input onChange handlers keep m_VipValue and m_ScoreValue in step with the typed text.
 * OnClickOkBtn gathers the checked rules into a list and sends them with both numbers, then closes
 * the window. SetEventListen here only records the listening flag.
 */
using UnityEngine;

class CGuildSettingPanel : GameUIPanelBase
{
    /// <summary>
    /// Cap applied to the stored VIP level in OnChangeVip.
    /// </summary>
    private const int mMaxVipValue = 15;
    UIInput m_VipInput;
    UIInput m_ScoreInput;

    ExUICheckbox m_VipCheckbox;
    ExUICheckbox m_ScoreCheckbox;
    ExUICheckbox m_DirectCheckbox;

    /// <summary>
    /// VIP level to send; set from the summary on show and from typed input after that.
    /// </summary>
    private int m_VipValue = 0;
    //战斗力的值
    private int m_ScoreValue = 0;
    bool mEveListen = false;
    void Awake()
    {
        UIButton btn = null;

        GameObject panel = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (panel != null)
        {
            btn = ObjectCommon.GetChildUIButton(panel, "lv0/b_close");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }
            btn = ObjectCommon.GetChildUIButton(panel, "lv1/b1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickOkBtn);
            }

            // Each checkbox starts unchecked here, and PlushInfo resets it again before applying
            // the saved rules.
            m_VipCheckbox = ObjectCommon.GetChildCheckBox(panel, "lv1/ro1");
            if (m_VipCheckbox != null)
            {
                m_VipCheckbox.isChecked = false;
            }

            m_ScoreCheckbox = ObjectCommon.GetChildCheckBox(panel, "lv1/ro2");
            if (m_ScoreCheckbox != null)
            {
                m_ScoreCheckbox.isChecked = false;
            }

            m_DirectCheckbox = ObjectCommon.GetChildCheckBox(panel, "lv1/ro3");
            if (m_DirectCheckbox != null)
            {
                m_DirectCheckbox.isChecked = false;
            }

            // The inputs are children of their checkboxes; the onChange bindings keep the numeric
            // fields current as the user types.
            m_VipInput = ObjectCommon.GetChildUIInput(panel, "lv1/ro1/InputVip");
            if (m_VipInput != null)
            {
                EventDelegate.Set(m_VipInput.onChange, OnChangeVip);
            }

            m_ScoreInput = ObjectCommon.GetChildUIInput(panel, "lv1/ro2/InputMoney");
            if (m_ScoreInput != null)
            {
                EventDelegate.Set(m_ScoreInput.onChange, OnChangeScore);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_VipInput = null;
        m_ScoreInput = null;
        m_VipCheckbox = null;
        m_ScoreCheckbox = null;
        m_DirectCheckbox = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    private void SetEventListen(bool bListen)
    {
        if (bListen == this.mEveListen)
            return;

        if (bListen)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    /// <summary>
    /// Clears all three checkboxes and then checks the ones listed in direct_limit, so rules saved
    /// earlier but now removed never stay checked. Listing the same rule twice just checks it
    /// again. With no summary, the method returns and the widgets keep what they showed.
    /// </summary>
    private void PlushInfo()
    {
        ZentaRix.PBGuildSummary data = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        if (data == null)
        {
            return;
        }

        if (m_ScoreInput != null)
        {
            // The stored values are updated only when the matching input exists, so a missing
            // input leaves its value at 0 or the previous value.
            m_ScoreInput.value = data.limit_combat_power.ToString();
            m_ScoreValue = data.limit_combat_power;
        }
        if (m_VipInput != null)
        {
            m_VipInput.value = data.direct_vip_level.ToString();
            m_VipValue = data.direct_vip_level;
        }

        if (m_VipCheckbox != null)
        {
            m_VipCheckbox.isChecked = false;
        }
        if (m_ScoreCheckbox != null)
        {
            m_ScoreCheckbox.isChecked = false;
        }
        if (m_DirectCheckbox != null)
        {
            m_DirectCheckbox.isChecked = false;
        }

        if (data.direct_limit != null && data.direct_limit.Count > 0)
        {
            for (int i = 0; i < data.direct_limit.Count; i++)
            {
                if (data.direct_limit[i] == ZentaRix.PBEGuildDirectJoin.eGDJ_VIP)
                {
                    if (m_VipCheckbox != null)
                    {
                        m_VipCheckbox.isChecked = true;
                    }
                }
                else if (data.direct_limit[i] == ZentaRix.PBEGuildDirectJoin.eGDJ_BattleScore)
                {
                    if (m_ScoreCheckbox != null)
                    {
                        m_ScoreCheckbox.isChecked = true;
                    }
                }
                else if (data.direct_limit[i] == ZentaRix.PBEGuildDirectJoin.eGDJ_Direct)
                {
                    if (m_DirectCheckbox != null)
                    {
                        m_DirectCheckbox.isChecked = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rewrites unparsable text or 0 to "0" and stores 0. Larger numbers are capped in the field
    /// but not in the text; for example, typing 20 stores 15 while the input still shows 20.
    /// </summary>
    private void OnChangeVip()
    {
        int vipValue = 0;
        bool bValue = int.TryParse(UIInput.current.value, out vipValue);
        if (bValue == false || vipValue == 0)
        {
            UIInput.current.value = "0";
            m_VipValue = 0;
            return;
        }

        if (vipValue > mMaxVipValue)
        {
            vipValue = mMaxVipValue;
        }

        m_VipValue = vipValue;
    }

    /// <summary>
    /// Same parse-and-reset rule as OnChangeVip, but with no cap: "abc" becomes "0", and "5000" is
    /// stored as 5000.
    /// </summary>
    private void OnChangeScore()
    {
        int scoreValue = 0;
        bool bValue = int.TryParse(UIInput.current.value, out scoreValue);
        if (bValue == false || scoreValue == 0)
        {
            UIInput.current.value = "0";
            m_ScoreValue = 0;
            return;
        }

        m_ScoreValue = scoreValue;
    }
    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_setting_panel");
        
    }

    /// <summary>
    /// The list follows checkbox order (VIP, combat score, direct), and it is empty when nothing is
    /// checked. The window closes right after sending, without waiting for a reply.
    /// </summary>
    void OnClickOkBtn()
    {
        System.Collections.Generic.List<ZentaRix.PBEGuildDirectJoin> list = new System.Collections.Generic.List<ZentaRix.PBEGuildDirectJoin>();
        if (m_VipCheckbox != null)
        {
            if (m_VipCheckbox.isChecked == true)
            {
                list.Add(ZentaRix.PBEGuildDirectJoin.eGDJ_VIP);
            }
        }

        if (m_ScoreCheckbox != null)
        {
            if (m_ScoreCheckbox.isChecked == true)
            {
                list.Add(ZentaRix.PBEGuildDirectJoin.eGDJ_BattleScore);
            }
        }

        if (m_DirectCheckbox != null)
        {
            if (m_DirectCheckbox.isChecked == true)
            {
                list.Add(ZentaRix.PBEGuildDirectJoin.eGDJ_Direct);
            }
        }

        LorvoNor.MsgGuild.SendGuildModifyRequest(list, m_VipValue, m_ScoreValue);
        GameUIManager.instance.CloseWindowToRollback("guild_setting_panel");
    }
}
