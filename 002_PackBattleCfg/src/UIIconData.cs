/*
 * Keeps icon resource records by name in one dictionary and merges other sets into it. Each
 * UIResourceData record holds a name, its own ResourceData and lists of dependencies.
 */
using System.Collections.Generic;
using UnityEngine;

//Icon类型的资源的格式规定，里面有各个Icon自身的依赖
public class UIIconData
{
    public Dictionary<string, UIResourceData> mIconDatas = new Dictionary<string, UIResourceData>();

    public void Clear()
    {
        mIconDatas.Clear();
    }

    public void AddData(UIIconData srcPanelData)
    {
        if (null == srcPanelData)
        {
            return;
        }

        Dictionary<string, UIResourceData> srcData = srcPanelData.mIconDatas;
        if (null == srcData)
        {
            return;
        }

        UIResourceData tmpRes = null;

        foreach (var c in srcData)
        {
            // On a duplicate key the entry already present wins and the source's entry is skipped;
            // the added values are the same UIResourceData objects, shared with the source.
            if (false == mIconDatas.TryGetValue(c.Key, out tmpRes))
            {
                mIconDatas.Add(c.Key, c.Value);
            }
        }
    }
    /// <summary>
    /// 判断是否存在某个资源
    /// </summary>
    /// <param name="name"></param>
    public bool Contains(string name)
    {
        // A null name makes Dictionary.ContainsKey throw ArgumentNullException, while GetData
        // returns null for it.
        return mIconDatas.ContainsKey(name);
    }
    /// <summary>
    /// 从字典中获取一个对象并返回
    /// </summary>
    /// <param name="name"></param>
    public UIResourceData GetData(string name)
    {
        if(string.IsNullOrEmpty(name))
        {
            return null;
        }

        if (mIconDatas.ContainsKey(name))
        {
            return mIconDatas[name];
        }

        return null;
    }
}

/// <summary>
/// 资源的具体数据，里面有自身的路径，还有依赖的其他资源
/// </summary>
public class UIResourceData
{
    public string mName;

    public ResourceData mPanelData;

    //依赖里不包含自身
    public List<ResourceData> mDependence = new List<ResourceData>();

    //存储从Prfab拆分出来的合法数据
    public List<ResourceData> mDependencePrefabs = new List<ResourceData>();
}
