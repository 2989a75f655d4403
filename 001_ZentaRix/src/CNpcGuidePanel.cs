/*
 * Shows an NPC line of guide text and waits for a tap on its background. The guide config arrives
 * as the OnShow parameter. A tap fires the config's link event through CGuideManager and then
 * closes; the skip button closes without firing it. The equipment suggestion panel stays hidden
 * while this panel is up.
 */
using Common;
using UnityEngine;
using T3GameClient;

class CNpcGuidePanel : GameUIPanelBase
{
    private GameObject m_NpcObj;
    private GameObject m_TouchObj;
    private UIRichLabel m_ContentRLabel;

    private CNpcGuideCfg m_CurNpcGuide;

    #region mono function
    void Awake()
    {
        GameObject root = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (root == null)
        {
            return;
        }
        m_NpcObj = ObjectCommon.GetChild(root, "npc", false);
        if (m_NpcObj != null)
        {
            m_ContentRLabel = ObjectCommon.GetChildComponent<UIRichLabel>(m_NpcObj, "content/l");
        }
        m_TouchObj = ObjectCommon.GetChild(root, "bg", false);

        UIButton button = ObjectCommon.GetChildComponent<UIButton>(gameObject, "Anchor1/Window/skip");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickSkipBtn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // A missing or wrongly typed parameter closes the panel at once.
        CNpcGuideCfg guide = showParam as CNpcGuideCfg;
        m_CurNpcGuide = guide;
        if (m_CurNpcGuide == null)
        {
            Hide();
            return;
        }
        if (m_ContentRLabel != null)
        {
            m_ContentRLabel.text = m_CurNpcGuide.m_Content;
        }
        // The background is the focus area, so a tap there runs OnContinueGuide.
        MaskPressManager.mFocusGameObj = m_TouchObj;
        MaskPressManager.mFocusEnd = OnContinueGuide;
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);
    }

    public override void OnClose()
    {
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;
    }

    public override void OnRemove()
    {
        m_ContentRLabel = null;
        m_TouchObj = null;
    }
    #endregion

    private void OnContinueGuide()
    {
        if (m_CurNpcGuide != null)
        {
            CGuideManager.GetInstance().OnLinkEvent(m_CurNpcGuide.m_LinkEvent);
        }
        // Hide shows the equipment suggestion panel again, undoing what OnShow hid.
        Hide();
    }

    private void Hide()
    {
        GameUIManager.instance.CloseWindowToRollback("guide_npc_panel");
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
    }
    private void OnClickSkipBtn()
    {
        Hide();
    }
}
