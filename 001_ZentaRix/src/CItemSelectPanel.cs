/// <summary>
/// Item select panel (item_select_panel). Nothing in the client opens it or feeds it, so it
/// holds only its close button.
/// </summary>
public class CItemSelectPanel : CloseButtonPanel
{
    protected override string WindowName { get { return "item_select_panel"; } }
}
