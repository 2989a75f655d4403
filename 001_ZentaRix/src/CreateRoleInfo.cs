/// <summary>
/// One role as the create-role screen presents it: its picture, the title and text of its
/// introduction and its difficulty.
/// </summary>
public class CreateRoleInfo
{
    public int m_RoleId;
    public string m_RolePicName;
    public string m_RolePicAtlas;
    public string m_RoleIntroduceTitle;
    public string m_RoleIntroduceInfo;
    public int m_UseDif;
}
