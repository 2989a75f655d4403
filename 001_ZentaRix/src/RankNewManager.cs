/*
 * Holds the client's cached rank data and the rank configuration. Incoming rank responses are
 * range-checked and then stored in three lists keyed by scope and rank type: full boards, the
 * player's own slice and the guild's own slice. Each arrival raises UI refresh events. The
 * full-board handlers also set mRankScopeType and mRankRankType, the "current" rank that the
 * reward lookups and the award panel read. Rank settings come from the client_rank_config XML once
 * Init has registered its loader. The PVP region builds a six-entry neighbour list from the stored
 * PVP data.
 */
using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using LorvoNor;
using ZentaRix;
using BellaZo;
using Common;
using Assets.Scripts.Logic.Utility;

internal class RankNewManager : T3GameClient.Singleton<RankNewManager>
{
    /// <summary>
    /// 主排行榜中选中的项编号，（从0开始）
    /// </summary>
    public int mSelectIndex;
    /// <summary>
    /// 主排行榜中选中分组编号
    /// </summary>
    public int mTabSelectIndex;

    /// <summary>
    /// Static, and replaced wholesale when the XML loads. Until then it is an empty RankClassify,
    /// so GetRankItemInfoByERankType finds no items and returns null. Clear leaves it untouched.
    /// </summary>
    public static RankClassify RankSetting = new RankClassify();

    /// 排行榜信息
    public class RankInfo
    {
        public ERankScope scopeType;
        public ERankType rankType = ERankType.ERank_PlayerBegin;
        public uint remainTime;         //剩余时间
        public List<PBMsgRankCharNode> mCharList = new List<PBMsgRankCharNode>();
        public List<PBMsgRankGuildNode> mGuildList = new List<PBMsgRankGuildNode>();
    }

    /// <summary>
    /// Holds at most one entry per (scope, type) pair, because both board handlers look up before
    /// adding. Each entry has both a character list and a guild list, but a given handler fills
    /// only its own.
    /// </summary>
    List<RankInfo> mRanklist = new List<RankInfo>();

    /// <summary>
    /// Linear search that returns the first entry whose scope and type both match. It returns null
    /// when that board has never arrived, or after Clear.
    /// </summary>
    public RankInfo getRankInfo(ERankScope scpope, ERankType ty)
    {
        foreach (RankInfo rank in mRanklist)
        {
            if (rank.scopeType == scpope && rank.rankType == ty)
            {
                return rank;
            }
        }

        return null;
    }


    /// <summary>
    /// These are set by the two board handlers to the scope and type of the latest board response.
    /// The personal handlers never change them.
    /// </summary>
    public ERankType mRankRankType = ERankType.ERank_PlayerBegin;           /*< 排行榜的类型 */
    public ERankScope mRankScopeType;                                    /*< 排行榜的范围 */

    public int mRankMine = -1;
    public int mGuildMine = -1;
    /// <summary>
    /// Rank labels parallel to mAroundSixPlayers: slot i is the rank shown for player i. Filled by
    /// InitMyAroundFourPlayer.
    /// </summary>
    public int[] mAroundPlayerIndex = new int[6];/// 周围的排行 
    public List<PBMsgRankCharNode> mAroundSixPlayers = new List<PBMsgRankCharNode>();   //周围玩家的排行
    public List<RankClassify.RankItemInfo> m_TitleChildList; //每个UILabel的改文字内容和颜色，item个数随机

    //个人排行榜信息
    public class RankMineInfo
    {
        public ERankScope scopeType;
        public ERankType rankType = ERankType.ERank_PlayerBegin;
        public int rankBegin;
        public int rankMine;
        public List<PBMsgRankCharNode> mCharList = new List<PBMsgRankCharNode>();
    }

    /// <summary>
    /// Keyed the same way as mRanklist and kept by ReceivedCharMineRankList. For an existing key,
    /// rankBegin, rankMine and the list are overwritten on every response.
    /// </summary>
    List<RankMineInfo> mRankMineList = new List<RankMineInfo>();

