/*
 * Loads an XML effect-options config and uses it to adjust particle effect levels and map flags
 * for the current map. Init registers LoadConfig and ClearConfigData with the config loader.
 * LoadConfig deserializes the text into mFxOpConfig, then SetCreatorList indexes its creator
 * entries by EParticleCreatorType into mCreatorList. GetFxLevel checks the current map ID against
 * sceneList, looks up the creator's entry and applies its changeType to the requested level. The
 * two IsCurMap methods only test whether the current map ID is in one of the two lists.
 */
using Assets.Scripts.Logic.Utility;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using T3GameClient;

/// <summary>
/// One creatorList entry, read from XML attributes. It is used only when creatorType is a named
/// EParticleCreatorType value.
/// </summary>
[XmlTypeAttribute(TypeName = "creatorInfo")]
public class FxCreatorInfo
{
    [XmlAttributeAttribute("creatorType")]
    public int creatorType;               //creater类型
    [XmlAttributeAttribute("changeType")]
    public int changeType;                //改变类型 0 不改变 1 缩删 2 设置 
    [XmlAttributeAttribute("changeValue")]
    public int changeValue;               //改变值 
}

[XmlRootAttribute("fxop_config")]
public class FxOpConfig
{
	/// <summary>
	/// Map IDs where GetFxLevel applies creator rules and where IsCurMapCloseFx returns true.
	/// </summary>
	public List<int> sceneList = new List<int>();
	/// <summary>
	/// Map IDs checked by IsCurMapChangeHeadDynamicInfo.
	/// </summary>
	public List<int> headDynamicSceneList = new List<int>();
	public List<FxCreatorInfo> creatorList = new List<FxCreatorInfo>();
}

public class FxOpConfigManager : Singleton<FxOpConfigManager>
{
    protected FxOpConfig mFxOpConfig;

    /// <summary>
    /// Lookup built from mFxOpConfig.creatorList on each successful load, keyed by the enum value
    /// of creatorType.
    /// </summary>
    protected Dictionary<EParticleCreatorType, FxCreatorInfo> mCreatorList = new Dictionary<EParticleCreatorType, FxCreatorInfo>();        

    public void Init()
    {
        // The loader is given LoadConfig to receive the XML text and ClearConfigData to drop the
        // data again.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eFxOpConfig, "fxop_config", LoadConfig, ClearConfigData);
    }

    void TestLoadConfig()
    {
        // Reads the same config straight from Resources, without going through the config loader.
        UnityEngine.TextAsset ta = UnityEngine.Resources.Load<UnityEngine.TextAsset>("fxop_config");

        if (null == ta)
        {
            return;
        }

        LoadConfig(ta.text);
    }

    void LoadConfig(string xmlText)
    {
        // Cleared first, so empty text or a parse failure leaves no config, and GetFxLevel then
        // returns levels unchanged.
        mFxOpConfig = null;
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }

        try
        {
            mFxOpConfig = GenericXmlSerializer.ReadFromXmlString<FxOpConfig>(xmlText);

            SetCreatorList();
        }
        catch (Exception e)
        {
            // Parse and indexing errors are logged as warnings and not rethrown.
            UnityEngine.Debug.LogWarning(e);
        }

    }

    void SetCreatorList()
    {
        mCreatorList = new Dictionary<EParticleCreatorType, FxCreatorInfo>();
        mCreatorList.Clear();
        if (null == mFxOpConfig || null == mFxOpConfig.creatorList)
            return;

        for (int i = 0; i < mFxOpConfig.creatorList.Count; i++)
        {
            FxCreatorInfo data = mFxOpConfig.creatorList[i];
            if (null == data) continue;

            // Entries whose creatorType is not a named enum value are skipped.
            if (!Enum.IsDefined(typeof(EParticleCreatorType), data.creatorType)) continue;

            // Indexer assignment: if two entries share a creatorType, the later one wins.
            mCreatorList[(EParticleCreatorType)data.creatorType] = data;
        }
    }


    void ClearConfigData()
    {
        mFxOpConfig = null;
        mCreatorList.Clear();
    }

    FxCreatorInfo GetFxOpConfigByCreator(EParticleCreatorType creatorType)
    {
        if (null == mCreatorList)
        {
            return null;
        }
        
        FxCreatorInfo data = null;
        if (!mCreatorList.TryGetValue(creatorType, out data))
        {
            return null;
        }

        return data;
    }

    /// <summary>
    /// Adds value to level and clamps the result to -1..2. For example, level 1 with value -3 gives
    /// -2, which becomes -1 (effect off).
    /// </summary>
    int ReduceFxLevel(int level, int value)
    {
        int fxLevel = level + value;
        // -1:特效关闭 0:低 1:中 2:高
        if (fxLevel < -1)
        {
            return -1;
        }
        else if (fxLevel > 2)
        {
            return 2;
        }

        return fxLevel;
    }

    /// <summary>
    /// Ignores the current level and clamps value to -1..2. For example, 5 becomes 2.
    /// </summary>
    int SetFxLevel(int value)
    {
        int fxLevel = value;
        // -1:特效关闭 0:低 1:中 2:高
        if (fxLevel < -1)
        {
            return -1;
        }
        else if (fxLevel > 2)
        {
            return 2;
        }
        return fxLevel;
    }

    /// <summary>
    /// A negative level is returned as is. For example, on a listed map with a creator rule of
    /// changeType 1 and changeValue -1, level 2 becomes 1.
    /// </summary>
    public int GetFxLevel(int level, EParticleCreatorType creatorType)
    {
        if (null == mFxOpConfig ||
            null == mFxOpConfig.sceneList ||
            null == mFxOpConfig.creatorList ||
            level < 0)
        {
            return level;
        }

        // 场景是否存在
        ushort sceneId = Singleton<GameClient>.GetInstance().MapID;
        if (!mFxOpConfig.sceneList.Contains(sceneId))
        {
            return level;
        }

        FxCreatorInfo fxOp = GetFxOpConfigByCreator(creatorType);
        if (null == fxOp)
        {
            return level;
        }

        switch (fxOp.changeType)
        {
            // 不改变
            case 0:
                {
                    return level;
                }
            //　缩删 
            case 1:
                {
                    return ReduceFxLevel(level, fxOp.changeValue);
                }
            //　设置
            case 2:
                {
                    return SetFxLevel(fxOp.changeValue);
                }
            default:
                {
                    return level;
                }
        }

    }

    /// <summary>
    /// Uses the same sceneList that GetFxLevel checks, so it is true exactly where creator rules
    /// apply.
    /// </summary>
    public bool IsCurMapCloseFx()
    {
        if (null == mFxOpConfig || null == mFxOpConfig.sceneList)
        {
            return false;
        }

        ushort sceneId = Singleton<GameClient>.GetInstance().MapID;
        if (mFxOpConfig.sceneList.Contains(sceneId))
        {
            return true;
        }
        return false;
    }

	public bool IsCurMapChangeHeadDynamicInfo()
	{
		if (null == mFxOpConfig || null == mFxOpConfig.headDynamicSceneList)
		{
			return false;
		}
		
		ushort sceneId = Singleton<GameClient>.GetInstance().MapID;
		if (mFxOpConfig.headDynamicSceneList.Contains(sceneId))
		{
			return true;
		}
		return false;
	}
	

}
