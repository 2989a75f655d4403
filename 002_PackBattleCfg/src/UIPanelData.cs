/*
 * Holds two sets of UIResourceData keyed by name, one for preload records and one for panel
 * records. Lookups try the panel records first. Merges copy both sets from another instance
 * without replacing keys already present.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Panel存储的数据，记录了面板之间的依赖关系
/// </summary>
public class UIPanelData
{
    public Dictionary<string, UIResourceData> mPreloadDatas = new Dictionary<string, UIResourceData>();

    public Dictionary<string, UIResourceData> mPanelDatas = new Dictionary<string, UIResourceData>();


    public UIResourceData GetData(string name)
    {
        // A name present in both dictionaries returns the panel entry; a null name throws from
        // ContainsKey.
        if (mPanelDatas.ContainsKey(name))
        {
            return mPanelDatas[name];
        }

        if (mPreloadDatas.ContainsKey(name))
        {
            return mPreloadDatas[name];
        }

        return null;
    }

    public void AddData(UIPanelData srcPanelData)
    {
        if (null == srcPanelData)
        {
            return;
        }

        Dictionary<string, UIResourceData> srcData = srcPanelData.mPreloadDatas;
        if (null == srcData)
        {
            return;
        }

        UIResourceData tmpRes = null;

        foreach (var c in srcData)
        {
            if (false == mPreloadDatas.TryGetValue(c.Key, out tmpRes))
            {
                mPreloadDatas.Add(c.Key, c.Value);
            }
        }



        // Reached only after the preload merge; a null preload dictionary in the source returns
        // early, so its panel records are not merged either.
        srcData = srcPanelData.mPanelDatas;
        if (null == srcData)
        {
            return;
        }

        foreach (var c in srcData)
        {
            if (false == mPanelDatas.TryGetValue(c.Key, out tmpRes))
            {
                mPanelDatas.Add(c.Key, c.Value);
            }
        }
    }

    public void Clear()
    {
        mPreloadDatas.Clear();
        mPanelDatas.Clear();
    }
}
