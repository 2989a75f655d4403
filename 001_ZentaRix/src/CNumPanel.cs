/*
 * Shows a digit keypad that builds a number from 0 to 99 and broadcasts it as text through the
 * emNumChange event after each key. Digit buttons B0–B9 share one handler that reads the pressed
 * button's name; the back key deletes the last digit; Btn0 and Bok both close the window. OnShow
 * only moves the window to the position given in a Vector3 list.
 */
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

public class CNumPanel : GameUIPanelBase
{
    private GameObject m_ComposeObj;
    /// <summary>
    /// Filled in Awake from children named B0 to B9; the array index matches the digit.
    /// </summary>
    private UIButton[] m_NumBtn = new UIButton[10];
    /// <summary>
    /// Never cleared in OnClose or OnShow, so the typed digits carry over to the next time the
    /// panel opens.
    /// </summary>
    private System.Text.StringBuilderEx m_NumStr = new System.Text.StringBuilderEx(32);

    void Awake()
    {
        m_ComposeObj = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (m_ComposeObj != null)
        {
            UIButton closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Btn0");
            if (closeBtn != null)
            {
                EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
            }

            for (int i = 0; i < m_NumBtn.Length; i++)
            {
                m_NumBtn[i] = ObjectCommon.GetChildUIButton(m_ComposeObj, "B" + i);
                if (null != m_NumBtn[i])
                {
                    UIEventListener listener = UIEventListener.Get(m_NumBtn[i].gameObject);
                    if (null != listener)
                    {
                        // UIEventListener passes the clicked GameObject, which lets one handler
                        // tell the digits apart by name.
                        listener.onClick = OnClickOkBtn;
                    }
                }
            }

            closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Bback");
            if (closeBtn != null)
            {
                EventDelegate.Set(closeBtn.onClick, OnClickBackBtn);
            }

            closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Bok");
            if (closeBtn != null)
            {
                EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
            }
        }
    }
    
    public override void OnShow(object showParam = null)
    {
        List<Vector3> p = showParam as List<Vector3>;
        if (p == null || p.Count == 0 || m_ComposeObj == null)
            return;

        m_ComposeObj.transform.localPosition = p[0];
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("num_panel");
    }

    private void OnClickOkBtn(GameObject gameObj)
    {
        if (gameObj == null || m_NumStr == null)
            return;

        switch (gameObj.name)
        {
            case "B0":
                m_NumStr.Append("0");
                break;
            case "B1":
                m_NumStr.Append("1");
                break;
            case "B2":
                m_NumStr.Append("2");
                break;
            case "B3":
                m_NumStr.Append("3");
                break;
            case "B4":
                m_NumStr.Append("4");
                break;
            case "B5":
                m_NumStr.Append("5");
                break;
            case "B6":
                m_NumStr.Append("6");
                break;
            case "B7":
                m_NumStr.Append("7");
                break;
            case "B8":
                m_NumStr.Append("8");
                break;
            case "B9":
                m_NumStr.Append("9");
                break;
        }

        int numValue = 0;
        int.TryParse(m_NumStr.ToString(), out numValue);
        // The string is rebuilt from the parsed value, which drops leading zeros and caps it: "0"
        // then 5 gives "05", stored as "5"; "12" then 3 gives 123, stored as "99".
        if (numValue > 99)
        {
            m_NumStr.Remove(0, m_NumStr.Length);
            m_NumStr.Append("99");
        }
        else
        {
            m_NumStr.Remove(0, m_NumStr.Length);
            m_NumStr.Append(numValue.ToString());
        }

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.emNumChange);
        if (e != null)
        {
            e.AddParameter(m_NumStr.ToString());
        }
    }

    private void OnClickBackBtn()
    {
        if (m_NumStr == null)
            return;

        // The string never ends up empty: deleting the last digit of "7" leaves "", which becomes
        // "0".
        if (m_NumStr.Length == 0)
        {
            m_NumStr.Append("0");
        }
        else
        {
            m_NumStr.Remove(m_NumStr.Length - 1, 1);
        }

        if (m_NumStr.Length == 0)
        {
            m_NumStr.Append("0");
        }

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.emNumChange);
        if (e != null)
        {
            e.AddParameter(m_NumStr.ToString());
        }
    }

}
