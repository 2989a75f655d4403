/// <summary>
/// One role of the role configuration: its role type (Common.ERole), sex (Common.ESex) and
/// whether character creation offers it.
/// </summary>
public class RoleConfig
{
    public int m_Type;
    public int m_Sex;
    public Common.EOpen m_Open;
}
