using UnityEngine;

/// <summary>
/// One colour of the character creation colour table: its id and colour.
/// </summary>
public class ColorInfo
{
    public int m_ColorId;
    public Color m_Color;
}
