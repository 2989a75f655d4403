using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Special effects panel (special_effects_panel). MessageCodeMgr opens it with the text of a message
/// placed at TextLocation.UIFX, GameUIManager.PlaySpecialFx with the name of a UI effect; either
/// comes as the first string of the show args and is shown in its label. One is open at a time.
/// </summary>
public class UIFxPanel : GameUIPanelBase
{
    private UILabel mTextLabel = null;

    void Awake()
    {
        mTextLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/l0");

        UIButton closeBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Btn0");
        if (closeBtn != null)
        {
            EventDelegate.Set(closeBtn.onClick, OnClickClose);
        }
    }

    public override void OnShow(object showParam = null)
    {
        List<string> args = showParam as List<string>;
        if (mTextLabel != null)
            mTextLabel.text = (args == null || args.Count == 0) ? string.Empty : args[0];
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void OnClickClose()
    {
        GameUIManager.instance.CloseWindowToRollback("special_effects_panel");
    }
}
