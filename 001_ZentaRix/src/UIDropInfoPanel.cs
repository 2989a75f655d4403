/// <summary>
/// Drop info panel (equip_message_panel). Nothing in the client opens it or feeds it
/// (HidePreDownLoadWindow only closes it), so it holds only its close button.
/// </summary>
public class UIDropInfoPanel : CloseButtonPanel
{
    protected override string WindowName { get { return "equip_message_panel"; } }
}
