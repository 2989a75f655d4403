using System.Collections.Generic;

/// <summary>
/// The head icon of a role and sex, and the cloth and hair assets its head picture is built from.
/// </summary>
public class RoleHeadIconInfo
{
    public int m_RoleId;
    public int m_RoleSex;
    public string m_RolePicName;
    public string m_RolePicAtlas;
    public List<AssetConf> m_ClothCfgList = new List<AssetConf>();
    public List<AssetConf> m_HairCfgList = new List<AssetConf>();
}
