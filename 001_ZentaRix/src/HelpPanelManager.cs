/*
 * Loads help entries from the "client_help_config" XML into a static HelpContentInfo when the
 * config loader runs the callback that Init registers. It then finds an entry by panel name and
 * item Id and opens "help_panel" with it. Lookups before the config loads search whatever the
 * field initializer created.
 */
using Assets.Scripts.Logic.Utility;
using UnityEngine;
using T3GameClient;


public class HelpPanelManager : Singleton<HelpPanelManager>
{
    public static HelpContentInfo HelpContent = new HelpContentInfo();

    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eHelpPanelConfig, "client_help_config", LoadHelpPanelConfig, null);
    }

    /// <summary>
    /// Each load replaces the whole static content object rather than merging into it.
    /// </summary>
    private void LoadHelpPanelConfig(string xmlText)
    {
        HelpContent = GenericXmlSerializer.ReadFromXmlString<HelpContentInfo>(xmlText);
    }

    /// <summary>
    /// Linear search through every panel entry with a matching name, in list order. It returns the
    /// first item whose Id equals index, or null when none match.
    /// </summary>
    public HelpContentInfo.HelpItemInfo GetHelpContentByName(string objName,int index)
    {
        int HelpInfoCount = HelpContent.HelpList.Count;
        for (int i = 0; i < HelpInfoCount; ++i )
        {
            if(HelpContent.HelpList[i].PanelName == objName)
            {
                int count = HelpContent.HelpList[i].HelpItemList.Count;
                for(int j = 0; j < count; ++j)
                {
                    if(HelpContent.HelpList[i].HelpItemList[j].Id == index)
                        return HelpContent.HelpList[i].HelpItemList[j];
                        
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Index defaults to 0. An empty name or an unmatched entry opens nothing.
    /// </summary>
    public void ShowHelpWindow(string name,int index = 0)
    {
        if (string.IsNullOrEmpty(name))
            return;
        HelpContentInfo.HelpItemInfo item = GetHelpContentByName(name, index);
        if (item == null)
            return;
        GameUIManager.instance.ShowWindow("help_panel", true, item);
    }
}
