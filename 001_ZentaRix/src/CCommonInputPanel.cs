/*
 * Runs a shared text-input popup in one of two guild modes, chosen by
 * CommonTipsManager.m_ECommonInputType: editing the guild manifesto or editing the minimum combat
 * power. Awake finds the widgets under Anchor/Window and wires their handlers. OnShow then calls
 * PlushInfo, which prefills the input from GuildManager.m_MyGuildSummary for the current mode.
 * While the panel is open, OnInputChanged filters typing in power mode and the write button swaps
 * in a random manifesto. OK sends the text or parsed number through SendGuildModifyRequest and
 * closes the window. The mode is read again on every event, so it must be set before the panel is
 * shown.
 */
using UnityEngine;
using ZentaRix;
using T3GameClient;

class CCommonInputPanel : GameUIPanelBase
{
    UILabel m_Value;
    UISprite m_Img;
    UIInput m_Input;
    ExUIButton m_WriteBtn;
    /// <summary>
    /// Tracks whether SetEventListen last turned listening on; OnShow sets it and OnClose clears
    /// it.
    /// </summary>
    bool mEveListen = false;
    void Awake()
    {
        // Every widget lookup sits under this node. If it is missing, all fields stay null, no
        // handler is wired, and the later null checks skip their work.
        GameObject CommonInputPanle = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (CommonInputPanle != null)
        {
            m_Value = ObjectCommon.GetChildUILabel(CommonInputPanle, "Label");
            if (m_Value != null)
            {
                m_Value.text = string.Empty;
            }
            m_Img = ObjectCommon.GetChildUISlicedSprite(CommonInputPanle, "img");
            if (m_Img != null)
            {
                m_Img.gameObject.SetActive(false);
            }
            GameObject obj = ObjectCommon.GetChild(CommonInputPanle, "Input");
            if(null != obj)
            {
                m_Input = obj.GetComponent<UIInput>();
                // EventDelegate.Set replaces the onChange list rather than appending, so
                // OnInputChanged is the only change handler.
                EventDelegate.Set(m_Input.onChange, OnInputChanged);
            }
            ExUIButton okBtn = null;
            okBtn = ObjectCommon.GetChildExUIButton(CommonInputPanle, "b2");
            if (okBtn != null)
            {
                // b2 submits the input. b3 below refills a random manifesto, and Btn0 closes
                // without sending anything.
                okBtn.OnButtonSender = OnClickOKBtn;
            }
            m_WriteBtn = ObjectCommon.GetChildExUIButton(CommonInputPanle, "b3");
            if (m_WriteBtn != null)
            {
                m_WriteBtn.OnButtonSender = OnClickWriteBtn;
            }
            UIButton btnClose = ObjectCommon.GetChildUIButton(CommonInputPanle, "Btn0");
            if (btnClose != null)
            {
                EventDelegate.Set(btnClose.onClick, OnClickCloseBtn);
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
        m_Value = null;
        m_Img = null;
        m_Input = null;
        m_WriteBtn = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    void SetEventListen(bool bListen)
    {
        // Returns early when the requested state already matches, so repeated OnShow or OnClose
        // calls do not toggle it again.
        if (bListen == mEveListen)
        {
            return;
        }       
        if (bListen)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    void PlushInfo()
    {
        // Only the two guild modes are handled. For any other input type, the input keeps whatever
        // it last held.
        if (Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildManifesto)
        {
            if (m_Input != null)
            {
                m_Input.keyboardType = UIInput.KeyboardType.Default;
            }
            if (m_Value != null)
            {
                m_Value.text = string.Empty;
            }
            if (m_Img != null)
            {
                m_Img.gameObject.SetActive(false);
            }

            PBGuildSummary guildsummary = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
            if (guildsummary != null)
            {
                // An empty manifesto, or a missing summary below, gets a random suggestion from
                // GuildManager so the field starts with text to edit.
                if (string.IsNullOrEmpty(guildsummary.manifesto) == true)
                {
                    if (m_Input != null)
                    {
                        m_Input.value = Singleton<GuildManager>.GetInstance().GetClanRandomManifesto();
                    }
                }
                else
                {
                    if (m_Input != null)
                    {
                        m_Input.value = guildsummary.manifesto;
                    }
                }

            }
            else
            {
                if (m_Input != null)
                {
                    m_Input.value = Singleton<GuildManager>.GetInstance().GetClanRandomManifesto();
                }
            }
            if (m_WriteBtn != null)
            {
                m_WriteBtn.gameObject.SetActive(true);
            }
        }
        else if (Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildLimitPower)
        {
            if (m_Input != null)
            {
                // On mobile this asks for a numeric-and-punctuation keyboard; OnInputChanged still
                // rejects anything that is not a nonzero integer.
                m_Input.keyboardType = UIInput.KeyboardType.NumbersAndPunctuation;
            }

            if (m_WriteBtn != null)
            {
                m_WriteBtn.gameObject.SetActive(false);
            }

            PBGuildSummary guildsummary = Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
            if (guildsummary != null)
            {
                if (m_Input != null)
                {
                    // Shows the current limit as text, so 1500 becomes "1500". With no guild
                    // summary, the field starts empty.
                    m_Input.value = guildsummary.limit_combat_power.ToString();
                }
            }
            else
            {
                if (m_Input != null)
                {
                    m_Input.value = string.Empty;
                }

            }
        }

    }

    void OnClickOKBtn(ExUIWidget sender)
    {
        if (Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildManifesto)
        {
            if (m_Input != null)
            {
                LorvoNor.MsgGuild.SendGuildModifyRequest(m_Input.value);
            }
        }
        else if (Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildLimitPower)
        {
            int limitpower = 0;
            // Empty or unparsable text leaves limitpower at 0, so both "" and "abc" send a limit
            // of 0; TryParse's result is not checked.
            if (m_Input != null && m_Input.value != string.Empty)
            {
                int.TryParse(m_Input.value, out limitpower);
            }
            LorvoNor.MsgGuild.SendGuildModifyRequest(limitpower);
        }
        // Runs for every mode, so the window closes even when neither branch sent a request.
        GameUIManager.instance.CloseWindowToRollback("input_panel");
    }

    void OnClickWriteBtn(ExUIWidget sender)
    {
        if (Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildManifesto)
        {
            if (m_Input != null)
            {
                m_Input.value = Singleton<GuildManager>.GetInstance().GetClanRandomManifesto();
            }
        }
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("input_panel");
    }

    void OnInputChanged()
    {
        // In power mode, text that is not an integer or that parses to 0 is wiped: "12a" and "0"
        // clear the field, and "1500" is kept. A negative number such as "-5" also passes.
        if(Singleton<CommonTipsManager>.GetInstance().m_ECommonInputType == ECommonInputType.ECTT_GuildLimitPower)
        {
            int power = 0;
            bool bsuccess = int.TryParse(UIInput.current.value, out power);
            if (!bsuccess || power == 0)
            {
                UIInput.current.value = string.Empty;
                return;
            }

            m_Input.value = UIInput.current.value;
        }
        else
        {
            // Other modes accept the text exactly as typed.
            m_Input.value = UIInput.current.value;
        }

    }
}
