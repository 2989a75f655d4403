/*
 * Holds world-level data from two sources. The world_level_cfg config fills three parallel
 * per-tier lists (level, id, rank rewards) plus experience bonus bands. Server responses set the
 * finished and current world levels and the players ranked in each tier. Init registers the load
 * and clear callbacks with ConfigLoaderManager. Server data is mapped onto tiers by looking ids up
 * in the config lists, so the config must be loaded first for those mappings to find anything. UI
 * code reads tiers by index and gets refreshes through client events.
 */
using Common;
using T3GameClient;
using System.Collections.Generic;
using Assets.Scripts.Logic.Utility;
using GalsaTix;

public class WorldLevelManager : Singleton<WorldLevelManager>
{
    /// <summary>
    /// Set from the server response to the level of the tier reported as current; it is 0 if that
    /// id is not in the config.
    /// </summary>
    private int mFinishWorldLevel;
    public int FinishWorldLevel
    {
        get { return mFinishWorldLevel; }
        set { mFinishWorldLevel = value; }
    }
    /// <summary>
    /// Level of the tier after the current one, or the current tier's own level at the last tier;
    /// it drives the experience bonus.
    /// </summary>
    public int CurWorldLevel{ get; set; }
    private int mCurExpAddPercent;
    private List<ZentaRix.PBWLExpAdd> mWlExpAddList;  //升级过程buff加成等级配置
    private List<int> mWorldLevelList;  //排行level集合
    private List<int> mWorldLevelIDList;  //排行id集合
    private List<Dictionary<int, ZentaRix.PBWLAward>> mWorldLevelRewardsList;  //排行奖励集合
    private int m_NoExpAddLevel; //无法引起buff等级
    /// <summary>
    /// key 对应 <see cref="WorldRankWidget"/> 类传进来的world_id
    /// </summary>
    private Dictionary<int, List<ZentaRix.PBWLPlayerInfo>> mWorldLevelPlayInfoDict;

    /// <summary>
    /// Index of the tier the UI has selected; FlushPlayerInfo raises a refresh only for that tier.
    /// </summary>
    private int mSelectIndex;
    public int SelectIndex
    {
        get { return mSelectIndex; }
        set { mSelectIndex = value; }
    }

    public void Init()
    {
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction( EConfigID.eWorldLevelConfig,"world_level_cfg", LoadWorldLevelConfig, ClearConfigData);
    }

    private void LoadWorldLevelConfig(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        // 得到进程配置数据
        var wlConfig = GenericXmlSerializer.ReadFromXmlString<ZentaRix.PBWorldLevelCfg>(str);
        if (wlConfig == null)
        {
            return;
        }

        // The bonus bands and the minimum level are stored even when no tiers follow.
        mWlExpAddList = wlConfig.exp_add;
        m_NoExpAddLevel = wlConfig.basic != null ? wlConfig.basic.min_level : 0;
        var listWlExtend = wlConfig.wl_extend;
        if (listWlExtend == null || listWlExtend.Count == 0)
        {
            return;
        }
        // The lists are appended to rather than replaced, and ClearConfigData empties them.
        if (mWorldLevelList == null)
        {
            mWorldLevelList = new List<int>();
        }
        if (mWorldLevelIDList == null)
        {
            mWorldLevelIDList = new List<int>();
        }
        if (mWorldLevelRewardsList == null)
        {
            mWorldLevelRewardsList = new List<Dictionary<int, ZentaRix.PBWLAward>>();
        }

        ZentaRix.PBWLAward pbWlAward = null;
        ZentaRix.PBWLExtend pbWlExtend = null;
        Dictionary<int, ZentaRix.PBWLAward> dicData = null;
        List<ZentaRix.PBWLAward> extend_award = null;

        for (int i = 0; i < listWlExtend.Count; i++)
        {
            pbWlExtend = listWlExtend[i];
            if (pbWlExtend == null)
            {
                continue;
            }

            // The three lists get one entry for each non-null tier at the same position, so an
            // index means the same tier in each; a tier without awards still gets an empty
            // dictionary.
            dicData = new Dictionary<int, ZentaRix.PBWLAward>();
            mWorldLevelList.Add(pbWlExtend.level);
            mWorldLevelIDList.Add(pbWlExtend.wl_id);
            mWorldLevelRewardsList.Add(dicData);

            extend_award = pbWlExtend.extend_award;
            if (extend_award == null || extend_award.Count == 0)
            {
                continue;
            }

            for (int j = 0; j < extend_award.Count; j++)
            {
                pbWlAward = extend_award[j];
                if (pbWlAward == null)
                {
                    continue;
                }
                // Awards are keyed by rank; Dictionary.Add throws if two awards share a rank.
                dicData.Add(pbWlAward.rank, pbWlAward);
            }
        }
    }

