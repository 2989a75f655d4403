using UnityEngine;

/// <summary>
/// A window that nothing in the client opens or feeds (GameUIManager's map names its script): it
/// holds only its close button (trAnchor/Btn0), which closes the window named by WindowName.
/// </summary>
public abstract class CloseButtonPanel : GameUIPanelBase
{
    protected abstract string WindowName { get; }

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
        GameUIManager.instance.CloseWindowToRollback(WindowName);
    }
}
