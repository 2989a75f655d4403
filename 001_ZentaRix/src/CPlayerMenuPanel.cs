using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// The small menu on a player (player_menu_panel): one PlayMenuItem row for each entry of the
/// "menu_function" configuration, acting on PlayerMenuManager's player. While it shows,
/// PlayerMenuManager.IsMenuOnShow is set, so the player's moving closes it (OnPlayerMove).
/// </summary>
public class CPlayerMenuPanel : GameUIPanelBase
{
    private ExUIListViewTest mMenuList = null;

    void Awake()
    {
        mMenuList = ObjectCommon.GetChildExUIListViewTest(gameObject, "Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
    }

    public override void OnShow(System.Object showParam = null)
    {
        PlayerMenuManager.IsMenuOnShow = true;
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
        PlayerMenuManager.IsMenuOnShow = false;
    }

    public override void OnRemove()
    {
        PlayerMenuManager.IsMenuOnShow = false;
        mMenuList = null;
    }
}
