/*
 * Describes a guild icon by ID and by the atlas and sprite that draw it. LoadAtlasInfo fills only
 * the two names, and m_ID is left to the caller.
 */
using System;
using System.Xml;

public class GuildIcon
{
    public int m_ID;
    public string m_AtlasName;
    public string m_SpriteName;

    public GuildIcon()
    {
    }

    public void LoadAtlasInfo(XmlReader xmlReader)
    {
        if (null == xmlReader)
            return;

        // The whole reader is consumed, and the last matching element sets both fields. An absent
        // attribute gives null.
        while ((xmlReader.Read()))
        {
            if ((xmlReader.MoveToContent() == System.Xml.XmlNodeType.Element) && (xmlReader.Name.Equals("AtlasSprite")))
            {
                if (xmlReader.HasAttributes)
                {
                    m_AtlasName = xmlReader.GetAttribute("Atlas");
                    m_SpriteName = xmlReader.GetAttribute("Sprite");
                }
            }
        }
    }
}
