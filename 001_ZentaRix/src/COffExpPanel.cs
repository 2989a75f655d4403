using UnityEngine;

/// <summary>
/// Offline experience panel (off_exp_panel). Nothing in the client opens it, feeds it or handles an
/// offline experience message (MsgOfflineExp registers none), so it holds only its close button.
/// </summary>
public class COffExpPanel : GameUIPanelBase
{
    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("off_exp_panel");
    }
}
