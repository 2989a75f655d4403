/*
 * Loads bubble speech settings from XML into a list of BubbleSpeakInfo and finds entries by name.
 * Init registers the load and clear callbacks with ConfigLoaderManager under the bubble-speak
 * config id. Each load empties the list first, so a reload replaces the entries instead of adding
 * to them. Each "speakkey" element becomes one entry holding its name, dungeon and rate
 * attributes, plus the content keys of its nested "speak" elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Common;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// Every field is the raw attribute string, or null when the attribute is absent; rate is
    /// turned into a number only in BubbleSpeakManager.
    /// </summary>
    public class BubbleSpeakInfo
    {
        public string name;
        public string dungeonName;
        public string rate;
        public List<string> contentKeys;

        public BubbleSpeakInfo()
        {
            name = null;
            dungeonName = null;
            rate = null;
            contentKeys = new List<string>();
        }
    }

    public class BubbleSpeakConfManager : Singleton<BubbleSpeakConfManager>
    {
        List<BubbleSpeakInfo> mBubbleSpeakList = new List<BubbleSpeakInfo>();
        public BubbleSpeakConfManager()
        {

        }

        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCBubbleSpeak, "bubblespeak_config", new ConfigLoaderManager.LoadDelegate(LoadBubbleSpeakConfig), new ConfigLoaderManager.VoidDelegate(Clear));
        }

        void LoadBubbleSpeakConfig(string bubbleSpeakConfig)
        {
            if (mBubbleSpeakList == null)
            {
                mBubbleSpeakList = new List<BubbleSpeakInfo>();
            }
            // The list is cleared before the empty check, so an empty config leaves an empty list
            // rather than stale entries.
            mBubbleSpeakList.Clear();
            if (string.IsNullOrEmpty(bubbleSpeakConfig))
            {
                return;
            }

            XmlReader xmlreader = XmlReader.Create(new System.IO.StringReader(bubbleSpeakConfig));
            if (xmlreader == null)
            {
                return;
            }

            while (xmlreader.Read())
            {
                // 读到节点开头.
                if (xmlreader.MoveToContent() == XmlNodeType.Element && xmlreader.Name == "speakkey")
                {
                    BubbleSpeakInfo speakInfo = new BubbleSpeakInfo();
                    // Example: <speakkey name="a" dungeon="d" rate="50"> gives name "a",
                    // dungeonName "d" and rate "50".
                    if (xmlreader.HasAttributes)
                    {
                        if (xmlreader.GetAttribute("name") != null)
                        {
                            speakInfo.name = xmlreader.GetAttribute("name");
                        }

                        if (xmlreader.GetAttribute("dungeon") != null)
                        {
                            speakInfo.dungeonName = xmlreader.GetAttribute("dungeon");
                        }
                        
                         if (xmlreader.GetAttribute("rate") != null)
                         {
                             speakInfo.rate = xmlreader.GetAttribute("rate");
                         }
                    }

                    // ReadSubtree limits the inner loop to this element and its descendants, so
                    // reading the children stops at the end of this speakkey.
                    XmlReader subReader = xmlreader.ReadSubtree();
                    if (subReader == null)
                    {
                        return;
                    }

                    while (subReader.Read())
                    {
                        // 读到节点开头.
                        if (subReader.MoveToContent() == XmlNodeType.Element && xmlreader.Name == "speak")
                        {
                            if (subReader.HasAttributes && subReader.GetAttribute("content") != null
                                && speakInfo.contentKeys != null)
                            {
                                speakInfo.contentKeys.Add(subReader.GetAttribute("content"));
                            }
                        } // if
                    } // while 

                    // An entry with no speak children is still added, with an empty key list.
                    if (speakInfo != null)
                    {
                        mBubbleSpeakList.Add(speakInfo);
                    }
                }
            } // while 

            xmlreader.Close();
        }

        /// <summary>
        /// Despite the parameter name, entries are matched on the name attribute by a linear
        /// search. The first match wins, so duplicate names resolve to the earliest entry in file
        /// order, and entries without a name never match.
        /// </summary>
        public BubbleSpeakInfo GetBubbleSpeakInfoAtIndex(string index)
        {
            if (string.IsNullOrEmpty(index))
            {
                return null;
            }
            if (mBubbleSpeakList == null)
            {
                return null;
            }
            for (int i = 0; i < mBubbleSpeakList.Count; i++)
            {
                var infoItem = mBubbleSpeakList[i];
                if (infoItem == null)
                {
                    continue;
                }
                if (index.Equals(infoItem.name))
                {
                    return infoItem;
                }
            }
            return null;
        }

        public void Clear()
        {
            if (mBubbleSpeakList != null)
            {
                mBubbleSpeakList.Clear();
            }
        }
    }
}
