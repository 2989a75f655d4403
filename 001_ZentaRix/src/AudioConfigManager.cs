/*
 * Maps UI sound types to audio names read from the "audio_config" XML and plays them when the UI
 * raises a sound. Init registers the loader and clear callbacks with ConfigLoaderManager and hooks
 * UIPlaySound. Each load clears the list and fills it again from "item" elements, and later
 * lookups scan that list.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using Common;
using System.IO;
using System.Xml;
using UnityEngine;

public class AudioConfigInfo
{
    private ExAudioType mAudioType;
    private string mAudioName;


    public ExAudioType AudioType
    {
        get { return mAudioType; }
        set { mAudioType = value; }
    }

    public string AudioName
    {
        get { return mAudioName; }
        set { mAudioName = value; }
    }
}

public class AudioConfigManager : Singleton<AudioConfigManager>
{

    /// <summary>
    /// Ordered list of type/name pairs; GetAudioNameByType returns the first match, so on a
    /// duplicate type the earlier item wins.
    /// </summary>
    private List<AudioConfigInfo> mItemLayerList = new List<AudioConfigInfo>();


    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCAudioConfig, "audio_config",
            new ConfigLoaderManager.LoadDelegate(LoadAudioConfig), new ConfigLoaderManager.VoidDelegate(ClearConfigData));

        UIPlaySound.onExUISoundPlay = OnExUISoundPlay;
    }

    public void OnExUISoundPlay(ExAudioType type)
    {
        if (type != ExAudioType.None)
        {
            string audioName = Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(type);
            // An empty name means no item matched this type, or the matched item had no name
            // attribute.
            if (audioName != string.Empty)
            {
                Singleton<AudioManager>.GetInstance().PlayAudioSimple(audioName, -1);
            }

            else
            {
                DebugLog.LogError("audioName is null");
                return;
            }
                
        }    
    }

    private void LoadAudioConfig(string itemConfig)
    {
        if (string.IsNullOrEmpty(itemConfig))
        {
            DebugLog.LogError("audio_config is null or  \"\"! ");
            return;
        }

        if (mItemLayerList == null)
        {
            DebugLog.LogError("audio_config is null or  \"\"! ");
            return;
        }

        // Clears before parsing, so a reload replaces the old entries instead of adding to them.
        ClearConfigData();
        XmlReader xmlReader = XmlReader.Create(new StringReader(itemConfig));
        if (xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }

        AudioConfigInfo ItemLayerInfo = null;
        try
        {
            while (xmlReader.Read())
            {
                if ((XmlNodeType.Element == xmlReader.MoveToContent()))
                {
                    if ("item" == xmlReader.Name)
                    {
                        ItemLayerInfo = new AudioConfigInfo();
                        // Items with no attributes are skipped.
                        if (xmlReader.HasAttributes)
                        {
                            string strType = ParseXMLToString(xmlReader, "type");
                            // A missing type attribute gives an empty string and an unknown name
                            // fails in Enum.Parse; either exception ends the loop, keeping only
                            // items added before it.
                            ItemLayerInfo.AudioType = (ExAudioType)System.Enum.Parse(typeof(ExAudioType), strType);

                            ItemLayerInfo.AudioName = ParseXMLToString(xmlReader, "name");

                            mItemLayerList.Add(ItemLayerInfo);
                        }
                    }
                }
            }

        }
        catch (System.Exception e)
        {
            e = null;
        }
        xmlReader.Close();
    }


    private string ParseXMLToString(XmlReader xmlReader, string parseStr)
    {
        string result = string.Empty;
        if (xmlReader == null)
        {
            DebugLog.LogError("xmlReader == null");
            return result;
        }

        if (string.IsNullOrEmpty(parseStr))
        {
            DebugLog.LogError("parse string is null");
            return result;
        }

        // Missing attributes come back as an empty string, never null.
        if (xmlReader.GetAttribute(parseStr) != null)
        {
            result = xmlReader.GetAttribute(parseStr);
        }

        return result;

    }


    private void ClearConfigData()
    {
        if (mItemLayerList != null)
        {
            mItemLayerList.Clear();
        }
    }

    public string GetAudioNameByType(ExAudioType type)
    {
        if (mItemLayerList != null)
        {
            int itemCount = mItemLayerList.Count;
            AudioConfigInfo itemInfo = null;
            for (int index = 0; index < itemCount; index++)
            {
                itemInfo = mItemLayerList[index];
                if (itemInfo.AudioType == type)
                {
                    return itemInfo.AudioName;
                }
            }
        }

        // Empty string when nothing matches; OnExUISoundPlay treats it as a lookup failure.
        return string.Empty;

    }
}
