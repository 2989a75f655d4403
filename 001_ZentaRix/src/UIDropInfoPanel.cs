using UnityEngine;

/// <summary>
/// Drop info panel (equip_message_panel). Nothing in the client opens it or feeds it
/// (HidePreDownLoadWindow only closes it), so it holds only its close button.
/// </summary>
public class UIDropInfoPanel : GameUIPanelBase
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
        GameUIManager.instance.CloseWindowToRollback("equip_message_panel");
    }
}