    public RankMineInfo getRankMineInfo(ERankScope scpope, ERankType ty)
    {
        foreach (RankMineInfo rank in mRankMineList)
        {
            if (rank.scopeType == scpope && rank.rankType == ty)
            {
                return rank;
            }
        }

        return null;
    }

    public List<PBMsgRankCharNode> mRankPlayerInfos;    //角色排行榜
    public List<PBMsgRankGuildNode> mRankGroupInfos;    //国家排行榜

    //个人国家排行榜信息
    public class GuildMineInfo
    {
        public ERankScope scopeType;
        public ERankType rankType = ERankType.ERank_PlayerBegin;
        public int rankBegin;
        public int rankMine;
        public List<PBMsgRankGuildNode> mCharList = new List<PBMsgRankGuildNode>();
    }

    /// <summary>
    /// Guild counterpart of mRankMineList, kept by ReceivedGuildMineRankList. Its mCharList holds
    /// guild nodes despite the name.
    /// </summary>
    List<GuildMineInfo> mGuildMineList = new List<GuildMineInfo>();

    public GuildMineInfo getGuildMineInfo(ERankScope scpope, ERankType ty)
    {
        foreach (GuildMineInfo rank in mGuildMineList)
        {
            if (rank.scopeType == scpope && rank.rankType == ty)
            {
                return rank;
            }
        }

        return null;
    }

    /// <summary>
    /// Copied from rankMine of the PVP personal entry in InitMyAroundFourPlayer. It keeps its old
    /// value when either PVP list is missing, and Clear does not reset it.
    /// </summary>
    public int mPVPRank = 0;    // PVP积分
    //初始化
    public void Init()
    {
        // Registers LoadRankTypeConfig as the loader for client_rank_config. RankSetting stays an
        // empty RankClassify until the config manager invokes that loader.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCRank, "client_rank_config", LoadRankTypeConfig, null);
    }

    //清理
    public void Clear()
    {
        // Lists are emptied in place rather than replaced, so any code holding a reference to them
        // sees them empty. mAroundPlayerIndex, mPVPRank, m_TitleChildList and RankSetting are left
        // as they are.
        mSelectIndex = 0;
        mTabSelectIndex = 0; 
        mRankRankType = ERankType.ERank_PlayerBegin;
        mRankScopeType = ERankScope.ERankScope_Global;
        mRankMine = -1;
        mGuildMine = -1;

        if (mRankPlayerInfos != null)
        {
            mRankPlayerInfos.Clear();
        }
        if (mRankGroupInfos != null)
        {
            mRankGroupInfos.Clear();
        }
        if (mAroundSixPlayers != null)
        {
            mAroundSixPlayers.Clear();
        }
        if (mRanklist != null)
        {
            mRanklist.Clear();
        }
        if (mRankMineList != null)
        {
            mRankMineList.Clear();
        }
        if (mGuildMineList != null)
        {
            mGuildMineList.Clear();
        }
    }
	/// <summary>
    /// 加载配表
    /// </summary>
    /// <param name="xmlText"></param>
	void LoadRankTypeConfig(string xmlText)
    {
        //将xml的数据转换成对象
        RankSetting = GenericXmlSerializer.ReadFromXmlString<RankClassify>(xmlText);
    }

