/*
 * Shows the result of a red-pack shake in one of three sub-panels under "Anchor/Window": an
 * exchange-code view ("p3"), a money view ("p1") or an item view ("p2"). Awake looks up the
 * children, wires the buttons and hides all three sub-panels. OnShow then chooses which to
 * activate, either from a non-empty string parameter (code view) or from RedPackManager's shake
 * result type, and fills every label from the RedPackManager singleton. The show parameter only
 * acts as a switch; none of its content is displayed. Closing sets the manager's m_BeginShake flag
 * to true.
 */
using UnityEngine;
using T3GameClient;
using ZentaRix;
using Common;
using BellaZo;

public class CRedPackAffirmPanel : GameUIPanelBase
{
    private GameObject m_ItemGo = null;
    private GameObject m_MoneyGo = null;
    private GameObject m_ExchangeCodeGo = null;
    private UILabel m_ExchangeCodeLabel = null;
    private UILabel m_ExchangeMoneyLabel = null;
    private UILabel m_ExchangeIntruduceLabel = null;
    private UILabel m_MoneyGetDesLabel = null;

    /// <summary>
    /// Recomputed on every OnShow; true only when the show parameter is a non-empty string.
    /// </summary>
    private bool m_ShowExchangeCodeGo = false;
    /// <summary>
    /// Two fixed slots bound in Awake to children "it1" and "it2". SetUIValue fills them in order
    /// from the shake result list and hides the slots that get no data, so a third result item has
    /// no slot to appear in.
    /// </summary>
    private UIGameItemEx2[] m_ShowGetItems = new UIGameItemEx2[2];
    public CRedPackAffirmPanel()
    {

    }

