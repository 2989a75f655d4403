using System.Collections.Generic;

/// <summary>
/// The colour choices character creation offers one role: a ColorConfInfo (channel colour ids) per
/// choice.
/// </summary>
public class ColorRoleConfInfo
{
    public int m_RoleId;
    public List<ColorConfInfo> m_ColorRoleCfgList = new List<ColorConfInfo>();
}
