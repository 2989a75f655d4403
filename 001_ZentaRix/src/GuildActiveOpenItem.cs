/*
 * Holds display data for one guild activity entry. LoadAtlasInfo fills the atlas, sprite and name
 * from XML elements named "active", and m_Type is left for other code to set.
 */
using System;
using System.Xml;

public class GuildActiveOpenItem
{
	public GuildActiveType m_Type;
	public string m_AtlasName;
	public string m_SpriteName;
    public string m_Name;

	public GuildActiveOpenItem()
	{
	}

    public void LoadAtlasInfo(XmlReader xmlReader)
    {
        if (null == xmlReader)
            return;

        // The loop reads to the end of the stream, so the last "active" element with attributes
        // wins. An absent attribute sets its field to null.
        while ((xmlReader.Read()))
        {
            if ((xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element) && (xmlReader.Name.Equals("active")))
            {
                if (xmlReader.HasAttributes)
                {
                    m_AtlasName = xmlReader.GetAttribute("Atlas");
                    m_SpriteName = xmlReader.GetAttribute("Sprite");
                    m_Name = xmlReader.GetAttribute("name");
                }
            }
        }
    }
}
