/*
 * Maps panel names to layer levels read from the ui_layer_config XML and applies them to panel
 * GameObjects. Init registers LoadUILayerConfig and ClearConfigData with ConfigLoaderManager under
 * eCGameUILayer. SetUILayer then looks a panel up by its GameObject name, turns the level text
 * into a UILayerLevel and passes it to GameUIManager.SetUILayer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Common;

namespace T3GameClient
{
    public class PanelLayerInfo
    {
        public string name;
        public string level;
    }

    class GameUILayerManager : Singleton<GameUILayerManager>
    {
        /// <summary>
        /// Keyed by the PANEL Name attribute; only the first PANEL with a given name is kept.
        /// </summary>
        private Dictionary<string, PanelLayerInfo> panelLayerDict = new Dictionary<string, PanelLayerInfo>();

        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGameUILayer, "ui_layer_config", LoadUILayerConfig,
                ClearConfigData);
        }

        private void ClearConfigData()
        {
            this.panelLayerDict.Clear();
        }

        /// <summary>
        /// Each PANEL element with attributes becomes one entry. Its Name attribute must be
        /// present, since the dictionary does not accept a null key.
        /// </summary>
        private void LoadUILayerConfig(string xmlText)
        {
            this.panelLayerDict.Clear();
            System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(xmlText));
            while (reader.Read())
            {
                if (reader.MoveToContent() == XmlNodeType.Element && 
                    reader.Name == "PANEL" &&
                    reader.HasAttributes)
                {
                    PanelLayerInfo info = new PanelLayerInfo();
                    if (reader.GetAttribute("Name")!= null)
                    {
                        info.name = reader.GetAttribute("Name");
                    }
                    if (reader.GetAttribute("Level")!= null)
                    {
                        info.level = reader.GetAttribute("Level");
                    }
                    if (!this.panelLayerDict.ContainsKey(info.name))
                    {
                        this.panelLayerDict.Add(info.name, info);
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Returns null for an unknown name, or when the entry had no Level attribute.
        /// </summary>
        private string GetPanelLevel(string name)
        {
            if(this.panelLayerDict == null)
            {
                return null;
            }

            bool contain = this.panelLayerDict.ContainsKey(name);
            if (!contain)
            {
                return null;
            }

            return this.panelLayerDict[name].level;
        }

        public void SetUILayer(GameObject go)
        {
            if (go == null)
            {
 
                return;
            }

            // Panels with no entry, an empty level or the level "undefined" are left untouched.
            string levelString = GetPanelLevel(go.name);
            if (!string.IsNullOrEmpty(levelString) && levelString != "undefined")
            {
                UILayerLevel level = UILayerLevel.MinLevel;
                try
                {
                    // Parsing ignores case and surrounding spaces, so " minlevel " gives
                    // UILayerLevel.MinLevel, and Enum.Parse also accepts a numeric string as the
                    // underlying value. Text that matches no member is logged as a warning and
                    // falls back to MinLevel.
                    level = (UILayerLevel)Enum.Parse(typeof(UILayerLevel), levelString.ToString().Trim(), true);
                }
                catch (Exception ex)
                {
                    UnityEngine.Debug.LogWarning(ex);
                    level = UILayerLevel.MinLevel;
                }
                
                global::GameUIManager.SetUILayer(go, (int)level);
            }

        }

    }
}
