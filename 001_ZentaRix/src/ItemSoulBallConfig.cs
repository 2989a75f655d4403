/*
 * Holds soul-ball and connecting-line placement data and loads both from XML. LoadSoulBallConfig
 * clears both lists and then reads the whole stream. Each "ball" element with attributes becomes a
 * SoulBallConfig built from x, y and z. Each "line" element with attributes becomes a
 * SoulLineConfig built from position, integer width and height, and rotation.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class SoulBallConfig
{
    public float m_PosX;
    public float m_PosY;
    public float m_PosZ;
}

public class SoulLineConfig
{
    public float m_PosX;
    public float m_PosY;
    public float m_PosZ;
    public int m_Width;
    public int m_Height;
    public float m_RotX;
    public float m_RotY;
    public float m_RotZ;
}

public class ItemSoulBallConfig
{
    public List<SoulBallConfig> m_SoulBallConfigList = new List<SoulBallConfig>();
    public List<SoulLineConfig> m_SoulLineConfigList = new List<SoulLineConfig>();

    public void LoadSoulBallConfig(XmlReader xmlReader)
    {
        // A null reader returns before clearing, so any lists already loaded are kept.
        if (null == xmlReader)
        {
            return;
        }
        m_SoulBallConfigList.Clear();
        SoulBallConfig soulBallConfig = null;

        m_SoulLineConfigList.Clear();
        SoulLineConfig SoulLineConfig = null;

        while (xmlReader.Read())
        {
            // Entries are appended in document order, so each list index follows the order of the
            // elements in the XML.
            if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name.Equals("ball") && xmlReader.HasAttributes)
            {
                soulBallConfig = new SoulBallConfig();
                // Each attribute is parsed with 0 as the second argument.
                soulBallConfig.m_PosX = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("x"), 0);
                soulBallConfig.m_PosY = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("y"), 0);
                soulBallConfig.m_PosZ = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("z"), 0);

                m_SoulBallConfigList.Add(soulBallConfig);

            }

            // This test is independent of the ball test, so each node is checked for both names.
            if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name.Equals("line") && xmlReader.HasAttributes)
            {
                SoulLineConfig = new SoulLineConfig();
                SoulLineConfig.m_PosX = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("px"), 0);
                SoulLineConfig.m_PosY = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("py"), 0);
                SoulLineConfig.m_PosZ = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("pz"), 0);
                SoulLineConfig.m_Width = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("w"), 0);
                SoulLineConfig.m_Height = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("h"), 0);
                SoulLineConfig.m_RotX = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("rx"), 0);
                SoulLineConfig.m_RotY = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("ry"), 0);
                SoulLineConfig.m_RotZ = ScriptsLoader.ParseXMLToFloat(xmlReader.GetAttribute("rz"), 0);
                m_SoulLineConfigList.Add(SoulLineConfig);
            }

        }
    }
}
