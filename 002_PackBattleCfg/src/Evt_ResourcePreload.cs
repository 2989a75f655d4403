/*
 * Plain data holders that describe what a scene needs loaded: resource paths with sizes and
 * quality levels, a tree of per-GameObject resources, lightmap, render, skybox and texture
 * settings, and per-file md5 tables. SceneData and SceneDataEx collect entries through Add
 * methods, which infer a ResourceLevel from the path's suffix when none is given. Their getters
 * search those lists in insertion order. GameDataList merges lookup tables by name and keeps the
 * first entry seen for each key. No method here loads anything; the types only hold and select
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//资源加载优化相关部分
public class ResourceData
{
	public string mPath;
	public int mSize;
	public ResourceType mType;

	/// <summary>
	/// Only the path and size are set; mType keeps its default value.
	/// </summary>
	public static ResourceData Create(string path,int size)
	{
		ResourceData ret=new ResourceData ();
		ret.mPath=path;
		ret.mSize=size;

		return ret;
	}
}
public class SceneResource
{
	public string mPath;
	public int mSize;
	public ResourceLevel mLevel;

	public static SceneResource Create(string path,int size,ResourceLevel level)
	{
		SceneResource ret=new SceneResource ();
		ret.mPath = path;
		ret.mSize = size;
		ret.mLevel = level;
		return ret;
	}
}
public class GOResource
{
	public string mName;
	public bool mHasResource;
	/// <summary>
	/// Nodes form a tree that grows downward through CreateToChildren, and each node owns its own
	/// child and resource lists.
	/// </summary>
	public List<GOResource> mGoChildren=new List<GOResource>();
	public List<SceneResource> mResources=new List<SceneResource>();

	public static GOResource Create()
	{
		GOResource ret = new GOResource ();
		return ret;
	}
	/// <summary>
	/// Empties only this node's two lists. Child nodes are dropped from the list, but their own
	/// lists are not cleared.
	/// </summary>
	public void Clear()
	{
		mGoChildren.Clear ();
		mResources.Clear ();
	}

	public GOResource CreateToChildren()
	{
		GOResource ret = new GOResource ();
		mGoChildren.Add (ret);
		return ret;
	}

	/// <summary>
	/// Resources added this way are always tagged eResource_height, whatever the path.
	/// </summary>
	public void AddResource(string path,int size)
	{
		mResources.Add (SceneResource.Create(path,size,ResourceLevel.eResource_height));
	}
}
public class LightmapDataName
{
	public string lightmap{ get; set; }
	public string lightmapFar{ get; set; }
	public string lightmapNear{ get; set; }
}
public class LightMap
{
	public bool hasLightMap{ get; set; }

	public int bakedColorSpace{ get; set; }

	public LightmapDataName[] lightmaps{ get; set; }

	public int lightmapsMode{ get; set; }

	public LightProbes lightProbes{ get; set; }
}
public class ColorData
{
	
	public double a;
	
	public double b;
	
	public double g;
	
	public double r;

	public ColorData()
	{
		
	}

	/// <summary>
	/// Copies each float channel of the Unity Color into the matching double field, with no other
	/// conversion.
	/// </summary>
	public ColorData(Color color)
	{
		a=color.a;
		r=color.r;
		g=color.g;
		b=color.b;
	}
}
public class MapRenderSettings
{
    public bool hasMapSetting;

    public ColorData ambientLight { get; set; }

    public double flareFadeSpeed { get; set; }

    public double flareStrength { get; set; }

    public bool fog { get; set; }

    public ColorData fogColor { get; set; }

    public double fogDensity { get; set; }

    public double fogEndDistance { get; set; }

    public int fogMode { get; set; }

    public double fogStartDistance { get; set; }

    public double haloStrength { get; set; }

    public string skybox { get; set; }

}

public class SkyBoxData
{
    public bool hasMaterial = false;
    public string skyboxName { get; set; }
    public string skyboxShader { get; set; }
    public MaterialTextureData MatPropertyData = new MaterialTextureData();
}

public class MaterialTextureData
{
    public List<MaterialTexturePropertyData> propertyData = new List<MaterialTexturePropertyData>();
}

public class MaterialTexturePropertyData
{
    public string propertyName;
    public int nameID;
    public string texturePath;
}

public class SceneDataEx
{
	public LightMap mLightMap = new LightMap();
	public MapRenderSettings mMapRenderSet = new MapRenderSettings();
	public List<SceneResource> mSceneData=new List<SceneResource>();
    public SkyBoxData skyBoxData = new SkyBoxData();
    public List<string> mTextureList = new List<string>();
    public List<string> mLowTextureList = new List<string>();
    public string mMusicPath = string.Empty;//只有副本才有
    public string mShaderPath = string.Empty;
    public List<string> mShaderName = new List<string>();
    /// <summary>
    /// Returns the first low-quality texture path that contains the lower-cased skybox name. For
    /// example, skyboxName "Sky_Day" matches "tex/sky_day_low" but not "Tex/Sky_Day", because only
    /// the name is lowered. Returns empty when there is no skybox name or no match.
    /// </summary>
    public string GetLowSkyBox()
    {
        if (skyBoxData == null || string.IsNullOrEmpty(skyBoxData.skyboxName))
            return string.Empty;
        for (int i = 0; i < mLowTextureList.Count; i++)
        {
            string name = mLowTextureList[i];
            if (string.IsNullOrEmpty(name))
                continue;
            if (name.Contains(skyBoxData.skyboxName.ToLower()))
            {
                return name;
            }
                
        }
        return string.Empty;
    }

    public SceneResource AddSceneData(string path, int size,ResourceLevel level = ResourceLevel.eResource_Unknown)
    {
        // With no explicit level, the suffix decides. "_medium" is checked first, so
        // "x_medium_low" becomes medium; "_low" maps to eResource_main, and anything else maps to
        // eResource_height.
        if (level == ResourceLevel.eResource_Unknown)
        {
            if (path.Contains("_medium"))
                level = ResourceLevel.eResource_medium;
            else if (path.Contains("_low"))
                level = ResourceLevel.eResource_main;
            else
                level = ResourceLevel.eResource_height;
        }
        SceneResource newResource=SceneResource.Create(path,size,level);
        mSceneData.Add(newResource);
		return newResource;
    }

    /// <summary>
    /// Null or empty paths are ignored. List.Contains keeps each list free of duplicates, at the
    /// cost of a linear scan on every add.
    /// </summary>
    public void AddTextureRes(string path, bool isLow)
    {
        if (string.IsNullOrEmpty(path))
            return;
        if (isLow)
        {
            if(!mLowTextureList.Contains(path))
                mLowTextureList.Add(path);
        }
        else
        {
            if(!mTextureList.Contains(path))
                mTextureList.Add(path);
        }
    }

    /// <summary>
    /// Returns the path of the first entry at exactly this level and skips null entries, so later
    /// entries at the same level are never returned. Returns an empty string when nothing matches.
    /// </summary>
    public string GetSceneData(ResourceLevel level)
    {
        for (int i = 0; i < mSceneData.Count; i++)
        {
            SceneResource temp = mSceneData[i];
            if (temp == null)
                continue;
            if (temp.mLevel != level)
                continue;
            return temp.mPath;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the live list rather than a copy, so adding to or removing from it changes this
    /// object.
    /// </summary>
    public List<string> GetProList(bool isLow)
    {
        return isLow ? mLowTextureList : mTextureList;
    }
}

public class SceneData
{
	public List<SceneResource> mPreloadObjs=new List<SceneResource>();
	public List<GOResource> mDynamicObjs=new List<GOResource>();
    public List<GOResource> mDynamicNoActiveObjs = new List<GOResource>();
	public List<SceneResource> mSceneData=new List<SceneResource>();
    public LightMap mLightMap = new LightMap();
    public MapRenderSettings mMapRenderSet = new MapRenderSettings();
    public string mMusicPath = string.Empty;//只有副本才有
    public string mShaderPath = string.Empty;
    public List<string> mShaderName = new List<string>();

	public SceneResource AddPreloadResource(string path, int size,ResourceLevel level=ResourceLevel.eResource_Unknown,bool isReplaceLowLevel=false)
	{
        // Unlike AddSceneData, the fallback here is eResource_main. "_medium" gives medium,
        // "_height" gives height, and every other path, "_low" included, becomes main.
        if (level == ResourceLevel.eResource_Unknown)
        {
            if (path.Contains("_medium"))
                level = ResourceLevel.eResource_medium;
            else if (path.Contains("_height"))
                level = ResourceLevel.eResource_height;
            else
                level = ResourceLevel.eResource_main;
        }
        else if (level == ResourceLevel.eResource_low)
        {
            // An explicit eResource_low becomes eResource_main only when isReplaceLowLevel is set;
            // any other explicit level is stored unchanged.
            if (isReplaceLowLevel)
                level = ResourceLevel.eResource_main;
        }
		SceneResource newResource = SceneResource.Create (path, size,level);
		mPreloadObjs.Add (newResource);
		return newResource;
	}

	public SceneResource AddSceneData(string path, int size,ResourceLevel level = ResourceLevel.eResource_Unknown)
	{
        if (level == ResourceLevel.eResource_Unknown)
        {
            if (path.Contains("_medium"))
                level = ResourceLevel.eResource_medium;
            else if (path.Contains("_low"))
                level = ResourceLevel.eResource_main;
            else
                level = ResourceLevel.eResource_height;
        }
		SceneResource newResource=SceneResource.Create(path,size,level);
		mSceneData.Add(newResource);
		return newResource;
	}

	/// <summary>
	/// Each call appends a new, empty root node, which is filled through CreateToChildren and
	/// AddResource.
	/// </summary>
	public GOResource AddDynamicObjs(){
		GOResource root = GOResource.Create ();
		mDynamicObjs.Add (root);
		return root;
	}

    public GOResource AddDynamicNoActiveObjs()
    {
        GOResource root = GOResource.Create();
        mDynamicNoActiveObjs.Add(root);
        return root;
    }

	/// <summary>
	/// Roots are cleared before the lists are emptied, so their child and resource lists are
	/// emptied too. Lightmap and render settings are replaced with fresh defaults, while
	/// mMusicPath, mShaderPath and mShaderName keep their values.
	/// </summary>
	public void Clear()
	{
		foreach (GOResource res in mDynamicObjs) {
			res.Clear();
		}
        foreach (GOResource res in mDynamicNoActiveObjs)
        {
            res.Clear();
        }
		mPreloadObjs.Clear ();
		mDynamicObjs.Clear ();
        mDynamicNoActiveObjs.Clear();
        mSceneData.Clear();
        mLightMap = new LightMap();
        mMapRenderSet = new MapRenderSettings();
	}
}



public class GameData
{
	public string mFileName;
	public string mPath;
	//最新的文件对应的md5
	public Dictionary<string,string> mFileToMd5;

	/// <summary>
	/// FileToMd5 defaults to null, so mFileToMd5 can be null.
	/// </summary>
	public static GameData Create(string fileName,string path,Dictionary<string,string> FileToMd5=null)
	{
		GameData data = new GameData ();
		data.mFileName = fileName;
		data.mPath = path;
		data.mFileToMd5 = FileToMd5;
		return data;
	}
}
public class GameDataList
{
	public Dictionary<string,GameData> mGameData = new Dictionary<string, GameData> ();

	/// <summary>
	/// Returns null when the name is absent instead of throwing.
	/// </summary>
	public GameData GetData(string name){
		if (mGameData.ContainsKey (name)) {
			return mGameData[name];
		}
		return null;
	}

	/// <summary>
	/// Merges by key, and existing entries win: a key already present keeps its current GameData,
	/// and only new keys are added. The added values are the same GameData objects as in the
	/// source, so both lists then share them.
	/// </summary>
	public void AddData(GameDataList srcGameData)
	{
		if (srcGameData == null)
			return;
		Dictionary<string,GameData> srcAssetData = srcGameData.mGameData;
		if (srcAssetData == null)
			return;
		GameData data=null;
		foreach (var kv in srcAssetData) {
			if(!mGameData.TryGetValue(kv.Key,out data))
			{
				mGameData.Add(kv.Key,kv.Value);
			}
		}

	}

	public void Clear(){
		mGameData.Clear ();
	}
}
