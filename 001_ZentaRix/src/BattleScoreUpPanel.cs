/// <summary>
/// Battle score improvement panel (strengthen_panel). Nothing in the client opens it or feeds it
/// (SceneUiManager only closes it), so it holds only its close button.
/// </summary>
public class BattleScoreUpPanel : CloseButtonPanel
{
    protected override string WindowName { get { return "strengthen_panel"; } }
}
