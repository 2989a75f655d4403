/*
 * Holds story-guide entries from the "storyGuide" language config and tracks which one is current.
 * Load deserializes the UTF-8 XML into mStoryGuides and replaces each non-empty dialog string with
 * the text StringManagerParser returns for it. The begin and follow events, and both
 * ShowStoryGuideWindow overloads, set mCurrentStoryGuide through GetStoryGuideById, which
 * GetCurrentStoryGuide returns; a key with no match sets it to null.
 */
using System.Collections.Generic;
using System.Text;
using Common;
using T3GameClient;
using UnityEngine;
using Assets.Scripts.Logic.Utility;

public class StoryGuideManager : Singleton<StoryGuideManager>
{
    /// <summary>
    /// mKey is the lookup key. mDialogs holds string ids until Load replaces each one with its
    /// looked-up text.
    /// </summary>
    public class StoryGuide
    {
        public string mKey;
        public List<string> mDialogs = new List<string>();
        public List<LinkInfo> mLinkList = new List<LinkInfo>();
    }

    List<StoryGuide> mStoryGuides = new List<StoryGuide>();

    StoryGuide mCurrentStoryGuide = null;

    public void Init()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.StoryGuideBegin, OnStoryGuideBegin);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuideAddStoryGuide, OnStoryGuideFollow);

        // Clear runs before the loader registration so nothing from an earlier session remains.
        Clear();

        ConfigLoaderManager.GetInstance().AddLoadLangFunction(ELangConfigID.eLCStoryGuide, "storyGuide", Load, Clear);
    }

    public void Free()
    {

        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.StoryGuideBegin, OnStoryGuideBegin);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuideAddStoryGuide, OnStoryGuideFollow);
        Clear();
    }

    public void Clear()
    {
        mStoryGuides.Clear();
        mCurrentStoryGuide = null;
    }

    void Load(byte[] storyGuideText)
    {
        if (storyGuideText == null)
        {
            return;
        }

        string xmlStr = Encoding.UTF8.GetString(storyGuideText);

        mStoryGuides = GenericXmlSerializer.ReadFromXmlString<List<StoryGuide>>(xmlStr);
        if (mStoryGuides == null)
        {
            return;
        }
        for (int i = 0; i < mStoryGuides.Count; i++)
        {
            if (mStoryGuides[i] == null)
            {
                continue;
            }
            // Each non-empty dialog is overwritten in place with GetStaticStringVal's result; null
            // or empty ones stay as they are.
            for (int j = 0; j < mStoryGuides[i].mDialogs.Count; j++)
            {
                if (string.IsNullOrEmpty(mStoryGuides[i].mDialogs[j]))
                {
                    continue;
                }
                mStoryGuides[i].mDialogs[j] = GalsaTix.StringManagerParser.instance().GetStaticStringVal(mStoryGuides[i].mDialogs[j]);
                
            }
        }
    }

    void OnShowStoryGuide(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        string panelName = string.Empty;
        eve.GetParameterString(ref panelName, 0);

        int panelguidetype = PanelInfoManager.Instance.GetPanelGuideType(panelName);
    }

    /// <summary>
    /// Needs at least one parameter. The key in parameter 0 replaces the current guide, and an
    /// unknown key sets it to null.
    /// </summary>
    void OnStoryGuideBegin(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() <1 )
        {
            return;
        }
        string key = string.Empty;
        eve.GetParameterString(ref key, 0);
        mCurrentStoryGuide = GetStoryGuideById(key);
        if (mCurrentStoryGuide == null)
        {
          
            return;
        }
    }

    /// <summary>
    /// Same lookup and replacement as OnStoryGuideBegin, on the follow event.
    /// </summary>
    void OnStoryGuideFollow(ClientEvent eve)
    { 
        if (eve == null || eve.GetParametersCout() <1)
        {
            return;
        }
        string key = string.Empty;
        eve.GetParameterString(ref key, 0);
        mCurrentStoryGuide = GetStoryGuideById(key);
        if (mCurrentStoryGuide == null)
        {
            return;
        }
    }

    /// <summary>
    /// Null or empty keys return null without scanning. Otherwise the first entry whose mKey equals
    /// key is returned.
    /// </summary>
    public StoryGuide GetStoryGuideById(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return null;
        }
        for (int i = 0, count = mStoryGuides.Count; i < count; i++)
        {
            if (mStoryGuides[i] != null && mStoryGuides[i].mKey == key)
            {
                return mStoryGuides[i];
            }
        }
        return null;
    }

    public StoryGuide GetCurrentStoryGuide()
    {
        return mCurrentStoryGuide;
    }

    public void ShowStoryGuideWindow(string key)
    {
        mCurrentStoryGuide = GetStoryGuideById(key);
        if (mCurrentStoryGuide == null)
        {
            return;
        }
    }

    /// <summary>
    /// Uses the enum member's ToString name as the key, so config keys must match the StoryGuideKey
    /// spelling.
    /// </summary>
    public void ShowStoryGuideWindow(StoryGuideKey key)
    {
        mCurrentStoryGuide = GetStoryGuideById(key.ToString());
        if (mCurrentStoryGuide == null)
        {
            return;
        }
    }

    /// <summary>
    /// Closes windows back through the UI manager with an empty name; mCurrentStoryGuide keeps its
    /// value.
    /// </summary>
    public void StoryGuideEnd()
    {
        GameUIManager.instance.CloseWindowToRollback("");
    }
}
