/// <summary>
/// One entry of the main menu as the menu configuration lists it: its id, name and icon, the tab it
/// opens, the line it stands on, whether the top menu shows it at first and whether it carries the
/// reminder effect.
/// </summary>
public class MenuData
{
    public int m_MenuId;
    public string m_MenuName;
    public string m_SpriteName;
    public int m_TabIndex;
    public int m_ShowLine;
    public bool m_IsTopDefult;
    public bool m_IsShowEffect;
}
