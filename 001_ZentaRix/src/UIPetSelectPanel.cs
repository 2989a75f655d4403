/// <summary>
/// Pet select panel (pet_select_panel). Nothing in the client opens it or feeds it, so it holds
/// only its close button.
/// </summary>
public class UIPetSelectPanel : CloseButtonPanel
{
    protected override string WindowName { get { return "pet_select_panel"; } }
}
