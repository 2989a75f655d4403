using System.Collections.Generic;
using System.IO;
using System.Xml;
using T3GameClient;

/// <summary>
/// Teleport triggers of the maps. Their settings come with the bag item function config
/// (LoadConfig, after the tool tip manager read the same text): each "teleport" element, kept
/// as its attributes by name.
/// </summary>
public class TeleportTriggerManager : Singleton<TeleportTriggerManager>
{
    private List<Dictionary<string, string>> mTeleportConfigs = new List<Dictionary<string, string>>();

    public void Init()
    {
    }

    public void Free()
    {
        mTeleportConfigs.Clear();
    }

    /// <summary>
    /// Reads every "teleport" element of the text; a new load replaces the old settings.
    /// </summary>
    public bool LoadConfig(string xmlText)
    {
        if (xmlText == null)
        {
            return false;
        }

        mTeleportConfigs.Clear();
        XmlReader xmlReader = XmlReader.Create(new StringReader(xmlText));
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() != XmlNodeType.Element || xmlReader.Name != "teleport")
            {
                continue;
            }

            Dictionary<string, string> config = new Dictionary<string, string>();
            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    config[xmlReader.Name] = xmlReader.Value;
                }
                while (xmlReader.MoveToNextAttribute());
                xmlReader.MoveToElement();
            }
            mTeleportConfigs.Add(config);
        }
        return true;
    }
}
