using UnityEngine;

/// <summary>
/// NPC quest talk panel (task_talk_panel). Nothing in the client opens it or feeds it (NPC talk
/// goes through talk_panel), so it holds only its close button.
/// </summary>
public class UINPCPanel : GameUIPanelBase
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
        GameUIManager.instance.CloseWindowToRollback("task_talk_panel");
    }
}
