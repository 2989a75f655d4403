/*
 * Holds the climbing-tower config and the player's tower state from the server, and answers
 * per-difficulty lookups for the tower panel and its list rows. Init registers
 * LoadClimbTowerConfig and ClearConfigData with the config loader, which fill or drop
 * m_ClimbTowerCfg. Every Get method reads that config, using a difficulty value as a list
 * position. ResponseClimbTowerInfo stores the server reply and then raises GEClimbTowerInfoChange
 * so listeners read the new values. m_CurDiffcult is read by the panel and the rows to choose
 * which difficulty their lookups use.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Logic.Utility;
using LorvoNor;
using T3GameClient;

public class CClimbTowerManager:Singleton<CClimbTowerManager>
{
    public ZentaRix.PBClimbTowerCfg m_ClimbTowerCfg;
    /// <summary>
    /// Gray versions of atlases, keyed by the source atlas's name and filled on demand by
    /// GetGrayAtlas.
    /// </summary>
    Dictionary<string, UIAtlas> m_GrayAtlas = new Dictionary<string, UIAtlas>();
    private List<ZentaRix.PBSingleClimbTowerInfo> m_ClimbTowerInfoList;
    public ZentaRix.PBETowerDifficulty m_CurDiffcult ;
    public int m_CurTowerLayer ;
    public UIAtlas m_NormalAtlas;
    public int m_ClimbTowerLeftResetTime;
    //当前试练之旅到达的波次
    public int m_CurTowerWave;
        
    public void Init()
    {
        // Only binds the config id and the "climbing_tower" name to the load and clear callbacks;
        // nothing is parsed here.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCClimbTower, "climbing_tower", LoadClimbTowerConfig, ClearConfigData);
    }

    public void ClearConfigData()
    {
        m_ClimbTowerCfg = null;
    }

    public ZentaRix.PBClimbTowerCfg GetClimbTowerCfg()
    {
        return m_ClimbTowerCfg;
    }

    private void LoadClimbTowerConfig(string expression)
    {
        // A null string leaves any previously loaded config in place.
        if (expression == null)
        {
            return;
        }
        m_ClimbTowerCfg = GenericXmlSerializer.ReadFromXmlString<ZentaRix.PBClimbTowerCfg>(expression);
    }

    public List<ZentaRix.PBTower> GetTowerList(ZentaRix.PBETowerDifficulty diffcult)
    {
        // The difficulty's integer value is used as a position in tower_list, so a value of 1
        // reads tower_list[1]. A missing config, an index at or past Count, or a null entry gives
        // null.
        int diffcultIndex = (int)diffcult;
        if(m_ClimbTowerCfg == null || m_ClimbTowerCfg.tower_list == null || diffcultIndex >= m_ClimbTowerCfg.tower_list.Count
            || m_ClimbTowerCfg.tower_list[diffcultIndex] == null )
        {
            return null;
        }
        return m_ClimbTowerCfg.tower_list[diffcultIndex].tower;
    }

    /// <summary>
    /// Returns the whole award_preview list of one difficulty, with the same null cases as
    /// GetTowerList.
    /// </summary>
    public List<ZentaRix.PBTowerAward> GetStageAwardListCount(ZentaRix.PBETowerDifficulty diffcult)
    {
        int diffcultIndex = (int)diffcult;
        if(m_ClimbTowerCfg == null || m_ClimbTowerCfg.tower_list == null || diffcultIndex >= m_ClimbTowerCfg.tower_list.Count
            || m_ClimbTowerCfg.tower_list[diffcultIndex] == null )
        {
            return null;
        }
        return m_ClimbTowerCfg.tower_list[diffcultIndex].award_preview;
    }

    public List<ZentaRix.PBTowerAwardItem> GetPreviewAward(ZentaRix.PBETowerDifficulty diffcult, int layer)
    {
        List<ZentaRix.PBTowerAward> stageAward = GetStageAwardListCount(diffcult);
        if(stageAward == null)
        {
            return null;
        }
        // Linear scan: the first non-null entry whose layer matches wins, and no match gives null.
        for(int i = 0; i < stageAward.Count; i++)
        {
            if(stageAward[i] == null || stageAward[i].layer != layer)
            {
                continue;
            }
            return stageAward[i].award;
        }
        return null;
    }


    public int GetRecommendBattle(ZentaRix.PBETowerDifficulty diffcult, int layer)
    {
        List<ZentaRix.PBTowerAward> stageAward = GetStageAwardListCount(diffcult);
        if(stageAward == null)
        {
            return 0;
        }
        // Same scan as GetPreviewAward; 0 stands for a missing difficulty or layer, and
        // FlushRightUI prints it as is.
        for(int i = 0; i < stageAward.Count; i++)
        {
            if(stageAward[i] == null || stageAward[i].layer != layer)
            {
                continue;
            }
            return stageAward[i].recommond_battle;
        }
        return 0;
    }

    public void ResponseClimbTowerInfo(ZentaRix.PBClimbTowerInfos climbInfos)
    {
        // A reply without an info list is ignored as a whole, so the reset count and the wave also
        // keep their old values.
        if(climbInfos == null || climbInfos.infos==null)
		{
			return;
		}
        m_ClimbTowerLeftResetTime = climbInfos.left_reset_count;
        // Stores the reply's list itself, and later lookups search it by difficulty.
        m_ClimbTowerInfoList = climbInfos.infos;
        m_CurTowerWave = climbInfos.cur_group_spawn;
        // Raised only after all three fields are set, so handlers such as the panel's UpdateUI
        // read the new values.
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEClimbTowerInfoChange);
    }

    public ZentaRix.PBSingleClimbTowerInfo GetClimbTowerInfoFromSer(ZentaRix.PBETowerDifficulty diffcult)
    {
        // Before the first server reply the list is null, and every difficulty gives null.
        if(m_ClimbTowerInfoList == null)
        {
            return null;
        }
        for(int i = 0; i < m_ClimbTowerInfoList.Count; i++)
        {
            if(m_ClimbTowerInfoList[i] == null)
            {
                continue;
            }
            else if(m_ClimbTowerInfoList[i].difficulty == diffcult)
            {
                return m_ClimbTowerInfoList[i];
            }
        }
        return null;
    }

    public void TowerDungeonEndResponse(bool isSucess)
    {
        // Only a cleared dungeon triggers anything; a failure returns without any message.
        if (isSucess)
        {
            // The difficulty that was being played is looked up here.
            ZentaRix.PBETowerDifficulty curDifficultType = m_CurDiffcult;
            ZentaRix.PBSingleClimbTowerInfo singleClimbTowerInfo = GetClimbTowerInfoFromSer(curDifficultType);
            if (singleClimbTowerInfo == null)
            {
                return;
            }
            // Sends the enter request again for the same difficulty with the server's cur_layer
            // and the flag set to true, where HandleChallenge passes false.
            MsgActivity.SendEnterClimbTower(singleClimbTowerInfo.difficulty, singleClimbTowerInfo.cur_layer, true);
            return;
        }
    }

    public UIAtlas GetGrayAtlas(UIAtlas normalAtlas)
    {
        if(normalAtlas == null){
            return null;
        }
        // Recreated if it was nulled, so the cache lookup below never runs on null.
        if (m_GrayAtlas == null){
            m_GrayAtlas = new Dictionary<string, UIAtlas>();
        }
        UIAtlas grayAtlas = null;
        // Each atlas name is converted once. Later calls return the cached result, even for a
        // different atlas object with the same name, and a null conversion result is cached as
        // well.
        if (m_GrayAtlas.ContainsKey(normalAtlas.name)){
            m_GrayAtlas.TryGetValue(normalAtlas.name, out grayAtlas);            
        }
        else{
            grayAtlas = ExUIAtlasManager.instance.GetAtals(normalAtlas, AtlasSwitchType.GRAY,string.Empty);
            m_GrayAtlas.Add(normalAtlas.name, grayAtlas);
        }
        return grayAtlas;
    }
}
