/*
 * Keeps the client-side state of the CangQiong battlefield: the current activity state and sheet
 * id, a per-sheet state table, the live kill ranking, the end-of-battle reward ranking, camp
 * scores and the player's death count. Data arrives two ways. The OnRecvKill, OnRecvReward,
 * OnSetState and OnDeathNumber handlers read a BitMemStream in a fixed field order, and the OnPK
 * handlers copy fields from protobuf responses. After replacing the stored list or state, handlers
 * raise a client event, show a tip or drive the UI, and views then read the getters. Clear resets
 * the state, sheet id, both lists and the state table, and Init only calls Clear.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using LorvoNor;
using ZenraLix;
using BellaZo;
using UnityEngine;
using StringManager = GalsaTix.StringManagerParser;

/// <summary>
/// 玩家击杀数据
/// </summary>
public class KillRankInfo
{
    /// <summary>
    /// Rank position as sent by the server, stored as received; the sort in GetRewardRanks does not
    /// recompute it.
    /// </summary>
    public int mRank;
    /// <summary>
    /// 击杀数
    /// </summary>
    public int mKillNumber;
    /// <summary>
    /// 死亡数
    /// </summary>
    public int mDeathNumber;
    /// <summary>
    /// 经验
    /// </summary>
    public int mExp;
    /// <summary>
    /// 荣誉
    /// </summary>
    public int mHonor;
    /// <summary>
    /// Filled only by the protobuf handlers; the two BitMemStream readers below do not read it, so
    /// it stays 0 for ranks received that way.
    /// </summary>
    public ulong mCharId;
    public string mName = string.Empty;

    public KillRankInfo()
    {
    }

    /// <summary>
    /// Reads a live-ranking record in the order rank, name, kills, deaths; this order must match
    /// the sender's, and exp and honor stay at 0.
    /// </summary>
    public void Serial(ref BitMemStream impulse)
    {
        impulse.Serial(ref mRank);
        impulse.SerialUnicodeString(ref mName);
        impulse.Serial(ref mKillNumber);
        impulse.Serial(ref mDeathNumber);
    }

    /// <summary>
    /// Reads an end-of-battle record: the same four fields as Serial, followed by exp and honor.
    /// </summary>
    public void SerialResult(ref BitMemStream impulse)
    {
        impulse.Serial(ref mRank);
        impulse.SerialUnicodeString(ref mName);
        impulse.Serial(ref mKillNumber);
        impulse.Serial(ref mDeathNumber);
        impulse.Serial(ref mExp);
        impulse.Serial(ref mHonor);
    }
}


/// <summary>
/// 苍穹战场杀人管理器
/// </summary>
class CangQiongPKManager : Singleton<CangQiongPKManager>
{
    public static CangQiongPKManager Singleton
    {
        get { return GetInstance(); }
    }

    /// <summary>
    /// 当前活动的SheetId
    /// </summary>
    private uint mSheetId;
    /// <summary>
    /// 死亡数
    /// </summary>
    private uint mDeathNumber;

    private uint mLastMaxDeathNumber;
    /// <summary>
    /// 活动状态
    /// </summary>
    private TCangQiongState mState = TCangQiongState.Unknown;
    /// <summary>
    /// 杀人排行
    /// </summary>
    private List<KillRankInfo> mKillRanks = new List<KillRankInfo>();
    /// <summary>
    /// 奖励排行
    /// </summary>
    private List<KillRankInfo> mRewardRanks = new List<KillRankInfo>();
    /// <summary>
    /// 苍穹战场积分
    /// </summary>
    public int mCampAScore = 0;
    /// <summary>
    /// Reset together with mCampAScore by StartCountDown.
    /// </summary>
    public int mCampBScore = 0;
    /// <summary>
    /// 时间开始
    /// </summary>
    public float mLastRealTime = 0.0f;

    /// <summary>
    /// Zeroes both camp scores and stamps the start with Time.realtimeSinceStartup, which is
    /// unscaled real time, so a countdown measured against mLastRealTime ignores Time.timeScale.
    /// </summary>
    public void StartCountDown()
    {
        mCampAScore = 0;
        mCampBScore = 0;
        mLastRealTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 记录苍穹战场活动状态
    /// </summary>
    private Dictionary<uint, TCangQiongState> ActiviyDict = new Dictionary<uint, TCangQiongState>();

    /// <summary>
    /// Only resets data through Clear; it registers no handlers.
    /// </summary>
    public void Init()
    {        
        Clear();
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void Clear()
    {
        mState = TCangQiongState.Unknown;
        mSheetId = 0;
        mKillRanks.Clear();
        mRewardRanks.Clear();
        ActiviyDict.Clear();
    }

    /// <summary>
    /// 接受战斗结束杀人排行榜
    /// </summary>
    /// <param name="impulse"></param>
    public void OnRecvReward(ref BitMemStream impulse)
    {
        byte count = 0;
        // The count is a single byte, so one message carries at most 255 entries.
        impulse.Serial(ref count);
        // The previous list is discarded first, so each message fully replaces the reward ranking.
        mRewardRanks.Clear();
        for (byte i = 0; i < count; ++i)
        {
            KillRankInfo rank = new KillRankInfo();
            rank.SerialResult(ref impulse);
            mRewardRanks.Add(rank);
        }

        // Receiving the reward ranking ends the battle: the dungeon is marked finished and all
        // active panels are closed.
        DungeonManager.Instance.SetDungeonFinished(true);
        GameUIManager.instance.HideAllActivePanel();
    }

    /// <summary>
    /// 接受杀人排行榜
    /// </summary>
    /// <param name="impulse"></param>
    public void OnRecvKill(ref BitMemStream impulse)
    {
        byte count = 0;
        impulse.Serial(ref count);
        mKillRanks.Clear();
        for (byte i = 0; i < count; ++i)
        {
            KillRankInfo rank = new KillRankInfo();
            rank.Serial(ref impulse);
            mKillRanks.Add(rank);
        }
        // Raised after the list is rebuilt, so listeners that call GetKillRanks see the new data.
        ClientEventManager.Instance.AddEvent(GameEventID.GECQKillRank);
    }

    /// <summary>
    /// 活动状态转移
    /// </summary>
    /// <param name="impulse"></param>
    public void OnSetState(ref BitMemStream impulse)
    {
        byte state = 0;
        uint sheetId = 0;
        // The message carries a one-byte state followed by a 32-bit sheet id, and the byte is cast
        // directly to TCangQiongState.
        impulse.Serial(ref state);
        impulse.Serial(ref sheetId);
        mState = (TCangQiongState)state;
        mSheetId = sheetId;
        // Also records the state per sheet, so GetActivityState can answer for sheets other than
        // the current one; indexer assignment overwrites an earlier entry.
        ActiviyDict[mSheetId] = mState;

        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEJOINCANGQIONGOK);
        // AddEvent may return null, so the sheet id is attached only when an event was created.
        if (eve != null)
        {
            eve.AddParameter(mSheetId);
        }
    }

	/// <summary>
	/// 死亡通知
	/// </summary>
	/// <param name="impulse">Impulse.</param>
	public void OnDeathNumber(ref BitMemStream impulse)
	{
		uint deathNumber = 0;
		impulse.Serial(ref deathNumber);
		// A repeat of the stored count does nothing. A changed count is always stored, but the
		// warning tip appears only when it exceeds the highest count seen: with a highest of 3,
		// receiving 2 stores 2 silently, then receiving 4 shows the tip and raises the highest to
		// 4.
		if (mDeathNumber != deathNumber)
		{
			mDeathNumber = deathNumber;
			if (mDeathNumber <= mLastMaxDeathNumber)
			{
				return;
			}
			else
			{
				mLastMaxDeathNumber = mDeathNumber;
				TipManager.Instance.AddTip(StringManager.Instance.GetStaticMessageString("CANGQIONG_ATTACKWARNING"), TipTypeDefine.PRIOR_NET, 5f, "15");
			}
		}
	}

	/// <summary>
	/// 获取击杀排行
	/// </summary>
	/// <returns></returns>
	public List<KillRankInfo> GetKillRanks()
	{
		// Returns the internal list itself, so callers see later updates, and any change they make
		// alters the manager's data.
		return mKillRanks;
	}

    /// <summary>
    /// 获取奖励排行
    /// </summary>
    public List<KillRankInfo> GetRewardRanks()
    {
        // Sorts the stored list in place on every call, so the new order stays in mRewardRanks.
        mRewardRanks.Sort(this.TempCompare);
        return mRewardRanks;
    }

    /// <summary>
    /// Orders by kills descending, then deaths ascending. A with 5 kills and 2 deaths against B
    /// with 5 kills and 1 death gives 1, so B comes first, and a player with 6 kills precedes both.
    /// Full ties return 0, and List.Sort is not stable, so tied entries may swap.
    /// </summary>
    private int TempCompare(KillRankInfo a, KillRankInfo b)
    {
        if (a.mKillNumber < b.mKillNumber)
        {
            return 1;
        }
        else if (a.mKillNumber > b.mKillNumber)
        {
            return -1;
        }
        else if (a.mDeathNumber > b.mDeathNumber)
        {
            return 1;
        }
        else if (a.mDeathNumber < b.mDeathNumber)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 杀排行
    /// </summary>
    /// <param name="left"></param>
    /// <param name="right"></param>
    /// <returns></returns>
    protected int SortByKill(KillRankInfo left, KillRankInfo right)
    {
        // Ascending by kill count, the opposite direction from TempCompare.
        return left.mKillNumber.CompareTo(right.mKillNumber);
    }

    /// <summary>
    /// 获取各地图可进入状态
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public TCangQiongState GetActivityState(uint sheetId)
    {
        // Unknown is returned for sheets that no state message has reported.
        if (ActiviyDict.ContainsKey(sheetId))
        {
            return ActiviyDict[sheetId];
        }
        return TCangQiongState.Unknown;
    }

    /// <summary>
    /// 获取当前sheetId
    /// </summary>
    /// <returns></returns>
    public uint GetSheetID()
    {
        return mSheetId;
    }

    /// <summary>
    /// 获取苍穹状态
    /// </summary>
    /// <returns></returns>
    public TCangQiongState GetTCangQiongState()
    {
        return mState;
    }

    /// <summary>
    /// 判断是否为当前苍穹活动
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public bool IsCangQiongActivity( uint sheetId )
    {
        // True only for the sheet of the latest state message.
        return mSheetId == sheetId;
    }

    /// <summary>
    /// 发送进入苍穹PK请求
    /// </summary>
    public void SendApply()
    {
        MsgCangQiong.SendCangQiongPKRequest();
    }

    /// <summary>
    /// 活动状态转移（PK）
    /// </summary>
    /// <param name="response"></param>
    public void OnPKSetState( PBMsgCangQiongPKResponse response )
    {
        if (null == response)
        {
            return;
        }
        // Only the state is taken from the response; the sheet id is fixed at 0, so this path
        // stores the state under key 0 and raises GEJOINCANGQIONGOK with 0.
        byte state = ( byte )response.state;
        uint sheetId = 0;
        mState = (TCangQiongState)state;
        mSheetId = sheetId;
        ActiviyDict[mSheetId] = mState;

        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEJOINCANGQIONGOK);
        if (eve != null)
        {
            eve.AddParameter(mSheetId);
        }
    }

    /// <summary>
    /// 接受杀人排行榜
    /// </summary>
    /// <param name="response"></param>
    public void OnPKRecvKill(PBMsgRankList response)
    {
        // A null response or list leaves the existing ranking untouched and raises no event.
        if (null == response || null == response.rank_list)
        {
            return;
        }
        int count = response.rank_list.Count;
        mKillRanks.Clear();
        for (int i = 0; i < count; ++i)
        {
            // Null entries are skipped, so mKillRanks can hold fewer items than rank_list; numeric
            // fields are cast to int, and money becomes mHonor.
            if (null == response.rank_list[i])
            {
                continue;
            }
            KillRankInfo rank = new KillRankInfo();
            rank.mDeathNumber = (int)response.rank_list[i].deathnum;
            rank.mExp = (int)response.rank_list[i].exp;
            rank.mHonor = (int)response.rank_list[i].money;
            rank.mKillNumber = (int)response.rank_list[i].killnum;
            rank.mName = response.rank_list[i].name;
            rank.mRank = response.rank_list[i].rank;
            rank.mCharId = response.rank_list[i].id;
            mKillRanks.Add(rank);
        }
        ClientEventManager.Instance.AddEvent(GameEventID.GECQKillRank);
    }

    /// <summary>
    /// 接受战斗结束杀人排行榜
    /// </summary>
    /// <param name="response"></param>
    public void OnPKRecvReward(PBMsgRankList response)
    {
        if (null == response || null == response.rank_list)
        {
            return;
        }
        int count = response.rank_list.Count;
        mRewardRanks.Clear();
        for (int i = 0; i < count; ++i)
        {
            if (null == response.rank_list[i])
            {
                continue;
            }
            KillRankInfo rank = new KillRankInfo();
            rank.mCharId = response.rank_list[i].id;
            rank.mDeathNumber = (int)response.rank_list[i].deathnum;
            rank.mExp = (int)response.rank_list[i].exp;
            rank.mHonor = (int)response.rank_list[i].money;
            rank.mKillNumber = (int)response.rank_list[i].killnum;
            rank.mName = response.rank_list[i].name;
            rank.mRank = response.rank_list[i].rank;
            mRewardRanks.Add(rank);
        }

        DungeonManager.Instance.SetDungeonFinished(true);
        GameUIManager.instance.HideAllActivePanel();

        // Unlike the BitMemStream path, this one also opens the summary window after closing the
        // other panels.
        GameUIManager.instance.ShowWindow("luandou_summary_panel");
    }
}
