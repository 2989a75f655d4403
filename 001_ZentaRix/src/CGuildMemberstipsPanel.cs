using UnityEngine;

/// <summary>
/// The guild members' tips window (guild_members_tips_panel). Nothing in the client opens it or
/// feeds it data; like its guild neighbours it is a window that its close button closes.
/// </summary>
public class CGuildMemberstipsPanel : GameUIPanelBase
{
    void Awake()
    {
        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "trAnchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    private void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_members_tips_panel");
    }
}
