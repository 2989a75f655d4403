/// <summary>
/// Talent change panel (change_talent_panel). Nothing in the client opens it or feeds it, so it
/// holds only its close button.
/// </summary>
public class CChangeTalent : CloseButtonPanel
{
    protected override string WindowName { get { return "change_talent_panel"; } }
}