    private void ClearConfigData()
    {
        if (mWorldLevelList != null)
            mWorldLevelList.Clear();
        if (mWorldLevelIDList != null)
            mWorldLevelIDList.Clear();
        if (mWorldLevelRewardsList != null)
            mWorldLevelRewardsList.Clear();
        // Player rankings and bonus bands are dropped too; m_NoExpAddLevel, FinishWorldLevel and
        // CurWorldLevel are left as they are.
        mWorldLevelPlayInfoDict = null;
        mWlExpAddList = null;
    }

    /// <summary>
    /// 排行个数
    /// </summary>
    /// <returns></returns>
    public int GetWorldLevelRankCount()
    {
        if (mWorldLevelList == null) return 0;
        return mWorldLevelList.Count;
    }

    /// <summary>
    /// 通过索引获奖励
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public Dictionary<int, ZentaRix.PBWLAward> GetWorldLevelRankRewardsInfo(int index)
    {
        if (mWorldLevelRewardsList == null || index < 0 || index >= mWorldLevelRewardsList.Count)
        {
            return null;
        }
        return mWorldLevelRewardsList[index];
    }

    /// <summary>
    /// 排名描述，不同的世界等级顺赋值
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public string GetWorldLevelDesByIndex(int index)
    {
        if (index < 0 || mWorldLevelList == null || index >= mWorldLevelList.Count)
        {
            return string.Empty;
        }
        // The description spans from the previous tier's level, or 1 for the first tier, to this
        // tier's level: with levels 30, 40, 50, index 1 formats 30 and 40.
        int pre = 1;
        int current = mWorldLevelList[index];
        if (index > 0)
        {
            pre = mWorldLevelList[index - 1];
        }
        string format = StringManagerParser.instance().GetStaticStringVal("WorldLevelName");
        return string.Format(format, pre, current);
    }

    /// <summary>
    /// 服务器传过来的总世界等级信息
    /// </summary>
    /// <returns></returns>
    public int GetCurWorldLevelMaxCnt()
    {
        if (mWorldLevelList == null || mWorldLevelList.Count == 0)
        {
            return 0;
        }
        // Counts tiers up to and including the first one above FinishWorldLevel: with levels 30,
        // 40, 50, a finished level of 40 gives 3, 0 gives 1, and 50 gives all 3.
        for (int i = 0; i < mWorldLevelList.Count; i++)
        {
            if (FinishWorldLevel < mWorldLevelList[i])
            {
                return i + 1;
            }
        }
        return mWorldLevelList.Count;
    }

