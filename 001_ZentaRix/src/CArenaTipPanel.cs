/*
 * Shows a titled tip dialog. OnShow expects a List<string> with the title at index 0 and the body
 * at index 1, and writes each to its label when it is non-empty. The Btn0 button closes the
 * "arena_tips_panel" window.
 */
using System;
using UnityEngine;
using T3GameClient;
using System.Collections.Generic;

public class CArenaTipPanel : GameUIPanelBase
{
    /// <summary>
    /// 逻辑表述
    /// </summary>
    ExUIRichLabel m_RichLabel = null;
    /// <summary>
    /// 标题
    /// </summary>
    UILabel m_TitleLabel = null;


    void Awake()
    {
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (window == null)
        {
            // Without the Window node, neither label nor the button is wired, and OnShow's null
            // checks then skip all text.
            return;
        }

        m_RichLabel = ObjectCommon.GetChildRichLabel(window, "rl");
        if (m_RichLabel != null)
        {
            m_RichLabel.text = string.Empty;
        }
        UIButton btn = ObjectCommon.GetChildUIButton(window, "Btn0");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, new EventDelegate.Callback(OnClickCloseBtn));
        }

        m_TitleLabel = ObjectCommon.GetChildUILabel(window, "Title");
        if (m_TitleLabel != null)
        {
            m_TitleLabel.text = string.Empty;
        }
    }

    public override void OnShow(object showParam = null)
    {
        List<string> strList = showParam as List<string>;
        // Any other parameter type, or a list shorter than two, leaves the labels as they were.
        if (strList == null || strList.Count < 2)
        {
            return;
        }

        string tips = strList[1];
        string title = strList[0];
        // An empty entry keeps the label's previous text instead of clearing it.
        if (!string.IsNullOrEmpty(tips) && m_RichLabel != null)
        {
            m_RichLabel.text = tips;
        }

        if (!string.IsNullOrEmpty(title) && m_TitleLabel != null)
        {
            m_TitleLabel.text = title;
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        m_RichLabel = null;
        m_TitleLabel = null;
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("arena_tips_panel");
    }
}
