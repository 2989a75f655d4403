/*
 * Keeps the client's local copy of the cross-server guild league and serves it to the UI. Network
 * handlers (the Impulse* and On*Response methods) pass each server packet to a private Update*
 * method. That method stores the packet, sorts it and sets up paging where needed, then raises a
 * ClientEventManager event so screens refresh and read the data back through the public getters.
 * Each new match packet drives clearing by its status: sign-up data, round data or both are
 * dropped before the packet is stored. A battle result clears the live score, member sync and kill
 * list. Init must run before use so that the lists exist, and Free releases most of the state
 * again.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using LorvoNor;
using ZentaRix;
using T3GameClient;

/// <summary>
/// 跨服联赛 管理类
/// </summary>
public class CrossGroupManager : T3GameClient.Singleton<CrossGroupManager>
{
    private const int MAX_ROUND_NUM = 6;    //轮数
    /// <summary>
    /// Page size given to T3Page for both the sign-up page and the battle page, so it decides how
    /// many entries GetSignCampListByPage and GetBattleListByPage return for one page.
    /// </summary>
    private const int MAX_ITEM_NUM = 16;    //一页最大数量
    /// <summary>
    /// Set by UpdateSignInfoData to the 1-based position of the local guild in the bidding list
    /// after that list is sorted by CompareByBidding. It is 0 when the guild is not listed, so
    /// GetMyBiddingRank then returns "0".
    /// </summary>
    private int mBiddingRank;               //我的帮派竞价排名


    /// <summary>
    /// Latest match packet, stored by UpdateSpanBattleBasic. It is null until the first
    /// ImpulseSpanImBattle, and while it is null the status, match id, sign request and schedule
    /// methods return their empty or invalid results.
    /// </summary>
    private PBMatchBasic mCurSpanImBattle;       //当前赛事信息

    //报名数据//////////////////////////
    private List<PBSignCamp> mCurSpanBiddingList;    //竞价列表
    /// <summary>
    /// Created on first use by SetSignPage and resized on later sign updates. Its element count
    /// comes from the raw sign_list length of each packet.
    /// </summary>
    private T3Page mCurSignPage;                     //报名分页
    /// <summary>
    /// Entry of the local guild found by GetMySignCamp in the sorted bidding list, or null when the
    /// guild has not bid.
    /// </summary>
    private PBSignCamp mMySignCamp;                  //我的帮派竞价信息
    /// <summary>
    /// Copied from each sign packet as received; nothing in this class counts it down.
    /// </summary>
    private uint mDeltaTimeToEnd;                    //距离报名结束的时间
    /////////////////////////////////////

    //本轮对战信息////////////////////
    private PBRoundInfo mCurRoundInfo;               //本轮信息
    /// <summary>
    /// Sized from the battle_list count, which includes null entries. mCurBattleList skips those
    /// entries, so it can be shorter, and GetBattleRange clamps to its real length.
    /// </summary>
    private T3Page mCurBattlePage;                   //对战分页
    /// <summary>
    /// Current round's battles, each wrapped with a sort weight. GreateBattleSortList rebuilds it
    /// whenever a round packet arrives with a non-empty battle list.
    /// </summary>
    private List<PBBattleEx> mCurBattleList;
    ////////////////////////////////

    //当前跨服战斗信息/////////////////
    private PBIMBattleScore mCurBattleScore;        //战斗得分
    private PBImpBattleEnd mCurBattleReward;        //战斗结算
    /// <summary>
    /// Raw per-side member lists of the running battle, kept for GetCurEnemyMemList; cleared by
    /// ClearBattleData when the result arrives.
    /// </summary>
    private PBIMBattleMemberSync mCurMemSync;      //战斗成员
    /// <summary>
    /// Both sides' members merged into one list and sorted by area_score, highest first.
    /// CombineKillList refills the list in place, and it is recreated when it is null.
    /// </summary>
    private List<PBMemberSync> mCurKillList;        //战斗排行榜（总排行榜）
    //////////////////////////////////

    //下注数据信息///////////////////////
    private List<PBSpanbtlBetBattle> mCurBetBattleList;     //对战列表(支持，订阅)
    //////////////////////////////////



    static ulong InvalidValue = 9999999;
    /// <summary>
    /// Sets up empty sign, battle and kill lists and drops the match and own-guild entry. The sign
    /// page, round info, battle score, reward and bet list keep whatever they held.
    /// </summary>
    public void Init()
    {
        mCurSpanImBattle = null;
        mMySignCamp = null;
        mCurSpanBiddingList = new List<PBSignCamp>();

        mCurBattlePage = null;
        mCurBattleList = new List<PBBattleEx>();

        mCurKillList = new List<PBMemberSync>();
    }

    /// <summary>
    /// Drops the match, own entry, battle page, score, reward and the three lists. The sign page,
    /// round info, member sync and bet list are not reset here.
    /// </summary>
    public void Free()
    {
        mCurSpanImBattle = null;
        mMySignCamp = null;

        if (null != mCurSpanBiddingList)
        {
            mCurSpanBiddingList.Clear();
            mCurSpanBiddingList = null;
        }

        mCurBattlePage = null;
        if (null != mCurBattleList)
        {
            mCurBattleList.Clear();
        }
        mCurBattleList = null;


        mCurBattleScore = null;
        mCurBattleReward = null;

        if (null != mCurKillList)
        {
            mCurKillList.Clear();
            mCurKillList = null;
        }
    }

    public ProgressStatus GetCurProgressStatus()
    {
        // With no match packet yet the status is enInvalid. Otherwise match_status is cast
        // straight to the enum, with no check that it is a defined value.
        if (mCurSpanImBattle == null)
        {
            return ProgressStatus.enInvalid;
        }

        return (ProgressStatus)mCurSpanImBattle.match_status;
    }

    public ulong GetCurMatchID()
    {
        if (mCurSpanImBattle == null)
        {
            // Returns the InvalidValue sentinel instead of 0 so callers can tell that no match
            // packet has been received yet.
            return InvalidValue;
        }
        return mCurSpanImBattle.match_id;
    }

    /// <summary>
    /// 将时间戳转化为小时，分钟，秒格式
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    string GenerateTime(uint time)
    {
        string timeString = string.Empty;
        // The text is filled through the ref argument, using the hour-minute-second layout chosen
        // by enDateTimeHHmmss.
        ClientRTextSupport.GetLocalTimeRTextEx(time, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref timeString);
        return timeString;
    }
    #region 竞价报名相关
    /// <summary>
    /// 获得报名列表页数
    /// </summary>
    /// <returns></returns>
    public int GetSignInfoPages()
    {
        int nPages = 0;
        // Zero pages until the first sign-up response has created the page object.
        if (null == mCurSignPage)
        {
            return nPages;
        }

        nPages = mCurSignPage.GetTotalPage();
        return nPages;
    }

    /// <summary>
    /// 按页获得报名列表
    /// </summary>
    /// <param name="nPage"></param>
    /// <returns></returns>
    public List<PBSignCamp> GetSignCampListByPage(int nPage)
    {
        if (null == mCurSpanBiddingList || null == mCurSignPage)
        {
            return null;
        }

        T3Page.T3PageInfo tPageInfo = null;
        // The page object gives the start and end indices for nPage. GetSignCampRange copies that
        // slice out of mCurSpanBiddingList, which UpdateSignInfoData sorted, so pages follow
        // bidding order.
        mCurSignPage.GetElementList(nPage, ref tPageInfo);
        return GetSignCampRange(tPageInfo);
    }

    /// <summary>
    /// 获得我的帮派竞投总额
    /// </summary>
    /// <returns></returns>
    public int GetMyBiddingTotal()
    {
        // Returns 0 both when the guild has no entry and when its entry carries no apply data, so
        // 0 does not by itself mean the guild has not bid.
        if (null == mMySignCamp)
        {
            return 0;
        }
        if( null == mMySignCamp.apply )
        {
            return 0;
        }
        return mMySignCamp.apply.apply_cost;
    }

    /// <summary>
    /// 获得我的帮派竞排名
    /// </summary>
    /// <returns></returns>
    public string GetMyBiddingRank()
    {
        return mBiddingRank.ToString();
    }

    /// <summary>
    /// 获得我的帮派信息
    /// </summary>
    /// <param name="rankIndex">返回从1开始的排名index</param>
    /// <param name="signCamp">返回的PBSignCamp信息</param>
    public bool GetMySignCamp(ref int rankIndex, ref PBSignCamp signCamp)
    {
        // Entries are matched on camp.externId against the local guild id, not on camp.id.
        ulong guildID = GuildManager.GetInstance().m_MyGuildID;
        if (null == mCurSpanBiddingList)
        {
            return false;
        }

        PBSignCamp pbSignCamp = null;
        // Linear scan in list order. The rank is the list position plus one and counts skipped
        // null entries too, so a guild at index 2 is reported as rank 3. UpdateSignInfoData calls
        // this only after sorting, so the position equals the bidding rank.
        for (int i = 0, max = mCurSpanBiddingList.Count; i < max; ++i)
        {
            pbSignCamp = mCurSpanBiddingList[i];
            if (pbSignCamp == null)
                continue;

            if (pbSignCamp.camp == null)
                continue;

            if (pbSignCamp.camp.externId != guildID)
                continue;

            signCamp = pbSignCamp;
            rankIndex = i + 1;
            return true;
        }

        return false;
    }

    /// <summary>
    /// 获得距离竞投截止的时间
    /// </summary>
    /// <returns></returns>
    public uint GetDeltaTimeToEnd()
    {
        return mDeltaTimeToEnd;
    }
    #endregion

    /// <summary>
    /// 获得当前轮数
    /// </summary>
    /// <returns></returns>
    public int GetRoundIndex()
    {
        // -1 means no round has been received, which keeps it apart from the valid first index 0.
        int nRoundIndex = -1;
        if (null == mCurRoundInfo)
        {
            return nRoundIndex;
        }

        nRoundIndex = mCurRoundInfo.round_index;
        return nRoundIndex;
    }

    /// <summary>
    /// 获得对战列表页数
    /// </summary>
    /// <returns></returns>
    public int GetBattleInfoPages()
    {
        // Zero pages until a round packet with a battle list has created the battle page.
        int nPages = 0;
        if (null == mCurBattlePage)
        {
            return nPages;
        }

        nPages = mCurBattlePage.GetTotalPage();
        return nPages;
    }

    /// <summary>
    /// 按页获得对战列表
    /// </summary>
    /// <param name="nPage"></param>
    /// <returns></returns>
    public List<PBBattle> GetBattleListByPage(int nPage)
    {
        if (null == mCurBattlePage)
        {
            return null;
        }

        T3Page.T3PageInfo tPageInfo = null;
        // Same paging steps as the sign list, but the slice comes from mCurBattleList in its
        // sorted order.
        mCurBattlePage.GetElementList(nPage, ref tPageInfo);
        return GetBattleRange(tPageInfo);
    }

    /// <summary>
    /// 获得战斗标题
    /// </summary>
    /// <returns></returns>
    public string GetBattleInfoTitle()
    {
        string battleInfoTitle = string.Empty;
        if (null == mCurRoundInfo)
        {
            return battleInfoTitle;
        }

        // round_title is an id that GenerateTitle turns into display text, not the text itself.
        battleInfoTitle = GenerateTitle(mCurRoundInfo.round_title);

        return battleInfoTitle;
    }

    string GenerateTitle(int roundTitleID)
    {
        string title = string.Empty;
        // Ids 0 to 6 each load the static string "BattleTitleN" with the same number. Any other id
        // logs an error and leaves the title empty.
        switch (roundTitleID)
        {
            case 0:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle0");
                break;
            case 1:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle1");
                break;
            case 2:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle2");
                break;
            case 3:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle3");
                break;
            case 4:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle4");
                break;
            case 5:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle5");
                break;
            case 6:
                title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BattleTitle6");
                break;
            default:
                DebugLog.LogError("roundid error!");
                break;
        }
        return title;
    }


    /// <summary>
    /// 获得战斗开启时间
    /// </summary>
    /// <returns></returns>
    public string GetBattleStartTime()
    {
        string battleStartTime = string.Empty;
        if (null == mCurRoundInfo)
        {
            return battleStartTime;
        }

        // The round start time is formatted in the same HHmmss layout that GenerateTime uses.
        uint roundStartTime = mCurRoundInfo.start_time;
        ClientRTextSupport.GetLocalTimeRTextEx(roundStartTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref battleStartTime);

        return battleStartTime;
    }

    /// <summary>
    /// 获得本人的战斗信息
    /// </summary>
    /// <returns></returns>
    public bool GetMyBattleInfo(ref PBBattle myBattle)
    {
        bool bIsMyBattle = false;
        ulong myGuildID = GuildManager.GetInstance().m_MyGuildID;
        // No battles means no own battle, and myBattle is left unchanged.
        if (null == mCurBattleList || mCurBattleList.Count <= 0)
        {
            return false;
        }

        PBBattleEx pbBattleEx = null;
        // Returns the first battle in which either camp's externId equals the local guild id,
        // searching in the list's sorted order.
        for (int i = 0, max = mCurBattleList.Count; i < max; ++i)
        {
            pbBattleEx = mCurBattleList[i];
            if (pbBattleEx == null || pbBattleEx.mBattle == null)
            {
                continue;
            }
            bIsMyBattle = IsMyBattle(pbBattleEx.mBattle, myGuildID);
            if (!bIsMyBattle)
            {
                continue;
            }
            myBattle = pbBattleEx.mBattle;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks camp_a first and only then camp_b; a match on either side counts as the local guild's
    /// battle.
    /// </summary>
    bool IsMyBattle(PBBattle battle, ulong iuID)
    {
        bool myBattle = false;
        if (null == battle)
        {
            return false;
        }

        myBattle = IsMyBattleCamp(battle.camp_a, iuID);
        if (true == myBattle)
        {
            return myBattle;
        }

        myBattle = IsMyBattleCamp(battle.camp_b, iuID);
        return myBattle;
    }

    /// <summary>
    /// False when the wrapper or its inner camp is missing. Otherwise the camp's externId is
    /// compared with the given guild id.
    /// </summary>
    public bool IsMyBattleCamp(PBBattleCamp battleCamp, ulong iuID)
    {
        if (null == battleCamp)
        {
            return false;
        }

        if (null == battleCamp.camp)
        {
            return false;
        }

        if (iuID == battleCamp.camp.externId)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gives 0 when the local guild has no battle in the current round, which is the same value a
    /// battle with id 0 would give.
    /// </summary>
    public ulong GetCurIMBattleID()
    {
        ulong battleID = 0;
        PBBattle myBattle = null;
        bool bIsMyBattle = GetMyBattleInfo(ref myBattle);
        if (bIsMyBattle && null != myBattle)
        {
            battleID = myBattle.battle_id;
        }
        return battleID;
    }

    /// <summary>
    /// 获得当前对战基本信息
    /// </summary>
    /// <returns></returns>
    public PBIMBattleScore GetCurIMBattleScore()
    {
        // The latest score packet as pushed; null before the first push and after a battle result.
        return mCurBattleScore;
    }

    /// <summary>
    /// 根据ID获得战斗信息
    /// </summary>
    /// <param name="battleId"></param>
    /// <param name="battle"></param>
    /// <returns></returns>
    public bool GetCurBattleByID(ulong battleId, ref PBBattle battle)
    {
        if (null == mCurBattleList || mCurBattleList.Count <= 0)
        {
            return false;
        }

        // Linear lookup that returns the first wrapped battle whose battle_id matches; entries
        // with no battle are skipped.
        for (int i = 0, max = mCurBattleList.Count; i < max; ++i)
        {
            if (mCurBattleList[i] == null || mCurBattleList[i].mBattle == null)
            {
                continue;
            }

            if (battleId == mCurBattleList[i].mBattle.battle_id)
            {
                battle = mCurBattleList[i].mBattle;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得当前对战奖励信息
    /// </summary>
    /// <returns></returns>
    public PBImpBattleEnd GetCurBattleRewardInfo()
    {
        // Stays set after the result arrives; nothing in this class clears it except Free.
        return mCurBattleReward;
    }

    /// <summary>
    /// 获得本帮派的奖励信息
    /// </summary>
    /// <param name="selfSorce"></param>
    /// <returns></returns>
    public PBRewardCamp GetSelfCampInfo(ref int selfSorce)
    {
        if (null == mCurBattleReward)
        {
            return null;
        }
        // own_camp_id 1 means the local side is A and 2 means side B. Any other value returns null
        // and leaves selfSorce untouched.
        if (mCurBattleReward.own_camp_id == 1)
        {
            selfSorce = mCurBattleReward.score_a;
            return mCurBattleReward.camp_a;
        }
        else if (mCurBattleReward.own_camp_id == 2)
        {
            selfSorce = mCurBattleReward.score_b;
            return mCurBattleReward.camp_b;
        }
        return null;
    }

    /// <summary>
    /// 获得敌方奖励信息
    /// </summary>
    /// <param name="otherSorce"></param>
    /// <returns></returns>
    public PBRewardCamp GetRivalryCampInfo(ref int otherSorce)
    {
        if (null == mCurBattleReward)
        {
            return null;
        }

        // Mirror of GetSelfCampInfo: own_camp_id 1 gives side B's camp and score, 2 gives side
        // A's.
        if (mCurBattleReward.own_camp_id == 1)
        {
            otherSorce = mCurBattleReward.score_b;
            return mCurBattleReward.camp_b;
        }
        else if (mCurBattleReward.own_camp_id == 2)
        {
            otherSorce = mCurBattleReward.score_a;
            return mCurBattleReward.camp_a;
        }
        return null;
    }

    /// <summary>
    /// 获得成员同步信息
    /// </summary>
    /// <returns></returns>
    public PBIMBattleMemberSync GetCurBattleMemSync()
    {
        // The latest member sync packet; null before the first sync and after a battle result.
        return mCurMemSync;
    }

    /// <summary>
    /// 获得当前敌方成员列表
    /// </summary>
    /// <param name="battleID"></param>
    /// <param name="memberList"></param>
    /// <returns></returns>
    public bool GetCurEnemyMemList(ulong battleID, ref List<PBMemberSync> memberList)
    {
        bool bSuccess = false;
        if (null == mCurMemSync)
        {
            return false;
        }

        // A sync for a different battle returns false, so callers never get members from a battle
        // other than the one they asked for.
        if (mCurMemSync.battle_id != battleID)
        {
            return false;
        }

        // If the local role is in list A, the enemies are list B. Otherwise list A is returned,
        // including when the role cannot be looked up at all.
        bSuccess = JudgeIU(mCurMemSync.member_list_a);

        if (true == bSuccess)
        {
            memberList = mCurMemSync.member_list_b;
        }
        else
        {
            memberList = mCurMemSync.member_list_a;
        }
        // Returns true whenever the battle id matches, even if the chosen member list is null.
        return true;
    }

    /// <summary>
    /// 获得当前我的击杀数统计信息
    /// </summary>
    /// <param name="myName">玩家名</param>
    /// <param name="myRank">我的排名</param>
    /// <param name="myKillNum">我的击杀数</param>
    /// <param name="myScore">我的分数</param>
    /// <returns></returns>
    public bool GetCurMyRankData(ref string myName, ref int myRank, ref int myKillNum, ref int myScore)
    {
        if (null == mCurKillList || mCurKillList.Count < 1)
        {
            return false;
        }

        uint myID = 0;
        // The name comes from the user entity and the role id from the selected character. Without
        // either, the method returns false.
        CharSummary SelfCharSummary = GameClient.GetInstance().GetSelectChar();
        if (null == SelfCharSummary)
        {
            return false;
        }

        UserEntity SelfEntity = EntityManager.GetInstance().GetUserEntity();
        if (null == SelfEntity)
        {
            return false;
        }

        myName = SelfEntity.GetShortName();
        myID = SelfCharSummary.RoleID;


        PBMemberSync pbMemberSync = null;
        // The rank is the 1-based position in mCurKillList, which UpdateIMBattleMemberSync sorted
        // by area_score with the highest first. The third entry therefore gives rank 3, its
        // kill_score as the kill count and its area_score as the score.
        for (int i = 0, max = mCurKillList.Count; i < max; ++i)
        {
            pbMemberSync = mCurKillList[i];
            if (pbMemberSync == null || pbMemberSync.member == null)
            {
                continue;
            }

            if (pbMemberSync.member.role_id != myID)
            {
                continue;
            }

            myRank = i + 1;
            myKillNum = pbMemberSync.kill_score;
            myScore = pbMemberSync.area_score;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 获得当前杀戮榜
    /// </summary>
    /// <returns></returns>
    public List<PBMemberSync> GetCurKillRankList()
    {
        // The shared list itself is returned, so callers see later in-place refills and sorts.
        return mCurKillList;
    }

    /// <summary>
    /// True only when the selected character's RoleID appears in the given list. It is false when
    /// there is no selected character, when the list is null or empty, or when no member matches.
    /// </summary>
    bool JudgeIU(List<PBMemberSync> campMemList)
    {
        uint iuID = 0;
        CharSummary SelfCharSummary = T3GameClient.GameClient.GetInstance().GetSelectChar();
        if (null == SelfCharSummary)
        {
            return false;
        }
        iuID = SelfCharSummary.RoleID;

        if (null == campMemList || campMemList.Count < 1)
        {
            return false;
        }

        for (int i = 0, max = campMemList.Count; i < max; ++i)
        {
            if (campMemList[i] == null || campMemList[i].member == null)
            {
                continue;
            }

            if (campMemList[i].member.role_id != iuID)
            {
                continue;
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// The caller's list is reused through ref and created when it is null, which happens after
    /// ClearBattleData or Free. It is cleared before filling so repeated syncs do not pile up. Side
    /// A's members come first, then side B's; the caller sorts afterwards.
    /// </summary>
    void CombineKillList(List<PBMemberSync> campAMemList, List<PBMemberSync> campBMemList, ref List<PBMemberSync> allMemList)
    {
        if (allMemList == null)
        {
            allMemList = new List<PBMemberSync>();
        }
        allMemList.Clear();

        allMemList.AddRange(campAMemList);
        allMemList.AddRange(campBMemList);
    }
    /// <summary>
    /// 按分数比较两成员的排序
    /// </summary>
    /// <param name="member_a"></param>
    /// <param name="member_b"></param>
    /// <returns></returns>
    int CompareToBySorce(PBMemberSync member_a, PBMemberSync member_b)
    {
        // Null members sort after all real members. Otherwise member_b is compared with member_a
        // so a higher area_score comes first; for example, 80 sorts before 50. Equal scores give
        // 0, and List.Sort does not keep the earlier order of tied entries.
        if( null == member_a )
        {
            if( null == member_b )
            {
                return 0;
            }
            return 1;
        }

        if( null == member_b )
        {
            return -1;
        }

        int cmpWeight = member_b.area_score.CompareTo(member_a.area_score);
        return cmpWeight;
    }
    #region 下注系统
    /// <summary>
    /// 获得当前下注信息
    /// </summary>
    /// <returns></returns>
    public List<PBSpanbtlBetBattle> GetCurBetList()
    {
        // The bet list as pushed by OnBetInfoResponse; null before the first successful response.
        return mCurBetBattleList;
    }
    #endregion
    #region 三方面归属于CrossGroupManager
    /// <summary>
    /// 国库显示
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetGroupCapitalStr(long value)
    {
        // The raw number is followed by an inline icon tag, with no thousands separators or
        // scaling.
        return string.Format("{0}{1}", value, "<I=1,34,34>#ui_icon_1:bangpaizijin</I>");
    }

    /// <summary>
    /// 战力显示
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetGroupBattleSorceStr(int value)
    {
        string battleSorceStr = string.Empty;
        // Values above 10000 are shown in units of 10000 by integer division, plus the "Myriad"
        // suffix: 25000 shows as 2 and 19999 as 1. Exactly 10000 is not scaled and shows as 10000.
        if (value > 10000)
        {
            value /= 10000;
            battleSorceStr = string.Format("{0}{1}{2}", "<I=1,42,42>#icon_ui_2:zhan</I>", value, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Myriad"));
        }
        else
        {
            battleSorceStr = string.Format("{0}{1}", "<I=1,42,42>#icon_ui_2:zhan</I>", value);
        }

        return battleSorceStr;
    }

    public static string GetCrossGroupName(PBBattleCamp battleCamp, bool isLabel = false)
    {
        // A null wrapper gives an empty string. A missing camp or camp id 0 gives the "NoOpponent"
        // text. Otherwise the server name is looked up by externGWId. isLabel chooses bracketed
        // colour codes closed by [-] instead of <S=...> style tags.
        string groupName = string.Empty;

        if (null == battleCamp)
        {
            return string.Empty;
        }

        if (null == battleCamp.camp || battleCamp.camp.id == 0)
        {
            groupName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoOpponent");
        }
        else
        {
            string serverName = T3GameClient.ServiceManager.GetInstance().GetServerNameByGWID((int)battleCamp.camp.externGWId);
            if (isLabel)
            {
                groupName = string.Format("{0}{1}{2}{3}[-]", "[ffff00][", serverName, "][-]", "[00ff00]" + battleCamp.camp.name);
            }
            else
            {
                groupName = string.Format("{0}{1}{2}{3}", "<S=TextYellow>[", serverName, "]</S>", "<S=TextGreen>" + battleCamp.camp.name + "</S>");
            }
        }

        return groupName;
    }

    public static string GetCrossGroupName(PBCamp camp)
    {
        // Same text as the non-label overload, but a null camp yields the "NoOpponent" text
        // instead of an empty string.
        string groupName = string.Empty;

        if (null == camp || camp.id == 0)
        {
            groupName = GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoOpponent");
        }
        else
        {
            string serverName = T3GameClient.ServiceManager.GetInstance().GetServerNameByGWID((int)camp.externGWId);
            groupName = string.Format("{0}{1}{2}{3}", "<S=TextYellow>[", serverName, "]</S>", "<S=TextGreen>" + camp.name + "</S>");
        }

        return groupName;
    }
    #endregion

    #region 依照数据包的数据进行本地数据的更新
    /// <summary>
    /// 更新基本信息
    /// </summary>
    void UpdateSpanBattleBasic(PBMatchBasic pbSpanImBattle)
    {
        if (null == pbSpanImBattle)
        {
            return;
        }

        // Order matters: the state tip and the clearing both read the new packet's status before
        // mCurSpanImBattle is replaced, and the event fires last so listeners read the new match.
        PushStateTipInfo(pbSpanImBattle);

        //清除相关数据
        ClearDataByStatus(pbSpanImBattle);

        //刷新当前基本信息
        mCurSpanImBattle = pbSpanImBattle;

        //通知刷新赛事基本信息
        T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.GEIMBattleStatusUpdate);
    }

    /// <summary>
    /// 根据状态推送信息
    /// </summary>
    /// <param name="pbSpanImBattle"></param>
    void PushStateTipInfo(PBMatchBasic pbSpanImBattle)
    {
        if (null == pbSpanImBattle)
        {
            return;
        }

        ProgressStatus eProgressStatus = (ProgressStatus)pbSpanImBattle.match_status;
        // Passes true for enInvalid and enRace and false for every other status.
        if (ProgressStatus.enInvalid == eProgressStatus || ProgressStatus.enRace == eProgressStatus)
        {
            T3GameClient.StateTipManager.GetInstance().ChangeState(true, StateTipType.CrossGroupBattle, StateTipStatus.Open, 0);
        }
        else
        {
            T3GameClient.StateTipManager.GetInstance().ChangeState(false, StateTipType.CrossGroupBattle, StateTipStatus.Open, 0);
        }
    }

    /// <summary>
    /// 清除相关数据
    /// </summary>
    void ClearDataByStatus(PBMatchBasic pbSpanImBattle)
    {
        if (null == pbSpanImBattle)
        {
            return;
        }

        ProgressStatus eProgressStatus = (ProgressStatus)pbSpanImBattle.match_status;
        // enInvalid drops the round and battle data but keeps sign-up data. enRace drops sign-up
        // data but keeps round data. Any other status drops both. The live score, kill list and
        // bets are not touched here.
        if (ProgressStatus.enInvalid == eProgressStatus)
        {
            ClearRaceData();
        }
        else if (ProgressStatus.enRace == eProgressStatus)
        {
            ClearSignData();
        }
        else
        {
            ClearAllCrossData();
        }
    }

    /// <summary>
    /// 清除所有跨服战信息
    /// </summary>
    void ClearAllCrossData()
    {
        ClearSignData();
        ClearRaceData();
    }

    /// <summary>
    /// 清除与赛事相关数据
    /// </summary>
    void ClearRaceData()
    {
        // mCurBattleList is set to null here, so GetMyBattleInfo and GetBattleRange return their
        // empty results until GreateBattleSortList creates it again.
        mCurRoundInfo = null;
        mCurBattlePage = null;
        if (null != mCurBattleList)
        {
            mCurBattleList.Clear();
            mCurBattleList = null;
        }
    }

    /// <summary>
    /// 清除与报名相关数据
    /// </summary>
    void ClearSignData()
    {
        if (null == mCurSpanBiddingList)
        {
            return;
        }
        // The list is nulled as well as emptied, so paging and own-entry lookups return nothing
        // until the next sign update assigns a new list.
        mCurSpanBiddingList.Clear();
        mCurSpanBiddingList = null;
    }
    /// <summary>
    /// 更新并通知报名信息
    /// </summary>
    /// <param name="pbSignInfo"></param>
    void UpdateSignInfoData(PBSignInfo pbSignInfo)
    {
        if (null == pbSignInfo)
        {
            return;
        }

        //设置page 并进行帮派排序
        SetSignPage(pbSignInfo);
        // The packet's own list is stored by reference and sorted in place, so the packet's
        // sign_list is reordered as well. SetSignPage runs first, but it counts the packet list
        // directly, so the order of the two steps does not change the page size.
        mCurSpanBiddingList = pbSignInfo.sign_list;
        if (null != mCurSpanBiddingList)
        {
            mCurSpanBiddingList.Sort(CompareByBidding);
        }

        // This must run after the sort, because the rank it returns is the 1-based position in the
        // sorted list. When our guild is not in the list, mBiddingRank is reset to 0 and
        // mMySignCamp to null.
        if (!GetMySignCamp(ref mBiddingRank, ref mMySignCamp))
        {
            mBiddingRank = 0;
            mMySignCamp = null;
        }

        // Stored exactly as received; the same value is also sent to listeners with the event
        // below.
        mDeltaTimeToEnd = pbSignInfo.delta_time_to_end;


        //通知UI报名界面数据更新
        ClientEvent pEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GESignInfoUpdate);
        if (pEvent != null)
        {
            pEvent.AddParameter(pbSignInfo.delta_time_to_end);
        }
    }

    /// <summary>
    /// 设置报名信息页 成功设置返回true 否则返回false
    /// </summary>
    /// <param name="pbSignInfo"></param>
    /// <returns></returns>
    bool SetSignPage(PBSignInfo pbSignInfo)
    {
        // Returns false without touching any existing page when the list is null, so the previous
        // page count stays.
        if (null == pbSignInfo || null == pbSignInfo.sign_list)
        {
            return false;
        }
        int nElementNum = pbSignInfo.sign_list.Count;
        if (null == mCurSignPage)
        {
            mCurSignPage = new T3Page(MAX_ITEM_NUM, nElementNum);
        }
        else
        {
            mCurSignPage.SetPage(MAX_ITEM_NUM, nElementNum);
        }
        return true;
    }

    /// <summary>
    /// 获得经过竞价排序的显示数组 若无则返回null
    /// </summary>
    /// <returns></returns>
    List<PBSignCamp> GetSortedList()
    {
        if (null == mCurSpanBiddingList)
        {
            return null;
        }
        // Sorts the stored list in place with the same comparer as UpdateSignInfoData, so repeated
        // calls leave the order unchanged unless costs or times changed.
        mCurSpanBiddingList.Sort(CompareByBidding);
        return mCurSpanBiddingList;
    }

    /// <summary>
    /// 按竞价排序
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    int CompareByBidding(PBSignCamp x, PBSignCamp y)
    {
        int cmpWeight = 0;

        // When either entry or its apply data is missing, the pair is treated as equal.
        if (null == x || x.apply == null || null == y || y.apply == null)
        {
            return 0;
        }
        // A higher apply_cost sorts first, and equal costs put the earlier apply_time first. For
        // example, 500 sorts before 300, and with two bids of 300 made at times 100 and 120, the
        // one at 100 comes first.
        cmpWeight = y.apply.apply_cost.CompareTo(x.apply.apply_cost);
        if (0 == cmpWeight)
        {
            cmpWeight = x.apply.apply_time.CompareTo(y.apply.apply_time);
        }
        return cmpWeight;
    }

    /// <summary>
    /// 选择范围内报名
    /// </summary>
    /// <param name="tPageInfo"></param>
    /// <returns></returns>
    List<PBSignCamp> GetSignCampRange(T3Page.T3PageInfo tPageInfo)
    {
        if (null == mCurSpanBiddingList || null == tPageInfo)
        {
            return null;
        }
        int nElementNum = mCurSpanBiddingList.Count;
        PBSignCamp pbSignCamp = null;
        List<PBSignCamp> signList = new List<PBSignCamp>();

        int startIndex = tPageInfo.mStartIndex;
        int endIndex = tPageInfo.mEndIndex;
        // Clamps the page end to the list length. For example, with 20 entries and a page spanning
        // 16 to 32, the end becomes 20 and entries 16 to 19 are returned.
        if (endIndex >= nElementNum)
        {
            endIndex = nElementNum;
        }
        // Null entries are skipped, so a page can hold fewer items than the page size.
        for (; startIndex < endIndex; startIndex++)
        {
            pbSignCamp = mCurSpanBiddingList[startIndex];
            if (null == pbSignCamp)
            {
                continue;
            }
            signList.Add(pbSignCamp);
        }
        return signList;
    }

    /// <summary>
    /// 更新当前轮次信息
    /// </summary>
    /// <param name="pbRound"></param>
    void UpdateCurRoundData(PBRound pbRound)
    {
        if (null == pbRound || null == pbRound.battle_list)
        {
            return;
        }
        // round_status 0 empties the existing bet list in place; the list object is kept, and a
        // null list stays null.
        if (pbRound.round_info.round_status == 0)
        {
            ClearCurRoundBetInfo();
        }
        //设置战斗页
        SetBattlePage(pbRound);

        mCurRoundInfo = pbRound.round_info;

        // Wraps each battle with its weight and sorts, replacing the previous round's wrapped
        // list.
        GreateBattleSortList(pbRound.battle_list);
        //通知UI界面对战信息更新
        T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.GEMatchRoundUpdate);
    }

    /// <summary>
    /// 生反排序后的战斗序列
    /// </summary>
    /// <param name="battleList"></param>
    /// <returns></returns>
    bool GreateBattleSortList(List<PBBattle> battleList)
    {
        int battleNum = (null == battleList) ? 0 : battleList.Count;
        // A null or empty battle list returns false and leaves the previous mCurBattleList as it
        // was, even though the caller has already updated the page and round info.
        if (battleNum <= 0)
        {
            return false;
        }

        if (null == mCurBattleList)
        {
            mCurBattleList = new List<PBBattleEx>();
        }
        else
        {
            mCurBattleList.Clear();
        }

        PBBattleEx battle = null;
        for (int i = 0; i < battleNum; ++i)
        {
            if (battleList[i] == null)
            {
                continue;
            }

            battle = CreatePBBattleEx(battleList[i]);
            if (battle == null)
            {
                continue;
            }

            mCurBattleList.Add(battle);
        }

        // Sort() with no comparer uses PBBattleEx's default comparison; each entry carries the
        // mWeight computed by GenerateWeight.
        mCurBattleList.Sort();
        return true;
    }

    /// <summary>
    /// 生成PBBattle扩展
    /// </summary>
    /// <param name="battle"></param>
    /// <returns></returns>
    PBBattleEx CreatePBBattleEx(PBBattle battle)
    {
        // A null battle yields null, which GreateBattleSortList skips.
        PBBattleEx battleEx = null;
        if (null != battle)
        {
            battleEx = new PBBattleEx();
            battleEx.mBattle = battle;
            battleEx.mWeight = GenerateWeight(battle);
        }
        return battleEx;
    }

    /// <summary>
    /// 生成对战权重
    /// </summary>
    /// <param name="battle"></param>
    /// <returns></returns>
    int GenerateWeight(PBBattle battle)
    {
        // Both camps empty gives 1000, one empty gives 100, and a full pairing gives 1. A bye
        // against a real guild therefore weighs 100, and a slot with no guilds at all weighs 1000.
        int weight = 1;
        if (null != battle)
        {
            if (JudgeNoCamp(battle.camp_a) && JudgeNoCamp(battle.camp_b))
            {
                weight = weight * 1000;
            }
            else if (JudgeNoCamp(battle.camp_a) || JudgeNoCamp(battle.camp_b))
            {
                weight = weight * 100;
            }
            else
            {
                weight = 1;
            }
        }
        return weight;
    }

    /// <summary>
    /// 判断是否为轮空方 若为轮空方则返回true 否则返回false
    /// </summary>
    /// <param name="battleCamp"></param>
    /// <returns></returns>
    bool JudgeNoCamp(PBBattleCamp battleCamp)
    {
        // A missing wrapper, a missing camp or camp id 0 all count as no opponent, the same rule
        // GetCrossGroupName uses for its "NoOpponent" text.
        if (null == battleCamp)
        {
            return true;
        }

        if (null == battleCamp.camp || battleCamp.camp.id == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 清除下注信息
    /// </summary>
    void ClearCurRoundBetInfo()
    {
        if (null != mCurBetBattleList)
        {
            mCurBetBattleList.Clear();
        }
    }

    /// <summary>
    /// 设置对战页 成功设置返回true 否则返回false
    /// </summary>
    /// <param name="pbRound"></param>
    /// <returns></returns>
    bool SetBattlePage(PBRound pbRound)
    {
        if (null == pbRound || pbRound.battle_list == null)
        {
            return false;
        }

        int nElementNum = pbRound.battle_list.Count;
        // Page object shared across rounds: it is created once and then resized to the new battle
        // count.
        if (null == mCurBattlePage)
        {
            mCurBattlePage = new T3Page(MAX_ITEM_NUM, nElementNum);
        }
        else
        {
            mCurBattlePage.SetPage(MAX_ITEM_NUM, nElementNum);
        }

        return true;
    }

    /// <summary>
    /// 比较两对战排序的优先值
    /// </summary>
    /// <param name="battle_a"></param>
    /// <param name="battle_b"></param>
    /// <returns></returns>
    int CompareToBattle(PBBattle battle_a, PBBattle battle_b)
    {
        if (battle_a == null)
        {
            if (battle_b == null)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        if (battle_b == null)
        {
            return -1;
        }

        return 0;
    }
    /// <summary>
    /// 依照分页返回战斗数据
    /// </summary>
    /// <param name="tPageInfo"></param>
    /// <returns></returns>
    List<PBBattle> GetBattleRange(T3Page.T3PageInfo tPageInfo)
    {
        if (null == mCurBattleList || tPageInfo == null)
        {
            return null;
        }
        int nElementNum = mCurBattleList.Count;
        PBBattleEx pbBattleEx = null;
        List<PBBattle> battleList = new List<PBBattle>();

        int startIndex = tPageInfo.mStartIndex;
        int endIndex = tPageInfo.mEndIndex;
        // Same clamp as GetSignCampRange. It matters here because the page counts null battles
        // that mCurBattleList left out, so the page end can pass the list's real length.
        if (endIndex >= nElementNum)
        {
            endIndex = nElementNum;
        }
        for (; startIndex < endIndex; startIndex++)
        {
            pbBattleEx = mCurBattleList[startIndex];
            if (null == pbBattleEx || pbBattleEx.mBattle == null)
            {
                continue;
            }
            battleList.Add(pbBattleEx.mBattle);
        }
        return battleList;
    }
    /// <summary>
    /// 更新当前对战基本信息
    /// </summary>
    /// <param name="pbIMBattleScore"></param>
    void UpdateIMBattleBasicInfo(PBIMBattleScore pbIMBattleScore)
    {
        if (null == pbIMBattleScore)
        {
            return;
        }
        // Each push replaces the stored score as a whole; nothing is merged.
        mCurBattleScore = pbIMBattleScore;
        T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.GEIMBattleBasicUpdate);
    }

    /// <summary>
    /// 更新当前对战奖励信息
    /// </summary>
    /// <param name="pbImpBattleEnd"></param>
    void UpdateIMBattleRewardInfo(PBImpBattleEnd pbImpBattleEnd)
    {
        if (null == pbImpBattleEnd)
        {
            return;
        }

        // The live battle data is cleared before the reward is stored, so during the result screen
        // the score, member and kill getters return null.
        ClearBattleData();
        mCurBattleReward = pbImpBattleEnd;
        
        //前端自动关闭所有窗口
        GameUIManager.instance.HideAllActivePanel(false);
    }

    void ClearBattleData()
    {
        // The kill list is set to null rather than emptied; the next member sync creates it again
        // through CombineKillList.
        mCurBattleScore = null;
        mCurMemSync = null;
        if (null != mCurKillList)
        {
            mCurKillList.Clear();
            mCurKillList = null;
        }
    }

    /// <summary>
    /// 更新成员同步信息
    /// </summary>
    /// <param name="pbMemberSync"></param>
    void UpdateIMBattleMemberSync(PBIMBattleMemberSync pbMemberSync)
    {
        if (null == pbMemberSync)
        {
            return;
        }

        // The raw packet is kept for GetCurEnemyMemList, while the merged and sorted copy goes
        // into mCurKillList.
        mCurMemSync = pbMemberSync;

        CombineKillList(pbMemberSync.member_list_a, pbMemberSync.member_list_b, ref mCurKillList);

        if (null != mCurKillList)
        {
            mCurKillList.Sort(CompareToBySorce);
        }
        T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.GEIMBattleMemberSync);
    }

    /// <summary>
    /// 更新下注信息
    /// </summary>
    /// <param name="betBattleList"></param>
    void UpdateBetInfo(List<ZentaRix.PBSpanbtlBetBattle> betBattleList)
    {
        if (null == betBattleList)
        {
            return;
        }

        // The list from the response is stored by reference and replaces any earlier bet list.
        mCurBetBattleList = betBattleList;
        //通知界面更新
        T3GameClient.ClientEventManager.GetInstance().AddEvent(GameEventID.emEvent_CrossGroup_BetInfo);
    }

    #endregion

    #region 处理网络数据
    /// <summary>
    /// 推送当前赛事信息
    /// </summary>
    /// <param name="pbSpanImBattle"></param>
    /// <returns></returns>
    public bool ImpulseSpanImBattle(PBMatchBasic pbSpanImBattle)
    {
        if (null == pbSpanImBattle)
        {
            return false;
        }

        UpdateSpanBattleBasic(pbSpanImBattle);

        return true;
    }

    /// <summary>
    /// 报名信息请求
    /// </summary>
    public void SendSignInfoRequest(bool force)
    {
        // No request is sent until a match packet has arrived, because the request needs the match
        // id.
        if (null == mCurSpanImBattle)
        {
            return;
        }

        LorvoNor.MsgGroupWar.SendSignInfoRequest(mCurSpanImBattle.match_id, force);
    }

    /// <summary>
    /// 报名信息响应
    /// </summary>
    /// <param name="signInfo"></param>
    /// <returns></returns>
    public bool OnSignInfoResponse(PBResponseSignInfo signInfo)
    {
        if (null == signInfo)
        {
            return false;
        }

        // ret_code 1 is treated as success. Any other code is shown through MessageCodeMgr as its
        // decimal string, and the local sign data stays unchanged.
        if (signInfo.ret_code != 1)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(signInfo.ret_code.ToString());
            return false;
        }

        UpdateSignInfoData(signInfo.sign_info);
        return true;
    }

    /// <summary>
    /// 报名请求
    /// </summary>
    public void SendSignBattleRequest(ulong matchId, int biddingCost)
    {
        // Sends the bid as given, whether or not a match packet has been received.
        LorvoNor.MsgGroupWar.SendSignBattleRequest(matchId, biddingCost);
    }

    /// <summary>
    /// 报名响应
    /// </summary>
    /// <param name="signBattle"></param>
    /// <returns></returns>
    public bool OnSignBattleResponse(PBResponseSignBattle signBattle)
    {
        if (null == signBattle)
        {
            return false;
        }

        if (signBattle.ret_code != 1)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(signBattle.ret_code.ToString());
            return false;
        }

        // A successful sign-up response carries the full sign info, so the list, page, rank and
        // deadline refresh just as they do for an info response.
        UpdateSignInfoData(signBattle.sign_info);
        return true;
    }

    /// <summary>
    /// 处理当前对战轮次推送
    /// </summary>
    /// <param name="pbMatchRound"></param>
    /// <returns></returns>
    public bool ImpulseMatchRoundInfo(PBMatchRound pbMatchRound)
    {
        if (null == pbMatchRound)
        {
            return false;
        }

        // Only cur_round from the packet is used.
        UpdateCurRoundData(pbMatchRound.cur_round);

        return true;
    }

    /// <summary>
    /// 推送战斗积分
    /// </summary>
    /// <param name="pbIMBattleScore"></param>
    /// <returns></returns>
    public bool ImpulseIMBattleScore(PBIMBattleScore pbIMBattleScore)
    {
        if (null == pbIMBattleScore)
        {
            return false;
        }

        UpdateIMBattleBasicInfo(pbIMBattleScore);

        return true;
    }

    /// <summary>
    /// 战斗结算信息推送
    /// </summary>
    /// <param name="pbImpBattleEnd"></param>
    /// <returns></returns>
    public bool ImpulseImpBattleEnd(PBImpBattleEnd pbImpBattleEnd)
    {
        if (null == pbImpBattleEnd)
        {
            return false;
        }

        UpdateIMBattleRewardInfo(pbImpBattleEnd);
        return true;
    }

    /// <summary>
    /// 人物杀戮信息推送
    /// </summary>
    /// <param name="memberSync"></param>
    public bool ImpluseImpBattleMemSyncInfo(PBIMBattleMemberSync memberSync)
    {
        if (null == memberSync)
        {
            return false;
        }

        UpdateIMBattleMemberSync(memberSync);
        
        return true;
    }

    public void SendJoinBattleRequest(ulong matchId, ulong battleId)
    {
        LorvoNor.MsgGroupWar.SendJoinBattleRequest(matchId, battleId);
    }

    public bool OnJoinBattleResponse(PBResponseJoinBattle pbJoinBattle)
    {
        if (null == pbJoinBattle)
        {
            return false;
        }

        if (pbJoinBattle.ret_code != 1)
        {
            // A failure code is shown to the player, but true is returned either way and no local
            // state changes.
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pbJoinBattle.ret_code.ToString());
        }

        return true;
    }

    /// <summary>
    /// 下注信息请求
    /// </summary>
    /// <param name="matchId"></param>
    /// <param name="roundIndex"></param>
    public void SendBetInfoRequest(ulong matchId, int roundIndex)
    {
        LorvoNor.MsgGroupWar.SendBetInfoRequest(matchId, roundIndex);
    }

    public void SendConfirmBetRequest(ulong matchId, int roundIndex, List<ZentaRix.PBSpanbtlBetBattle> betList)
    {
        // The bet list is passed on as given; local bet data changes only when a later bet info
        // response arrives.
        LorvoNor.MsgGroupWar.SendConfirmBetRequest(matchId, roundIndex, betList);
    }

    public bool OnBetInfoResponse(PBSpanbtlBetInfoResponse pbBetInfo)
    {
        if (null == pbBetInfo)
        {
            return false;
        }

        // On a failure code the message is shown and the stored bet list keeps its previous
        // contents.
        if (pbBetInfo.ret_code != 1)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pbBetInfo.ret_code.ToString());
            return false;
        }

        UpdateBetInfo(pbBetInfo.bet_battle);
        return true;
    }

    #endregion

    #region UI部分函数
    /// <summary>
    /// 获得报名阶段信息
    /// </summary>
    /// <returns></returns>
    public string GetScheduleSignInfo()
    {
        string signInfo = string.Empty;
        if (null == mCurSpanImBattle)
        {
            return signInfo;
        }

        // The "ScheduleSign" format string receives the sign start and end times, both in HHmmss
        // layout.
        signInfo = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ScheduleSign"), GenerateTime(mCurSpanImBattle.sign_start_time),
        GenerateTime(mCurSpanImBattle.sign_end_time));

        return signInfo;
    }

    /// <summary>
    /// 获得赛事阶段信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetScheduleRaceInfo(int id)
    {
        string raceInfo = string.Empty;

        if (null == mCurSpanImBattle)
        {
            return raceInfo;
        }

        // id is a zero-based index into the match's round_time_list; an index past the end gives
        // an empty string.
        PBRoundTimeInfo roundInfo = GetRoundInfo(id);
        if (null == roundInfo)
        {
            return raceInfo;
        }

        // The format string receives four times in this order: bet start, bet end, battle start,
        // battle end.
        raceInfo = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ScheduleRace"),
                    GenerateTime(roundInfo.bet_start), GenerateTime(roundInfo.bet_end), GenerateTime(roundInfo.battle_start), GenerateTime(roundInfo.battle_end));

        return raceInfo;
    }

    public string GetScheduleSignTitle()
    {
        return GalsaTix.StringManagerParser.instance().GetStaticStringVal("ScheduleSignTitle");
    }

    /// <summary>
    /// 返回指定轮次信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    PBRoundTimeInfo GetRoundInfo(int id)
    {
        List<PBRoundTimeInfo> roundInfoList = GetRoundInfoList();
        if (null == roundInfoList)
        {
            return null;
        }
        // Returns null when id is at or past the end of the list.
        if (roundInfoList.Count > id)
        {
            return roundInfoList[id];
        }

        return null;
    }

    /// <summary>
    /// 返回赛程信息
    /// </summary>
    /// <returns></returns>
    List<PBRoundTimeInfo> GetRoundInfoList()
    {
        if (null == mCurSpanImBattle)
        {
            return null;
        }

        // The packet's own list is returned, not a copy.
        return mCurSpanImBattle.round_time_list;
    }

    #endregion
}