    //接收和客户端参与排行榜的char数据
    public void RecievedCharRankList(ref BitMemStream msg)
    {
        PBMsgCharRankResponse retData = msg.ReadPB<PBMsgCharRankResponse>();
        // A null parse ends handling before any state changes or events.
        if (retData == null)
        {
            return;
        }

        // Scopes outside 0 to 4 and character rank types outside 0 to 98 are dropped before the
        // enum casts. The guild handlers accept 100 to 198 instead, so a character board and a
        // guild board can never share a (scope, type) key.
        if (retData.rank_scope < 0 || retData.rank_scope > 4)
        {
            return;
        }
        if (retData.rank_ty < 0 || retData.rank_ty >= 99)
        {
            return;
        }

        // These become the current rank, which the reward lookups and the award panel read.
        mRankScopeType = (ERankScope)retData.rank_scope;
        mRankRankType = (ERankType)retData.rank_ty;

        RankNewManager.RankInfo existTmp = getRankInfo(mRankScopeType, mRankRankType);
        // A new entry copies remain_time. An existing entry only has its character list replaced,
        // so its remainTime keeps the value from the first response for that key. In both cases
        // the message's list object is stored as is, not copied.
        if (existTmp == null)
        {
            RankNewManager.RankInfo tmp = new RankNewManager.RankInfo();
            tmp.scopeType = (ERankScope)retData.rank_scope;
            tmp.rankType = (ERankType)retData.rank_ty;
            tmp.remainTime = retData.remain_time;
            tmp.mCharList = new List<PBMsgRankCharNode>();
            tmp.mCharList = retData.rank_chars;

            mRanklist.Add(tmp);
        }
        else
        {
            existTmp.mCharList = retData.rank_chars;
        }

        //发送事件
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPlayerInfo);
        if (evt != null)
        {
            evt.SetID(GameEventID.GEFlushPlayerInfo);
            evt.AddParameter(mRankScopeType);
            evt.AddParameter(mRankRankType);
        }
    }

    //接收和客户端参与排行榜的group数据
    public void ReceivedGuildRankList(ref BitMemStream msg)
    {
        PBMsgGuildRankResponse retData = msg.ReadPB<PBMsgGuildRankResponse>();
        if (retData == null)
        {
            return;
        }

        if (retData.rank_scope < 0 || retData.rank_scope > 4)
        {
            return;
        }
        // Guild board types must fall in 100 to 198. Otherwise the flow mirrors
        // RecievedCharRankList: set the current rank, add or replace the entry, then raise
        // GEFlushPlayerInfo.
        if (retData.rank_ty < 100 || retData.rank_ty >= 199)
        {
            return;
        }

        mRankScopeType = (ERankScope)retData.rank_scope;
        mRankRankType = (ERankType)retData.rank_ty;

        RankNewManager.RankInfo existTmp = getRankInfo(mRankScopeType, mRankRankType);
        if (existTmp == null)
        {
            RankNewManager.RankInfo tmp = new RankNewManager.RankInfo();
            tmp.scopeType = (ERankScope)retData.rank_scope;
            tmp.rankType = (ERankType)retData.rank_ty;
            tmp.remainTime = retData.remain_time;
            tmp.mGuildList = new List<PBMsgRankGuildNode>();
            // Only the guild list is filled, so a guild entry's mCharList stays the empty list
            // from the RankInfo initialiser.
            tmp.mGuildList = retData.rank_guilds;

            mRanklist.Add(tmp);
        }
        else
        {
            existTmp.mGuildList = retData.rank_guilds;
        }


        //发送事件
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPlayerInfo);
        if (evt != null)
        {
            evt.SetID(GameEventID.GEFlushPlayerInfo);
            evt.AddParameter(mRankScopeType);
            evt.AddParameter(mRankRankType);
        }
    }

    //个人排行榜
    public void ReceivedCharMineRankList(ref BitMemStream msg)
    {
        PBMsgCharMineRankResponse retData = msg.ReadPB<PBMsgCharMineRankResponse>();
        if (retData == null)
        {
            return;
        }

        if (retData.rank_scope < 0 || retData.rank_scope > 4)
        {
            return;
        }
        if (retData.rank_ty < 0 || retData.rank_ty >= 99)
        {
            return;
        }

        // Personal responses leave mRankScopeType and mRankRankType alone. The key comes straight
        // from the response.
        RankNewManager.RankMineInfo existTmp = getRankMineInfo((ERankScope)retData.rank_scope, (ERankType)retData.rank_ty);
        if (existTmp == null)
        {
            RankNewManager.RankMineInfo tmp = new RankNewManager.RankMineInfo();
            tmp.scopeType = (ERankScope)retData.rank_scope;
            tmp.rankType = (ERankType)retData.rank_ty;
            tmp.rankBegin = retData.rank_begin;
            tmp.rankMine = retData.rank_mine;
            tmp.mCharList = new List<PBMsgRankCharNode>();
            tmp.mCharList = retData.rank_chars;

            mRankMineList.Add(tmp);
        }
        else
        {
            existTmp.rankBegin = retData.rank_begin;
            existTmp.rankMine = retData.rank_mine;
            existTmp.mCharList = retData.rank_chars;
        }

        // GEUIPersonalRank carries the response's raw int scope and type. The GEFlushPlayerInfo
        // below carries the current board's enums instead, which can name a different board than
        // this response.
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIPersonalRank);
        if (evt != null)
        {
            evt.SetID(GameEventID.GEUIPersonalRank);
            evt.AddParameter(retData.rank_scope);
            evt.AddParameter(retData.rank_ty);
        }

        //发送事件
        ClientEvent evt2 = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPlayerInfo);
        if (evt2 != null)
        {
            evt2.SetID(GameEventID.GEFlushPlayerInfo);
            evt2.AddParameter(mRankScopeType);
            evt2.AddParameter(mRankRankType);
        }

        // Rank type value 3 additionally raises GERECEIVEPVPRANK, with no parameters.
        if(retData.rank_ty == 3)
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERECEIVEPVPRANK);
    }

    //个人国家排行
    public void ReceivedGuildMineRankList(ref BitMemStream msg)
    {
        PBMsgGuildMineRankResponse retData = msg.ReadPB<PBMsgGuildMineRankResponse>();
        if (retData == null)
        {
            return;
        }

        if (retData.rank_scope < 0 || retData.rank_scope > 4)
        {
            return;
        }
        if (retData.rank_ty < 100 || retData.rank_ty >= 199)
        {
            return;
        }

       
        // Same keyed replace as the character version: a new key adds an entry, and an existing
        // key overwrites rankBegin, rankMine and the guild list.
        RankNewManager.GuildMineInfo existTmp = getGuildMineInfo((ERankScope)retData.rank_scope, (ERankType)retData.rank_ty);
        if (existTmp == null)
        {
            RankNewManager.GuildMineInfo tmp = new RankNewManager.GuildMineInfo();
            tmp.scopeType = (ERankScope)retData.rank_scope;
            tmp.rankType = (ERankType)retData.rank_ty;
            tmp.rankBegin = retData.rank_begin;
            tmp.rankMine = retData.rank_mine;
            tmp.mCharList = retData.rank_guilds;

            mGuildMineList.Add(tmp);
        }
        else
        {
            existTmp.rankBegin = retData.rank_begin;
            existTmp.rankMine = retData.rank_mine;
            existTmp.mCharList = retData.rank_guilds;
        }


        //发送事件
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIPersonalRank);
        if (evt != null)
        {
            evt.SetID(GameEventID.GEUIPersonalRank);
            evt.AddParameter(retData.rank_scope);
            evt.AddParameter(retData.rank_ty);
        }

        //发送事件
        ClientEvent evt2 = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushPlayerInfo);
        if (evt2 != null)
        {
            evt2.SetID(GameEventID.GEFlushPlayerInfo);
            evt2.AddParameter(mRankScopeType);
            evt2.AddParameter(mRankRankType);
        }
    }


    /// <summary>
    /// Instance wrapper over MsgNewRank.RequireRankList. It records nothing locally, so the board
    /// is cached only when a response is handled.
    /// </summary>
    public void RequireRankList(ZentaRix.ERankScope scopeType, ZentaRix.ERankType rankType)
    {
        MsgNewRank.RequireRankList(scopeType, rankType);
    }

    /// <summary>
    /// 根据ERankType获取一个排行榜配置项
    /// </summary>
    public RankClassify.RankItemInfo GetRankItemInfoByERankType(ZentaRix.ERankType mERankType)
    {
        // Only the first entry of RankItemList is searched. Empty or missing config returns null.
        if (RankSetting.RankItemList != null && RankSetting.RankItemList.Count > 0 && RankSetting.RankItemList[0] != null && RankSetting.RankItemList[0].RankClassifyList != null && RankSetting.RankItemList[0].RankClassifyList.Count > 0)
        {
            List<RankClassify.RankType> rankClassifyList = RankSetting.RankItemList[0].RankClassifyList;
            if (null == rankClassifyList)
            {
                return null;
            }
            RankClassify.RankType RankTypeItem = null;
            for (int i = 0, imax = rankClassifyList.Count; i < imax; ++i)
            {
                RankTypeItem = rankClassifyList[i];
                if (RankTypeItem != null)
                {
                    List<RankClassify.RankItemInfo> rankTypeList = RankTypeItem.RankTypeList;
                    // A null RankTypeList in any classify ends the whole search with null, even if
                    // a later classify holds the type.
                    if (null == rankTypeList)
                    {
                        return null;
                    }
                    RankClassify.RankItemInfo rankItemInfo = null;
                    for (int j = 0, jmax = rankTypeList.Count; j < jmax; ++j)
                    {
                        rankItemInfo = rankTypeList[j];
                        // Each item's Id goes through its string form into Enum.Parse, which
                        // accepts either a member name or a numeric string. The first item whose
                        // parsed value equals mERankType is returned.
                        ZentaRix.ERankType rankTypeIndex = (ZentaRix.ERankType)System.Enum.Parse(typeof(ZentaRix.ERankType), rankItemInfo.Id.ToString());
                        //如果当前类型的数据存在
                        if (rankTypeIndex == mERankType)
                        {
                            return rankItemInfo;
                        }
                    }
                }
            }
        }
        return null;
    }

    private string SelectRewardByType(ERankScope scopeType, ERankType rankType)
    {
        RankClassify.RankItemInfo rankItemInfo = GetRankItemInfoByERankType(rankType);
        if (rankItemInfo == null)
        {
            return string.Empty;
        }
        // Only the Global scope uses GlobalRankReward. Every other scope, including the camp
        // scopes, uses RankReward.
        switch (scopeType)
        {
            case ERankScope.ERankScope_Global:
                return rankItemInfo.GlobalRankReward;
            default:
                return rankItemInfo.RankReward;
        }
    }

    private string SelectTitleRewardByType(ERankScope scopeType, ERankType rankType)
    {
        RankClassify.RankItemInfo rankItemInfo = GetRankItemInfoByERankType(rankType);
        if (rankItemInfo == null)
        {
            return string.Empty;
        }
        // Four scopes have their own title reward field. Any other scope returns an empty string,
        // as does a rank type missing from the config.
        switch (scopeType)
        {
            case ERankScope.ERankScope_Global:
                return rankItemInfo.GlobalTitleReward;
            case ERankScope.ERankScope_TianMing:
                return rankItemInfo.TianMingTitleReward;
            case ERankScope.ERankScope_XiaoYao:
                return rankItemInfo.XiaoYaoTitleReward;
            case ERankScope.ERankScope_ZongHeng:
                return rankItemInfo.ZongHengTitleReward;
        }
        return string.Empty;
    }

    //获得排行榜的奖励列表，新界面*
    public RankRewardSheet GetNewRankRewardSheet(ERankScope scopeType, ERankType rankType)
    {
        // The key chosen by SelectRewardByType is passed to SheetManager even when it is empty.
        return Singleton<SheetManager>.GetInstance().GetRankRewardSheet(SelectRewardByType(scopeType, rankType));
    }

    public RankRewardSheet GetNewTitleRewardSheet(ERankScope scopeType, ERankType rankType)
    {
        return Singleton<SheetManager>.GetInstance().GetRankRewardSheet(SelectTitleRewardByType(scopeType, rankType));
    }

    public RankRewardSheet GetPVPRankRewardSheet()
    {
        // This key does not come from the rank config. It is read from
        // xyjClient.Setting.PVPRankReward.
        return Singleton<SheetManager>.GetInstance().GetRankRewardSheet(xyjClient.Setting.PVPRankReward);
    }
