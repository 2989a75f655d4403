using T3GameClient;

/// <summary>
/// The small menu on a player (player_menu_panel): the rows of UIPlayerMenu, acting on
/// PlayerMenuManager's player. While it shows, PlayerMenuManager.IsMenuOnShow is set, so the
/// player's moving closes it (OnPlayerMove).
/// </summary>
public class CPlayerMenuPanel : UIPlayerMenu
{
    public override void OnShow(System.Object showParam = null)
    {
        PlayerMenuManager.IsMenuOnShow = true;
        base.OnShow(showParam);
    }

    public override void OnClose()
    {
        PlayerMenuManager.IsMenuOnShow = false;
    }

    public override void OnRemove()
    {
        PlayerMenuManager.IsMenuOnShow = false;
        base.OnRemove();
    }
}
