using UnityEngine;

/// <summary>
/// One asset of a role's head picture (a cloth or hair piece): its sheet name, colour style and
/// colour.
/// </summary>
public class AssetConf
{
    public string m_SheetName;
    public ushort m_AssetStyle;
    public Color m_AssetColor;
}
