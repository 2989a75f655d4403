/*
 * Holds named text configs from two sources and turns them into typed data with LitJson: text
 * assets from a Resources folder, and TextFileHolder objects from a loaded bundle. LoadAllConfig
 * fills mResFileList and mAssetFileList. Each getter then looks the name up in the bundle list
 * first and the built-in list second. GetSceneData uses the first hit. GetConfig merges the two
 * dictionaries and keeps bundle values on conflict. The other getters deserialize both and combine
 * them with the result type's AddData. Clear empties both lists and resets mConfigLoaded.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;


public class ResourceConfigManager
{
    /// <summary>
    /// Set by LoadAllConfig(Loader) from the load results; Clear sets it back to false.
    /// </summary>
    public bool mConfigLoaded = false;
    protected static ResourceConfigManager mInstance = null;
    /// <summary>
    /// Bundle configs; every getter searches these first.
    /// </summary>
    protected List<TextFileHolder> mAssetFileList = new List<TextFileHolder>();
    /// <summary>
    /// Built-in configs from Resources; searched after mAssetFileList.
    /// </summary>
    protected List<TextFileHolder> mResFileList = new List<TextFileHolder>();
    /// <summary>
    /// Created on first access with both lists empty.
    /// </summary>
    public static ResourceConfigManager instance
    {
        get
        {
            if(mInstance == null)
            {
                mInstance = new ResourceConfigManager(); 
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Same as Clear; calling it before LoadAllConfig keeps a reload from appending behind old
    /// entries.
    /// </summary>
    public void Init()
    {
        Clear();
    }
    public void Clear()
    {
        mResFileList.Clear();
        mAssetFileList.Clear();
        mConfigLoaded = false;
    }

    /// <summary>
    /// 加载所有Resource Config 这些文件必须在游戏加载前必须全部加载
    /// </summary>
    public bool LoadAllConfig(string configPath, ref List<TextFileHolder> fileList)
    {
   		// Loads every asset under configPath inside a Resources folder. Only a null result returns
   		// false; an empty array still returns true.
   		Object[] objects = Resources.LoadAll(configPath);
        if (objects == null)
        {
            return false;
        }

        TextAsset textAsset;
        TextFileHolder holder;
        foreach (Object obj in objects)
        {

            // Assets in the folder that are not text are skipped.
            textAsset = (obj as TextAsset);
            if (textAsset == null)
            {
                continue;
            }
            // Each text is copied into a new TextFileHolder that takes the asset's name, so
            // FindHolder can match it by that name.
            holder = TextFileHolder.CreateInstance<TextFileHolder>();
            holder.bin = textAsset.text;
            holder.name = obj.name;
            // Entries are appended, never replaced; with duplicate names FindHolder returns the
            // earliest.
            fileList.Add(holder);
        }
        return true;
    }

    /// <summary>
    /// Built-in configs are always loaded. Bundle configs are read only when asset is non-null,
    /// taking the objects that are TextFileHolder and skipping the rest.
    /// </summary>
    public bool LoadAllConfig(Loader asset)
    {
        bool assetLoaded = false;
        bool diskLoaded = false;
        bool resLoaded = false;

        //内置的Config
        resLoaded = LoadAllConfig(PkgSetting.PkgResConfigFolser, ref mResFileList);

        //AssetBundle的Config
        if (asset != null)
        {
            Object[] objects = asset.LoadAll();
            if (objects != null)
            {
                TextFileHolder holder;
                foreach (Object obj in objects)
                {

                    holder = (obj as TextFileHolder);
                    if (holder == null)
                    {
                        continue;
                    }
                    mAssetFileList.Add(holder);
                }
                assetLoaded = true;
            }
            else
            {
                assetLoaded = false;
            }
        }

        // With diskLoaded false, the flag is true when either the Resources load or the bundle
        // read succeeded. Example: a null asset plus a successful Resources load still gives true.
        mConfigLoaded = assetLoaded || diskLoaded || resLoaded;
        // The result is always true; mConfigLoaded carries the actual outcome.
        return true;
    }

    //-----------------------------------------------------------------
    /*调用规则
     * a.Asset,Res中的PanelData配置必须完备，如果，
     *      a1.内存(_diskFileList)中无法加载，是严重错误
     *      移动平台不应该存在磁盘中没有配置的情况
     * 
     * 
     * 
     * */
    public SceneDataEx GetSceneData(string name)
    {
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        // FileListSort fills the first two lists and leaves the third null.
        FileListSort(ref assetFileList, ref sceneFileList, ref resFileList);

        //从内储中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);

        //从场景包生成的配置中获取
        if(holder == null)
        {
            // The variable named sceneFileList holds mResFileList, so this is the built-in
            // fallback after the bundle list.
            holder = FindHolder(sceneFileList, name);
        }

        //从res中获取配置
        if (holder == null)
        {
            // resFileList is null after FileListSort, so FindHolder returns null here.
            holder = FindHolder(resFileList, name);
        }

        //取配置失败
        if (holder == null || holder.bin == null)
        {
            return null;
        }

        // Only the first holder found is deserialized; scene data from the two lists is not
        // merged.
        return JsonMapper.ToObject<SceneDataEx>(holder.bin);

}
    /// <summary>
    /// Gives first the bundle list, second the built-in list and third null, then returns true.
    /// </summary>
    private bool FileListSort(ref List<TextFileHolder> first, 
                              ref List<TextFileHolder> second, 
                              ref List<TextFileHolder> third, 
                              bool block = false)
    {
        first = null;
        second = null;
        third = null;
        first = mAssetFileList;
        second = mResFileList;
        return true;
    }
    /// <summary>
    /// Case-sensitive exact match on the holder name. Returns the first match, or null when the
    /// list is null or has no match.
    /// </summary>
    private TextFileHolder FindHolder(List<TextFileHolder> holderList, string name)
    {
        if (holderList == null)
        {
            return null;
        }
        for (int i = 0; i < holderList.Count; i++)
        {
            if (string.Equals(name, holderList[i].name))
            {
                return holderList[i];
            }
        }
        return null;
    }
    //-----------------------------------------------------------------
	/*调用规则
	 * a.Asset,Res中的PanelData配置必须完备，如果，
	 *      a1.内存(_diskFileList)中无法加载，是严重错误
	 *      移动平台不应该存在磁盘中没有配置的情况
     * 
     * 
     * */
	public Dictionary<string, string> GetConfig(string name)
    {
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        FileListSort(ref assetFileList, ref sceneFileList, ref resFileList);

        Dictionary<string, string> dictionaryData = null;

        //从内存中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);
        if (holder != null && holder.bin != null)
        {
            // The bundle dictionary, if present, is the base that later passes add to.
            dictionaryData = JsonMapper.ToObject<Dictionary<string, string>>(holder.bin);
        }

        //从场景包中获取并合并到第一层的列表中
        string temp = null;
        // This pass reads the built-in list, which is held in sceneFileList.
        holder = FindHolder(sceneFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (dictionaryData == null)
            {		
                dictionaryData = JsonMapper.ToObject<Dictionary<string, string>>(holder.bin);
            }
            else
            {
                Dictionary<string, string> tempData = JsonMapper.ToObject<Dictionary<string, string>>(holder.bin);
                if (tempData != null)
                {
                    foreach (KeyValuePair<string, string> kvp in tempData)
                    {
                        // Keys already present are kept, so bundle values win. Example: bundle
                        // {"a":"1"} and built-in {"a":"2","b":"3"} give {"a":"1","b":"3"}.
                        if (!dictionaryData.TryGetValue(kvp.Key, out temp))
                        {
                            dictionaryData.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
            }
		}

        //从内储中获取配置
        holder = FindHolder(resFileList, name);
        // resFileList is null, so this block does not run.
        if (holder != null && holder.bin != null)
        {
            if (dictionaryData == null)
            {
                dictionaryData = JsonMapper.ToObject<Dictionary<string, string>>(holder.bin);
            }
            else
            {
                Dictionary<string, string> tempData = JsonMapper.ToObject<Dictionary<string, string>>(holder.bin);
                if (tempData != null)
                {
                    foreach (KeyValuePair<string, string> kvp in tempData)
                    {
                        if (!dictionaryData.TryGetValue(kvp.Key, out temp))
                        {
                            dictionaryData.Add(kvp.Key, kvp.Value);
                        }
                    }
                }
            }
		}
        // Null when neither list has an entry with this name.
        return dictionaryData;
    }
    //-----------------------------------------------------------------
	public ParticleData GetParticleData(string name)
	{
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        // Same lookup order as GetConfig: bundle data first, then built-in data.
        FileListSort(ref assetFileList, ref  sceneFileList, ref resFileList);

        ParticleData data = null;

        //从内储中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);
        if (holder != null && holder.bin != null)
        {
            data = JsonMapper.ToObject<ParticleData>(holder.bin);
        }

        //从场景包中获取并合并到第一层的列表中
        holder = FindHolder(sceneFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<ParticleData>(holder.bin);
            }
            else
            {
                ParticleData temp = JsonMapper.ToObject<ParticleData>(holder.bin);
                // The built-in data is passed into the bundle instance, so the returned object is
                // the bundle one; how overlapping entries resolve is up to ParticleData.AddData.
                data.AddData(temp);
            }
        }


        //从内储中获取配置
        holder = FindHolder(resFileList, name);
        // With resFileList null, this third pass is skipped.
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<ParticleData>(holder.bin);
            }
            else
            {
                ParticleData temp = JsonMapper.ToObject<ParticleData>(holder.bin);
                data.AddData(temp);
            }
        }
        return data;
    }
    //-----------------------------------------------------------------
    public GameDataList GetGameDataList(string name, bool block = false)
    {
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        // block is passed through to FileListSort, which fills the same lists either way.
        FileListSort(ref assetFileList, ref sceneFileList, ref resFileList, block);

        GameDataList data = null;

        //从内储中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);
        if (holder != null && holder.bin != null)
        {
            data = JsonMapper.ToObject<GameDataList>(holder.bin);
        }

        //从场景包中获取并合并到第一层的列表中
        holder = FindHolder(sceneFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<GameDataList>(holder.bin);
            }
            else
            {
                GameDataList temp = JsonMapper.ToObject<GameDataList>(holder.bin);
                // Built-in data is combined into the bundle instance through GameDataList.AddData.
                data.AddData(temp);
            }
        }


        //从内储中获取配置
        holder = FindHolder(resFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<GameDataList>(holder.bin);
            }
            else
            {
                GameDataList temp = JsonMapper.ToObject<GameDataList>(holder.bin);
                data.AddData(temp);
            }
        }
        return data;
    }
    
    //-----------------------------------------------------------------
    public UIPanelData GetUIPanelData(string name)
    {
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        // Bundle list first, then the built-in list, combined through UIPanelData.AddData as in
        // GetParticleData.
        FileListSort(ref assetFileList, ref sceneFileList, ref resFileList);

        UIPanelData data = null;

        //从内储中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);
        if (holder != null && holder.bin != null)
        {
            data = JsonMapper.ToObject<UIPanelData>(holder.bin);
        }

        //从场景包中获取并合并到第一层的列表中
        holder = FindHolder(sceneFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<UIPanelData>(holder.bin);
            }
            else
            {
                UIPanelData temp = JsonMapper.ToObject<UIPanelData>(holder.bin);
                data.AddData(temp);
            }
        }

        //从内储中获取配置
        holder = FindHolder(resFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<UIPanelData>(holder.bin);
            }
            else
            {
                UIPanelData temp = JsonMapper.ToObject<UIPanelData>(holder.bin);
                data.AddData(temp);
            }
        }
        
        return data;
    }

    /// <summary>
    /// Bundle list first, then the built-in list, combined through UIIconData.AddData; the third
    /// pass finds nothing because its list is null.
    /// </summary>
    public UIIconData GetUIIconData(string name)
    {
        //获得可使用文本的列表
        List<TextFileHolder> assetFileList = null;
        List<TextFileHolder> sceneFileList = null;
        List<TextFileHolder> resFileList = null;
        FileListSort(ref assetFileList, ref sceneFileList, ref resFileList);

        UIIconData data = null;

        //从内储中获取配置
        TextFileHolder holder = FindHolder(assetFileList, name);
        if (holder != null && holder.bin != null)
        {
            data = JsonMapper.ToObject<UIIconData>(holder.bin);
        }

        //从场景包中获取并合并到第一层的列表中
        holder = FindHolder(sceneFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<UIIconData>(holder.bin);
            }
            else
            {
                UIIconData temp = JsonMapper.ToObject<UIIconData>(holder.bin);
                data.AddData(temp);
            }
        }

        //从内管中获取配置
        holder = FindHolder(resFileList, name);
        if (holder != null && holder.bin != null)
        {
            if (data == null)
            {
                data = JsonMapper.ToObject<UIIconData>(holder.bin);
            }
            else
            {
                UIIconData temp = JsonMapper.ToObject<UIIconData>(holder.bin);
                data.AddData(temp);
            }
        }
        return data;
    }
}
