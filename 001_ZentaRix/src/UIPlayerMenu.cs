using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// The menu on another player (function_menu_panel), opened by OtherCharManager once that player's
/// information has arrived: one PlayMenuItem row for each entry of the
/// "menu_function" configuration, whose button does that entry's action on PlayerMenuManager's
/// player (a row's action closes the menu).
/// </summary>
public class UIPlayerMenu : GameUIPanelBase
{
    private ExUIListViewTest mMenuList = null;

    void Awake()
    {
        mMenuList = ObjectCommon.GetChildExUIListViewTest(gameObject, "Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
    }

    public override void OnShow(System.Object showParam = null)
    {
        if (mMenuList == null)
        {
            return;
        }
        mMenuList.Clear();
        List<PlayMenuInfo> menuInfoList = PlayerMenuManager.GetInstance().GetMenuInfo();
        for (int i = 0; i < menuInfoList.Count; i++)
        {
            PlayMenuItem item = mMenuList.AddElmToList<PlayMenuItem>();
            if (item != null)
            {
                item.Fill(menuInfoList[i]);
            }
        }
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
        mMenuList = null;
    }
}