    void Awake()
    {
        // If the window root is missing, Awake returns before any field is assigned, and every
        // later method then runs on null fields that its null checks skip.
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (window == null)
        {
            return;
        }

        UIButton closeBtn = ObjectCommon.GetChildUIButton(window, "b1");
        if (closeBtn != null)
        {
            // This button and the item view's "b1" both route to OnClickCloseBtn.
            EventDelegate.Set(closeBtn.onClick, this.OnClickCloseBtn);
        }

        m_ExchangeCodeGo = ObjectCommon.GetChild(window, "p3");
        if (m_ExchangeCodeGo != null)
        {
            UIButton copyCodeBtn = ObjectCommon.GetChildUIButton(m_ExchangeCodeGo, "b1");
            if (copyCodeBtn != null)
            {
                EventDelegate.Set(copyCodeBtn.onClick, this.OnClickCopyExchangeCodeBtn);
            }
            m_ExchangeCodeLabel= ObjectCommon.GetChildUILabel(m_ExchangeCodeGo, "exchange_code");
            m_ExchangeMoneyLabel = ObjectCommon.GetChildUILabel(m_ExchangeCodeGo, "redpack_money"); ;
            m_ExchangeIntruduceLabel = ObjectCommon.GetChildUILabel(m_ExchangeCodeGo, "rl"); 
            // All sub-panels start hidden; OnShow decides which one becomes visible.
            m_ExchangeCodeGo.SetActive(false);
        }

        m_ItemGo = ObjectCommon.GetChild(window, "p2");
        if (m_ItemGo != null)
        {
            for(int i=0;i< m_ShowGetItems.Length; i++)
            {
                // Slot names are 1-based: index 0 binds "it1" and index 1 binds "it2".
                m_ShowGetItems[i] = ObjectCommon.AddChildComponent<UIGameItemEx2>(m_ItemGo, "it"+ (i+1));
            }
            UIButton getItemClose = ObjectCommon.GetChildUIButton(m_ItemGo, "b1");
            if (getItemClose != null)
            {
                EventDelegate.Set(getItemClose.onClick, this.OnClickCloseBtn);
            }
            m_ItemGo.SetActive(false);
        }

        m_MoneyGo = ObjectCommon.GetChild(window, "p1");
        if(m_MoneyGo!= null)
        {
            m_MoneyGetDesLabel = ObjectCommon.GetChildUILabel(m_MoneyGo, "rl1");

            UIButton putMoneyBtn = ObjectCommon.GetChildUIButton(m_MoneyGo, "b1");
            if (putMoneyBtn != null)
            {
                EventDelegate.Set(putMoneyBtn.onClick, this.OnClickPutMoneyPackBtn);
            }
            m_MoneyGo.SetActive(false);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Reset on every show so a code view chosen earlier does not carry over.
        m_ShowExchangeCodeGo = false;
        string paramValue = showParam as string;
        // Only the string check matters. Passing "abc" selects the code view, while null, a
        // non-string object or "" fall through to the result-type branch. The code that is
        // displayed comes from RedPackManager.m_ExchangeCode.
        if(!string.IsNullOrEmpty(paramValue))
        {
            m_ShowExchangeCodeGo = true;
        }

        if (m_ShowExchangeCodeGo)
        {
            if (m_ExchangeCodeGo != null)
            {
                m_ExchangeCodeGo.SetActive(true);
            }
            if (m_MoneyGo != null)
            {
                m_MoneyGo.SetActive(false);
            }
            if (m_ItemGo != null)
            {
                m_ItemGo.SetActive(false);
            }
        }
        else
        {       
            SetGameObjectActive();
        }
        // Labels for all sub-panels are filled whichever one is visible, so hidden views also hold
        // current values.
        SetUIValue();
    }

    public override void OnRemove()
    {
        m_ItemGo = null;
        m_MoneyGo = null;
        m_ExchangeCodeGo = null;
        m_ExchangeCodeLabel = null;
        m_ExchangeMoneyLabel = null;
        m_ExchangeIntruduceLabel = null;
        m_MoneyGetDesLabel = null;
        if (m_ShowGetItems != null)
        {
            for(int i=0;i< m_ShowGetItems.Length; i++)
            {
                m_ShowGetItems[i] = null;
            }
        }
        m_ShowGetItems = null;
    }

    public override void OnClose()
    {
        Singleton<RedPackManager>.GetInstance().m_BeginShake = true;
    }

    private void SetGameObjectActive()
    {
        // Wine and GameItem results both use the item view, and Redpacket uses the money view. Any
        // other result type matches no case and leaves the sub-panels as they already were.
        switch(Singleton<RedPackManager>.GetInstance().m_ShakeResultType)
        {
            case PBShakeResultType.PBShakeResultType_Wine:
            case PBShakeResultType.PBShakeResultType_GameItem:
                if (m_ExchangeCodeGo != null)
                {
                    m_ExchangeCodeGo.SetActive(false);
                }
                if (m_MoneyGo != null)
                {
                    m_MoneyGo.SetActive(false);
                }
                if (m_ItemGo != null)
                {
                    m_ItemGo.SetActive(true);
                }
                break;
            case PBShakeResultType.PBShakeResultType_Redpacket:
                if (m_ExchangeCodeGo != null)
                {
                    m_ExchangeCodeGo.SetActive(false);
                }
                if (m_MoneyGo != null)
                {
                    m_MoneyGo.SetActive(true);
                }
                if (m_ItemGo != null)
                {
                    m_ItemGo.SetActive(false);
                }
                break;
        }
    }

    private void SetUIValue()
    {
        if(m_ExchangeCodeLabel!=null)
        {
            m_ExchangeCodeLabel.text = Singleton<RedPackManager>.GetInstance().m_ExchangeCode;
        }
        if(m_ExchangeMoneyLabel != null)
        {
            // The manager stores amounts in hundredths. For example, 1234 becomes about 12.34, and
            // the "0.00" format turns it into "12.34".
            float exchangeMoney = Singleton<RedPackManager>.GetInstance().m_ExchangeGetMoneyNum*0.01f ;
            m_ExchangeMoneyLabel.text = exchangeMoney.ToString("0.00");
        }
        if(m_ExchangeIntruduceLabel != null)
        {
            m_ExchangeIntruduceLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RedPackExchangeDes");
        }
        if(m_MoneyGetDesLabel != null)
        {
            float getMoney = Singleton<RedPackManager>.GetInstance().m_GetMoney * 0.01f;
            // The localized template receives the formatted amount as its {0} argument.
            m_MoneyGetDesLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RedPackMoneyGetDes"), getMoney.ToString("0.00"));
        }

        if (m_ShowGetItems != null)
        {
                // i is declared outside the loop so the second loop starts where the first stopped
                // and hides only the slots that were left without data.
                int i = 0;
            for (; i < Singleton<RedPackManager>.GetInstance().m_ShakeResultItemList.Count; i++)
            {
                // Null entries and entries past the second slot are skipped but still advance i.
                // With three or more results, i ends at or beyond the slot count, so the hiding
                // loop does nothing.
                if(Singleton<RedPackManager>.GetInstance().m_ShakeResultItemList[i] == null || i >= m_ShowGetItems.Length || m_ShowGetItems[i] == null)
                {
                    continue;
                }

                ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<RedPackManager>.GetInstance().m_ShakeResultItemList[i].reward_sheed_id);
                m_ShowGetItems[i].SetSheet(sheet, Singleton<RedPackManager>.GetInstance().m_ShakeResultItemList[i].num, true);

            }

            // For example, with one result item i is 1 here, so only "it2" is hidden.
            for(; i< m_ShowGetItems.Length; i++)
            {
                if (m_ShowGetItems[i] == null)
                {
                    continue;
                }
                m_ShowGetItems[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("redpack_affirm_panel");
    }

    private void OnClickCopyExchangeCodeBtn()
    {
        // Copies the same manager value that the code label shows.
        ClipboardManager.CopyToClipboard(Singleton<RedPackManager>.GetInstance().m_ExchangeCode);
    }

    private void OnClickPutMoneyPackBtn()
    {
        // The money button only closes the panel.
        OnClickCloseBtn();
    }
}
