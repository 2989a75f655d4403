/*
 * Holds one level band's tips. LoadFontFrame replaces the list with the desc attribute of each tip
 * element, reading until the given reader ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using Common;

public class LoadTips
{
    public List<string> LoadingTipsList = new List<string>();
    public int m_Start;
    public int m_End;

    public void LoadFontFrame(XmlReader xmlReader)
    {
        if (xmlReader == null)
        {
            return;
        }

        LoadingTipsList.Clear();

        string content = string.Empty;

        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == XmlNodeType.Element)
            {
                if (xmlReader.Name.Equals("tip") && xmlReader.HasAttributes)
                {
                    // A tip without desc adds null, which GetTips skips.
                    content = xmlReader.GetAttribute("desc");
                    LoadingTipsList.Add(content);
                }
            }
        }
    }
}
