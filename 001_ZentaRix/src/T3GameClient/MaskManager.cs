/*
 * Holds a list of panel names loaded from the "mask_conf" config: Init registers LoadMaskConfig
 * and ClearConfigData with the config loader, which replace the whole list with the
 * XML-deserialized one or empty it.
 */
using System.Collections.Generic;
using Assets.Scripts.Logic.Utility;

namespace T3GameClient
{
    public class PanelName
    {
        public string mName;
    }

    internal class MaskManager : Singleton<MaskManager>
    {
        public List<PanelName> mPanelNameList = new List<PanelName>();

        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCMask, "mask_conf", LoadMaskConfig, ClearConfigData);
        }

        void LoadMaskConfig(string xmlText)
        {
            mPanelNameList = GenericXmlSerializer.ReadFromXmlString<List<PanelName>>(xmlText);
        }

        void ClearConfigData()
        {
            mPanelNameList.Clear();
        }
     }
}
