/*
 * Shows one help entry in a window. Awake finds the title label, the rich-text body and the close
 * button under "Anchor/Window", and OnShow copies Title and Content from the HelpItemInfo passed
 * as the show parameter. The close button closes "help_panel" through the UI manager's rollback
 * close.
 */
using UnityEngine;
using T3GameClient;


public class CHelpPanel : GameUIPanelBase
{
    UILabel helpTitle;
    ExUIRichLabel helpContent;
    UIButton closeButton;

    private void Awake()
    {
        // If "Anchor/Window" is missing, all three widgets stay null and the null checks in OnShow
        // skip every update.
        GameObject ParentNode = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if(ParentNode != null)
        {
            helpTitle = ObjectCommon.GetChildUILabel(ParentNode, "Label1");
            helpContent = ObjectCommon.GetChildExUIRichLabel(ParentNode, "rl1");
            closeButton = ObjectCommon.GetChildUIButton(ParentNode, "b_close");
            if(closeButton != null)
            {
                EventDelegate.Set(closeButton.onClick, OnCloseBtnClick);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // OnShow expects the show parameter to be the HelpItemInfo that
        // HelpPanelManager.ShowHelpWindow passes to "help_panel".
        HelpContentInfo.HelpItemInfo item = showParam as HelpContentInfo.HelpItemInfo;
        //Title
        if(helpTitle != null)
        {
            helpTitle.text = item.Title;
        }

        //Content
        if(helpContent != null)
        {
            helpContent.text = item.Content;
        }
    }

    public override void OnClose()
    {
    }
    public override void OnRemove() { }

    //回退系统中的属性保留
    public override void GetRollbackdata(ref object data) { }

    private void SetEventListen(bool bListen)
    {
        GameUIManager.instance.CloseWindowToRollback("help_panel");
    }

    /// <summary>
    /// Uses the rollback close rather than a plain hide, matching how other panels close by name.
    /// </summary>
    private void OnCloseBtnClick()
    {
        GameUIManager.instance.CloseWindowToRollback("help_panel");
    }

}
