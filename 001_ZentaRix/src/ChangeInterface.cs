/// <summary>
/// A panel that takes part in switching the main interface (city or battle): its name and whether
/// it has finished its part of the switch.
/// </summary>
public class ChangeInterface
{
    public string m_PanelName;
    public bool m_IsFinish;
}
