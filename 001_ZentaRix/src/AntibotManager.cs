using System.Collections.Generic;
using System.IO;
using System.Xml;
using T3GameClient;

/// <summary>
/// The anti-bot check of the platform. Holds only what the start and the client loop call:
/// InitSDK once the game reaches login, TickUpdate every frame for each client slot; it ticks
/// only once initialised. Its settings come from AntibotConfig.xml (LoadAntibotConfig): every
/// attribute of every element, by "element.attribute".
/// </summary>
public class AntibotManager : Singleton<AntibotManager>
{
    private bool mInited = false;
    private Dictionary<string, string> mConfig = new Dictionary<string, string>();

    /// <summary>
    /// Reads the settings of AntibotConfig.xml; a new load replaces the old ones.
    /// </summary>
    public void LoadAntibotConfig(string xmlText)
    {
        mConfig.Clear();
        XmlReader xmlReader = XmlReader.Create(new StringReader(xmlText));
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() != XmlNodeType.Element)
            {
                continue;
            }

            string element = xmlReader.Name;
            if (xmlReader.MoveToFirstAttribute())
            {
                do
                {
                    mConfig[element + "." + xmlReader.Name] = xmlReader.Value;
                }
                while (xmlReader.MoveToNextAttribute());
                xmlReader.MoveToElement();
            }
        }
    }

    public void InitSDK()
    {
        mInited = true;
    }

    public void TickUpdate()
    {
        if (!mInited)
        {
            return;
        }
    }
}