#region 竞技场
    /// <summary>
    ///  周围六个玩家 mAroundSixPlayers
    /// </summary>
    public void InitMyAroundFourPlayer()
    {
        // Returns without touching the list or raising GEPlayerRank when there is no user entity.
        UserEntity p = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if(p == null) return;

        // Both PVP lookups use the player's mSSCampType cast to a scope. The personal slice and
        // the board must both have been received for that scope, with non-null lists, or the
        // method returns early.
        RankNewManager.RankMineInfo existTmp = getRankMineInfo((ERankScope)p.mSSCampType, ERankType.ERank_PlayerPVPScore);
        RankNewManager.RankInfo tmp = getRankInfo((ERankScope)p.mSSCampType, ERankType.ERank_PlayerPVPScore);

        if (existTmp == null || tmp == null || existTmp.mCharList == null || tmp.mCharList == null)
        {
            return;
        }

        mPVPRank = existTmp.rankMine;

        if (mAroundSixPlayers == null)
            mAroundSixPlayers = new List<PBMsgRankCharNode>();

        mAroundSixPlayers.Clear();


        if (mAroundPlayerIndex == null)
            mAroundPlayerIndex = new int[6];

        // Ranks 1 to 6 show the top of the board: up to six board entries, labelled 1 to 6. With a
        // four-entry board the list holds four players, but all six labels are still written.
        if (mPVPRank == 1 || mPVPRank == 2 || mPVPRank == 3 || mPVPRank == 4 || mPVPRank == 5 || mPVPRank == 6)
        {
            int index = 1;
            for (int i = 0; i < 6; i++)
            {
                if (i < tmp.mCharList.Count)
                    mAroundSixPlayers.Add(tmp.mCharList[i]);
                if (i < mAroundPlayerIndex.Length)
                    mAroundPlayerIndex[i] = index++;

                if (mAroundSixPlayers.Count > 6)
                    break;
            }
        }
        else
        {
            // Otherwise the list is the board's top three followed by entries 1 to 3 of the
            // personal slice, labelled as the ranks just above, at and below the player. With
            // rankMine 20 the labels read 1, 2, 3, 19, 20, 21. With fewer than six board entries
            // or fewer than five slice entries, the list stays empty and the labels keep their
            // previous values.
            if (tmp.mCharList.Count >= 6 && existTmp.mCharList.Count >= 5)
            {
                mAroundSixPlayers.Add(tmp.mCharList[0]);
                mAroundSixPlayers.Add(tmp.mCharList[1]);
                mAroundSixPlayers.Add(tmp.mCharList[2]);

                mAroundSixPlayers.Add(existTmp.mCharList[1]);
                mAroundSixPlayers.Add(existTmp.mCharList[2]);
                mAroundSixPlayers.Add(existTmp.mCharList[3]);

                mAroundPlayerIndex[5] = existTmp.rankMine + 1;
                mAroundPlayerIndex[4] = existTmp.rankMine;
                mAroundPlayerIndex[3] = existTmp.rankMine - 1;

                mAroundPlayerIndex[2] = 3;
                mAroundPlayerIndex[1] = 2;
                mAroundPlayerIndex[0] = 1;
            }
        }

        // Raised whenever both PVP lists exist, even when the list ended up empty.
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPlayerRank);
    }

    /// <summary>
    /// Rebuilds on every call. The returned reference is the shared mAroundSixPlayers, which the
    /// next call clears and refills.
    /// </summary>
    public List<PBMsgRankCharNode> getMyAroundFourPlayer()
    {
        InitMyAroundFourPlayer();
        return mAroundSixPlayers;
    }
#endregion
}
