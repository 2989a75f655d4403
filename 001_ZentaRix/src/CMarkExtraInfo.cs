using System.Xml.Serialization;

/// <summary>
/// Extra text of a map mark (the mark config's extra element): the text, where it stands
/// relative to the mark, its scale, and whether it shows whatever the zoom.
/// </summary>
[XmlTypeAttribute(TypeName = "extra")]
public class CMarkExtraInfo
{
    [XmlAttributeAttribute("text")]
    public string text = string.Empty;

    [XmlAttributeAttribute("x")]
    public double posX;

    [XmlAttributeAttribute("y")]
    public double posY;

    [XmlAttributeAttribute("scale")]
    public float scale = 1f;

    [XmlAttributeAttribute("force")]
    public bool forceShow;
}
