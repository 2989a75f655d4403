/*
 * Numeric keypad popup that builds a quantity from 0 to 99 in m_NumStr and broadcasts each change
 * as an emNumChange client event carrying the current text. Other panels, such as the quick-buy
 * panel, read that string parameter; the keypad returns nothing directly. OnShow only moves the
 * window to the first Vector3 in its parameter list. m_NumStr is never cleared on show, close or
 * remove, so a reopened keypad continues from the last number.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using Common;

/// <summary>
/// <windowparam>NEW:1</windowparam>
/// <windowgoup>BASE</windowgoup>
/// <windowlayer>UI_LAYER_NORMAL</windowlayer>
/// </summary>
public class NumPanel : GameUIPanelBase
{
    /// <summary>
    /// 数字键盘
    /// </summary>
    private UIButton[] m_NumBtn = new UIButton[10];

    /// <summary>
    /// 面板对象
    /// </summary>
    private GameObject m_ComposeObj;

    /// <summary>
    /// 存储单击键盘上的数字
    /// </summary>
    private System.Text.StringBuilderEx m_NumStr = new System.Text.StringBuilderEx(32);

    /// <summary>
    /// 说明
    /// </summary>
    private static Dictionary<string, int> hz;

    public NumPanel()
    {

    }

    /// <summary>
    /// MonoBehaviour method.
    /// </summary>
    void Awake()
    {
        m_ComposeObj = ObjectCommon.GetChild(gameObject,"Anchor/Window",false);
        if (m_ComposeObj != null)
        {
            UIButton closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Btn0");

            if (closeBtn != null)
            {
                EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
            }

            // Buttons B0 through B9 share one click handler that tells digits apart by GameObject
            // name, so a renamed button would append nothing.
            for (int i = 0; i < m_NumBtn.Length; i++)
            {
                m_NumBtn[i] = ObjectCommon.GetChildUIButton(m_ComposeObj, "B" + i);

                if (null != m_NumBtn[i])
                {
                    UIEventListener listener = UIEventListener.Get(m_NumBtn[i].gameObject);

                    if (null != listener)
                    {
                        // Assigning onClick with = replaces any listener already on that button.
                        listener.onClick = OnClickOkBtn;
                    }
                }
            }

            //返回按钮
            closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Bback");
            if (closeBtn != null)
            {
                EventDelegate.Set(closeBtn.onClick, OnClickBackBtn);
            }

            //关闭按钮
            closeBtn = ObjectCommon.GetChildUIButton(m_ComposeObj, "Bok");
            if (closeBtn != null)
            {
                // Bok only closes the window; the value has already gone out with each key press.
                EventDelegate.Set(closeBtn.onClick, OnClickCloseBtn);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        List<Vector3> _param = showParam as List<Vector3>;

        if (_param == null || _param.Count == 0 || m_ComposeObj == null)
        {
            return;
        }

        // Only the window child is moved, so the backdrop stays where it is.
        m_ComposeObj.transform.localPosition = _param[0];
    }

    public override void OnClose()
    {

    }

    public override void OnRemove()
    {

    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("num_panel");
    }

    private void OnClickOkBtn(GameObject gameObj)
    {
        if (gameObj == null || m_NumStr == null)
        {
            return;
        }

        // A name outside B0 to B9 appends nothing but still goes through the normalization and
        // event below.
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

        int tmpNum = 0;
        // Parsing and rewriting normalizes the buffer: "0" then "5" gives "05", which becomes "5",
        // and "99" then "3" gives "993", which clamps to "99". A failed parse leaves tmpNum at 0,
        // so an empty buffer becomes "0".
        int.TryParse(m_NumStr.ToString(), out tmpNum);
        if (tmpNum > 99)
        {
            this.m_NumStr.Remove(0, this.m_NumStr.Length);
            this.m_NumStr.Append("99");
        }
        else
        {
            this.m_NumStr.Remove(0, this.m_NumStr.Length);
            this.m_NumStr.Append(tmpNum.ToString());
        }

        // The event is raised even when the value did not change, e.g. pressing a digit while at
        // 99.
        ClientEvent e = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.emNumChange);
        if (e != null)
        {
            e.AddParameter(this.m_NumStr.ToString());
        }
    }

    /// <summary>
    /// 退格按钮
    /// </summary>
    private void OnClickBackBtn()
    {
        if (m_NumStr == null)
        {
            return;
        }

        // Backspace on an empty buffer writes "0", and deleting the last remaining digit also
        // leaves "0", so the event never carries an empty string. For example, "42" becomes "4",
        // then "0".
        if (m_NumStr.Length == 0)
        {
            m_NumStr.Append("0");
        }
        else
        {
            this.m_NumStr.Remove(this.m_NumStr.Length - 1, 1);
        }

        if (m_NumStr.Length == 0)
        {
            m_NumStr.Append("0");
        }

        ClientEvent e = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.emNumChange);
        if (e != null)
        {
            e.AddParameter(this.m_NumStr.ToString());
        }

    }

}
