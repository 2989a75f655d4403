/*
 * Holds per-name display settings for floating head info, read from the "headinfo" XML config.
 * Init registers Load and ClearConfigData with ConfigLoaderManager, which supplies the file
 * content; Load fills a dictionary keyed by each HeadInfo element's Name attribute. Lookups go
 * through the lazily created singleton, and unknown names fall back to one shared default entry.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using BattleModule;

/// <summary>
/// Field defaults describe a head info with no icon or clip that follows its owner and uses the 2D
/// camera; they apply to the shared default entry and to any field Load does not set.
/// </summary>
public class HeadBarInfoData
{
    public string mAnimClipName = null;
    public string mAtlasName = null;
    public string mSpriteName = null;
    public int mIconWidth = 0;
    public int mIconHeight = 0;
    public int mIconOffsetX = 0;
    public int mIconOffsetY = 0;
    public string mStyle = "StyleNotFound";
    public bool mFollowUser = true;
    public bool mIsUse2DCamera = true;
}

/// <summary>
/// 头部动态信息UI管理器
/// </summary>
public class HeadBarInfoDataManager 
{
    protected Dictionary<string, HeadBarInfoData> mHeadBarInfoDataList = new Dictionary<string, HeadBarInfoData>();
    protected HeadBarInfoData mDefaultHeadBarInfoData = new HeadBarInfoData();

    #region 单例
    protected static HeadBarInfoDataManager mInstance = null;
    public static HeadBarInfoDataManager instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new HeadBarInfoDataManager();
            }
            return mInstance;
        }
    }
    #endregion

    /// <summary>
    /// Unknown names get the same shared default object each time, so its style is always
    /// "StyleNotFound" unless a caller changes it.
    /// </summary>
    public HeadBarInfoData GetHeadBarInfoData(string name)
    {
        if (mHeadBarInfoDataList.ContainsKey(name))
        {
            return mHeadBarInfoDataList[name];
        }
        return mDefaultHeadBarInfoData;
    }

    public string GetHeadBarInfoDataStyle(string name)
    {
        HeadBarInfoData data = GetHeadBarInfoData(name);
        return data.mStyle;
    }

    #region 配置
    /// <summary>
    /// Must be called before the config is loaded; until then every lookup returns the default
    /// entry.
    /// </summary>
    public void Init()
    {
        Singleton< ConfigLoaderManager >.GetInstance().AddLoadConfigFunction(
            Common.EConfigID.eCHeadInfo, "headinfo", Load, ClearConfigData);
    }

    private void ClearConfigData()
    {
        mHeadBarInfoDataList.Clear();
    }

    /// <summary>
    /// Empty content leaves the existing entries in place. Any exception, such as the dictionary
    /// rejecting an element with no Name, is logged and stops parsing, keeping the entries already
    /// added.
    /// </summary>
    private void Load(string content)
    {
        if (string.IsNullOrEmpty(content))
        {
            return;
        }

        System.Xml.XmlReader reader = System.Xml.XmlReader.Create(new System.IO.StringReader(content));
        try
        {
            while (reader.Read())
            {
                if (reader.MoveToContent() == System.Xml.XmlNodeType.Element && reader.Name == "HeadInfo")
                {
                    HeadBarInfoData data = new HeadBarInfoData();

                    string name = reader.GetAttribute("Name");

                    // When attributes exist, a missing Style leaves mStyle null, and a missing
                    // FollowUser or Use2DCamera converts to false rather than the class default of
                    // true.
                    if (reader.HasAttributes)
                    {
                        data.mStyle = reader.GetAttribute("Style");
                        data.mFollowUser = System.Convert.ToBoolean(reader.GetAttribute("FollowUser"));
                        data.mAnimClipName = reader.GetAttribute("Anim");
                        data.mIsUse2DCamera = System.Convert.ToBoolean(reader.GetAttribute("Use2DCamera"));
                   
                       // Icon must split into exactly six parts: atlas, sprite, width, height,
                       // offset X, offset Y. Any other count leaves the icon empty, and a part
                       // that fails int.TryParse becomes 0.
                       string iconString = reader.GetAttribute("Icon");
                       string[] ss = BattleAsset.GetStringArr(iconString);
                       if (ss != null && ss.Length == 6)
                       {
                           data.mAtlasName = ss[0];
                           data.mSpriteName = ss[1];
                           int.TryParse(ss[2], out data.mIconWidth);
                           int.TryParse(ss[3], out data.mIconHeight);
                           int.TryParse(ss[4], out data.mIconOffsetX);
                           int.TryParse(ss[5], out data.mIconOffsetY);
                       }
                    }

                    // Reading and closing the subtree moves the main reader past this element's
                    // children before the next Read.
                    System.Xml.XmlReader subReader = reader.ReadSubtree();
                    if (subReader == null)
                    {
                        continue;
                    }

                    if (data != null)
                    {
                        // A later element with the same Name replaces the earlier one.
                        mHeadBarInfoDataList[name] = data;
                    }

                    subReader.Close();
                }
            }

            reader.Close();
        }
        catch (Exception exp)
        {
            ClientCommon.Log(exp.ToString());
        }
    }
    #endregion
}