    /// <summary>
    /// 获得服务器传过来的数据
    /// </summary>
    /// <param name="pbMsg"></param>
    public void GetWorldLevelInfoFromServer(ZentaRix.PBMsgWorldLevelInfoResponse pbMsg)
    {
        if (pbMsg == null)
        {
            return;
        }

        // With ids 101, 102, 103 for levels 30, 40, 50, current_id 102 gives FinishWorldLevel 40
        // and CurWorldLevel 50. An id of 103 gives 50 and 50, and an unknown id gives 0 and 30.
        FinishWorldLevel = GetWorldLevelByWorldLevelId(pbMsg.current_id);
        CurWorldLevel = GetNextWorldLevelByWorldLevelId(pbMsg.current_id);

        // Both refresh events are raised before rank data is handled, so they fire even when the
        // response has no ranks.
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushWorldLevelInfo);
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushWorldLevelNameInfo);
        if (pbMsg.infos == null || pbMsg.infos.ranks == null)
        {
            return;
        }

        var tempList = pbMsg.infos.ranks;
        for (int i = 0; i < tempList.Count; i++)
        {
            FlushPlayerInfo(tempList[i]);
        }
    }

    public void Clear()
    {
        if (mWorldLevelPlayInfoDict != null)
        {
            mWorldLevelPlayInfoDict.Clear();
        }
    }
    /// <summary>
    /// 获取世界等级头像列表通过索引
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public List<ZentaRix.PBWLPlayerInfo> GetPlayerInfoByIndex(int index)
    {
        if (mWorldLevelPlayInfoDict == null)
        {
            return null;
        }
        // An index out of range maps to id 0, which is then looked up like any other id.
        var wordId = GetWorldLevelIdByIndex(index);
        if (!mWorldLevelPlayInfoDict.ContainsKey(wordId))
        {
            return null;
        }
        return mWorldLevelPlayInfoDict[wordId];
    }

    /// <summary>
    /// The configured world level ids, for asking the server about each tier.
    /// </summary>
    public List<int> GetWorldLevelIdList()
    {
        return mWorldLevelIDList;
    }

    private int GetWorldLevelIdByIndex(int index)
    {
        if (mWorldLevelIDList == null || index < 0 || index >= mWorldLevelIDList.Count)
        {
            return 0;
        }
        return mWorldLevelIDList[index];
    }

    private int GetWorldLevelByWorldLevelId(int id)
    {
        if (mWorldLevelIDList == null)
        {
            return 0;
        }
        var index = mWorldLevelIDList.IndexOf(id);
        if (index < 0)
        {
            return 0;
        }
        if (mWorldLevelList == null || index >= mWorldLevelList.Count)
        {
            return 0;
        }
        return mWorldLevelList[index];
    }

    private int GetNextWorldLevelByWorldLevelId(int id)
    {
        if (mWorldLevelIDList == null || mWorldLevelList == null || mWorldLevelList.Count == 0)
        {
            return 0;
        }
        var index = mWorldLevelIDList.IndexOf(id);
        if (index < 0)
        {
            // An id not in the config falls back to the first tier's level.
            return mWorldLevelList[0];
        }
        if (index >= mWorldLevelList.Count)
        {
            return 0;
        }
        // At the last tier there is no next one, so its own level is returned.
        if (index + 1 >= mWorldLevelList.Count)
        {
            return mWorldLevelList[index];
        }
        return mWorldLevelList[index + 1];
    }

    /// <summary>
    /// 刷新玩家数据
    /// </summary>
    /// <param name="pbWlSingleRankInfo"></param>
    private void FlushPlayerInfo(ZentaRix.PBWLSingleRankInfo pbWlSingleRankInfo)
    {
        if (pbWlSingleRankInfo == null)
        {
            return;
        }
        if (mWorldLevelPlayInfoDict == null)
        {
            mWorldLevelPlayInfoDict = new Dictionary<int, List<ZentaRix.PBWLPlayerInfo>>();
        }
        // Each update replaces the tier's whole player list. A null or empty list leaves no entry,
        // so GetPlayerInfoByIndex returns null for that tier.
        if (mWorldLevelPlayInfoDict.ContainsKey(pbWlSingleRankInfo.wl_id))
        {
            mWorldLevelPlayInfoDict.Remove(pbWlSingleRankInfo.wl_id);
        }
        if (pbWlSingleRankInfo.players != null && pbWlSingleRankInfo.players.Count > 0)
        {
            mWorldLevelPlayInfoDict.Add(pbWlSingleRankInfo.wl_id, pbWlSingleRankInfo.players);
        }

        // An id not in the config gives -1 here, which matches only when SelectIndex is -1.
        if (SelectIndex == GetWorldLevelIdIndex(pbWlSingleRankInfo.wl_id))
        {
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushWorldLevelPlayerInfo);
        }
    }

    /// <summary>
    /// 获取世界等级id索引
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    private int GetWorldLevelIdIndex(int id)
    {
        if (mWorldLevelIDList == null)
        {
            return -1;
        }
        return mWorldLevelIDList.IndexOf(id);
    }

    /// <summary>
    /// 获取世界等级升级过程中获取百分比增益
    /// </summary>
    /// <param name="needFlush"></param>
    /// <returns></returns>
    public int GetCurExpAddPercent(bool needFlush = false)
    {
        // Without needFlush, the value from the last recompute is returned, or 0 before the first
        // one.
        if (!needFlush)
        {
            return mCurExpAddPercent;
        }
        mCurExpAddPercent = 0;
        if (mWlExpAddList == null || CurWorldLevel == 0)
        {
            return mCurExpAddPercent;
        }

        var user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return mCurExpAddPercent;
        }
        var userLevel = user.GetLevelValue();
        // Players below the configured minimum level get no bonus.
        if (userLevel < m_NoExpAddLevel)
        {
            return 0;
        }
        
        // The bonus depends on how far the player lags behind the current world level; a player at
        // or above it gets 0.
        var loseLevel = CurWorldLevel - userLevel;
        if (loseLevel <= 0)
        {
            return mCurExpAddPercent;
        }

        ZentaRix.PBWLExpAdd pbWlExpAdd = null;
        if (mWlExpAddList != null)
        {
            for (int i = 0; i < mWlExpAddList.Count; i++)
            {
                pbWlExpAdd = mWlExpAddList[i];
                if (pbWlExpAdd == null)
                {
                    continue;
                }
                // The first band whose inclusive low-to-high range holds the gap wins. With
                // CurWorldLevel 50 and player level 42 the gap is 8, so a band of 6 to 10 sets its
                // percent; no matching band leaves 0.
                if (loseLevel < pbWlExpAdd.low || loseLevel > pbWlExpAdd.high)
                {
                    continue;
                }
                mCurExpAddPercent = pbWlExpAdd.percent;
                break;
            }
        }
        return mCurExpAddPercent;
    }
}
