/// <summary>
/// Server queue panel (sever_queue_panel). Nothing in the client opens it or feeds it, so it holds
/// only its close button.
/// </summary>
public class CServerQuenePanel : CloseButtonPanel
{
    protected override string WindowName { get { return "sever_queue_panel"; } }
}
