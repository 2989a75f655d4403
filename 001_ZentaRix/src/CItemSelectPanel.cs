using UnityEngine;

/// <summary>
/// Item select panel (item_select_panel). Nothing in the client opens it or feeds it, so it
/// holds only its close button.
/// </summary>
public class CItemSelectPanel : GameUIPanelBase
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
        GameUIManager.instance.CloseWindowToRollback("item_select_panel");
    }
}
