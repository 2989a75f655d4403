/*
 * Loads a table of lingqi values keyed by level text from the lingqi_back config and looks entries
 * up by exact level. Init registers the loader and Clear. Each load clears the list first, then
 * adds one entry per LQBack element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityEngine;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// One table row: the level as raw attribute text and its integer lingqi value.
    /// </summary>
    public class BackLingQiInfo
    {
        public string zlLevel;
        public int backLingqiValue;
    }

    public class BackLingQiManager : Singleton<BackLingQiManager>
    {
        /// <summary>
        /// Unlike PetSheetManager's list, this one is never set to null; Clear only empties it, so
        /// lookups still work and return null while it is empty.
        /// </summary>
        private List<BackLingQiInfo> mAllLevelList = new List<BackLingQiInfo>();
        public void Init()
        {
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCBackLingQi, "lingqi_back", LoadBackLingQiConfig, Clear);
        }
        private void LoadBackLingQiConfig(string backLingQiConfig)
        {
            // Clearing first makes a reload replace the table instead of appending, and empty text
            // leaves the table empty.
            Clear();
            if (string.IsNullOrEmpty(backLingQiConfig))
                return;
            XmlReader xmlReader = XmlReader.Create(new StringReader(backLingQiConfig));
            if (null == xmlReader)
            {
                Debug.LogError("xmlReader null");
                return;
            }

            while (xmlReader.Read())
            {
                if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "LQBack")
                {
                    BackLingQiInfo item = new BackLingQiInfo();
                    if (xmlReader.HasAttributes)
                    {
                        if (xmlReader.GetAttribute("level") != null)
                            item.zlLevel = xmlReader.GetAttribute("level");

                        if (xmlReader.GetAttribute("lingqi") != null)
                        {
                            string strVal = xmlReader.GetAttribute("lingqi");
                            try
                            {
                                // A non-numeric or out-of-range lingqi value is logged and leaves
                                // backLingqiValue at 0, as does a missing attribute, which is not
                                // logged.
                                item.backLingqiValue = Convert.ToInt32(strVal);
                            }
                            catch
                            {
                                Debug.LogWarning("lingqi string to int32 error!");
                            }
                        }
                    }

                    if (item != null)
                        mAllLevelList.Add(item);
                }
            }

            xmlReader.Close();
        }

        /// <summary>
        /// Returns the first entry whose level equals the given text exactly, or null. With two
        /// rows for "10" the first wins, and " 10" does not match "10". Entries read without a
        /// level attribute never match.
        /// </summary>
        public BackLingQiInfo GetProduceLingQiValue(string zlLevel)
        {
            if (string.IsNullOrEmpty(zlLevel))
                return null;
            int count = mAllLevelList.Count;
            int i=0;
            while(i<count)
            {
                BackLingQiInfo item = mAllLevelList[i];
                if(zlLevel.Equals(item.zlLevel))
                {
                    return item;
                }
                i++;
            }
            return null;
        }

        /// <summary>
        /// Returns the live list, so callers see later reloads, and changes they make affect
        /// lookups.
        /// </summary>
        public List<BackLingQiInfo> GetProduceLingQiValueList()
        {
            return mAllLevelList;
        }

        public void Clear()
        {
            if (null != mAllLevelList)
            {
                mAllLevelList.Clear();
            }
        }
    }
}
