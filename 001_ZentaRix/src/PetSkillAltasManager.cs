/*
 * Loads the pet skill atlas config and serves it as a list of skill tooltip data. Init registers
 * LoadConfig and ClearConfigData with the config loader. LoadConfig expands each atlas child's
 * colon-separated id string into one skill entry per id, with the level taken from the id's
 * position. The first successful call to the data getters then looks up each entry's skill info in
 * BattleDataManager and caches the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using Assets.Scripts.Logic.Utility;

using BattleModule;
using T3GameClient;

public class CPetSkillCfg
{
    public int m_ID;
    public int m_Level;
}

public class CPetSkillAtlasChildCfg
{
    [XmlAttribute("id")]
    public string m_IDStrs = string.Empty;
}

[XmlRoot("pet_skill_atlas")]
public class CPetSkillAtlasCfg
{
    [XmlElement(ElementName = "pet_skill_atlas_child")]

    public List<CPetSkillAtlasChildCfg> m_CPetSkillAltasChildCfg;
}


public class PetSkillAltasManager : Singleton<PetSkillAltasManager>
{
    private CPetSkillAtlasCfg mCfg;
    private List<CPetSkillCfg> mCPetSkillCfg;
    private List<SkillUIInfoDataForTips> mSkillUIInfoData;

    /// <summary>
    /// Builds the cache on first use. Before the config is loaded it returns null without caching,
    /// so a later call after loading still builds the list; once built, the same list is returned
    /// on every call, even when it is empty.
    /// </summary>
    private List<SkillUIInfoDataForTips> GetSkillUIInfoDatas()
    {
        if (mSkillUIInfoData != null)
            return mSkillUIInfoData;

        if (mCPetSkillCfg == null)
            return null;

        mSkillUIInfoData = new List<SkillUIInfoDataForTips>();
        SkillUIInfoDataForTips dt = null;
        for (int i = 0; i < mCPetSkillCfg.Count; ++i)
        {
            CPetSkillCfg cfg = mCPetSkillCfg[i];
            dt = new SkillUIInfoDataForTips();
            // The lookup can return null or a different type; such an entry is skipped.
            dt.m_UiInfo = BattleDataManager.GetInstance().GetConfigData(BattleCfgType.BCT_SkillInfo,
                                                                                        cfg.m_ID, 0) as SkillUIInfoData;
            // m_Level comes from the id's position in its string, so it stays correct even when
            // other entries are dropped.
            dt.m_Level = cfg.m_Level;
            if (dt.m_UiInfo == null)
                continue;
            mSkillUIInfoData.Add(dt);
        }

        return mSkillUIInfoData;
    }

    public int GetSkillUIInfoDataCount()
    {
        if (GetSkillUIInfoDatas() == null)
            return 0;

        return GetSkillUIInfoDatas().Count;
    }

    /// <summary>
    /// The index counts over the filtered list, not over the config. With ids A, B and C where B
    /// has no skill info, index 1 returns C. The mCPetSkillCfg check makes sure that the getter
    /// below returns a list.
    /// </summary>
    public SkillUIInfoDataForTips GetSkillUIInfoDataByIndex(int index)
    {
        if (mCPetSkillCfg == null)
            return null;

        var skillUIInfoDatas = GetSkillUIInfoDatas();
        if (index < 0 || index >= skillUIInfoDatas.Count)
            return null;

        return skillUIInfoDatas[index] ;
    }

    public List<CPetSkillAtlasChildCfg> GetPetSkillAtlasChildCfgs()
    {
        if (mCfg == null)
            return null;

        return mCfg.m_CPetSkillAltasChildCfg;
    }

    public void Init()
    {
        ConfigLoaderManager.instance.AddLoadConfigFunction(Common.EConfigID.ePetSkillAtlasConfig, "pet_skill_atlas", LoadConfig, ClearConfigData);
    }

    private void LoadConfig(string xmlText)
    {
        if (string.IsNullOrEmpty(xmlText))
            return;

        try
        {
            mCfg = GenericXmlSerializer.ReadFromXmlString<CPetSkillAtlasCfg>(xmlText);

            // Entries are appended to any already present, so loading a second time without
            // ClearConfigData in between adds them again.
            if (mCPetSkillCfg == null)
                mCPetSkillCfg = new List<CPetSkillCfg>();
            CPetSkillCfg cdt = null;
            var petSKillAtlasChildCfgs = GetPetSkillAtlasChildCfgs();
            if (petSKillAtlasChildCfgs != null)
            {
                for (int i = 0; i < petSKillAtlasChildCfgs.Count; ++i)
                {
                    CPetSkillAtlasChildCfg cfg = petSKillAtlasChildCfgs[i];
                    // An id string "1001:1002:1003" gives three entries with levels 1, 2 and 3. A
                    // part that does not parse, such as the empty one after a trailing colon,
                    // gives id 0.
                    string[] strs = cfg.m_IDStrs.Split(':');
                    for (int j = 0; j < strs.Length; ++j )
                    {
                        string str = strs[j];
                        cdt = new CPetSkillCfg();
                        int.TryParse(str, out cdt.m_ID);
                        cdt.m_Level = j + 1;
                        mCPetSkillCfg.Add(cdt);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A failure is only logged; mCfg and any entries added before the error stay in place.
            Debug.LogWarning("load CPetSkillAltasCfg error : " + ex.ToString());
        }
    }

    /// <summary>
    /// Drops the parsed entries and the deserialized config, so the next LoadConfig starts from
    /// empty.
    /// </summary>
    private void ClearConfigData()
    {
        if (mCPetSkillCfg != null)
            mCPetSkillCfg.Clear();
        mCPetSkillCfg = null;

        if (mCfg != null && mCfg.m_CPetSkillAltasChildCfg != null)
            mCfg.m_CPetSkillAltasChildCfg.Clear();
        mCfg = null;
    }
}
