/// <summary>
/// Offline experience panel (off_exp_panel). Nothing in the client opens it, feeds it or handles an
/// offline experience message (MsgOfflineExp registers none), so it holds only its close button.
/// </summary>
public class COffExpPanel : CloseButtonPanel
{
    protected override string WindowName { get { return "off_exp_panel"; } }
}
