using UnityEngine;
using ZenraLix;
using ZentaRix;

/// <summary>
/// Statistics of the dungeon run the player is in, as DungeonManager keeps them: the time left,
/// what the run has gained so far (money, exp, zhenqi, lingqi, justice (zhengqi), pet exp), the
/// exp bonuses and the result of the settle-up (exp reward, used time, star level). They come
/// from the dungeon's protobuf notices (PBMsgDungeonStatInfo, PBMsgDungeonSettleUpNotice) or from
/// the older impulses, which carry the same fields in the same order with the same types.
/// </summary>
public class DungeonStatistics
{
    // Settle-up result.
    public long ExpGained = 0;
    public long TotalRewardExp = 0;
    public uint TotalUsedTime = 0;
    public byte StarLevel = 0;

    // Exp bonuses of the settle-up.
    public long TeamBonus = 0;
    public long GlobalBonus = 0;
    public long DungeonBonus = 0;
    public long VipLevelBonus = 0;

    // Other gains of the settle-up.
    public int PvpHonor = 0;
    public int BoundYuanbao = 0;

    // Running statistics (PBMsgDungeonStatInfo): the gains; the damage, death and kill counts
    // are shown nowhere.
    private int mMoneyGained = 0;
    private long mExpGained = 0;
    private long mZhenQiGained = 0;
    private int mLingQiGained = 0;
    private int mJusticeGained = 0;
    private long mPetExpGained = 0;

    // Time left when it was last reported, and when (engine time).
    private float mTimeRemaining = 0f;
    private float mTimeRemainingSetAt = 0f;

    /// <summary>
    /// The time left in the dungeon, in seconds, as the server reports it now.
    /// </summary>
    public void SetTimeRemaining(float remaining)
    {
        mTimeRemaining = remaining;
        mTimeRemainingSetAt = Time.time;
    }

    /// <summary>
    /// The time left now: the last reported time less what has passed since (never below 0).
    /// </summary>
    public float GetTimeRemaining()
    {
        float left = mTimeRemaining - (Time.time - mTimeRemainingSetAt);
        return left > 0f ? left : 0f;
    }

    /// <summary>
    /// The time left on the dynamic (second) timer of the dungeon panel. No notice of the server
    /// fills it yet, so it is 0 and the panel keeps that timer hidden.
    /// </summary>
    public float GetTimeDynRemaining()
    {
        return 0f;
    }

    public void SetDungeonInfoEx(PBMsgDungeonStatInfo info)
    {
        if (info == null)
        {
            return;
        }
        mMoneyGained = info.money_gained;
        mExpGained = info.exp_gained;
        mZhenQiGained = info.zhenqi_gained;
        mLingQiGained = info.lingqi_gained;
        mJusticeGained = info.justice_gained;
        mPetExpGained = info.pet_exp_gained;
    }

    /// <summary>
    /// The run's statistics from the settle-up notice.
    /// </summary>
    public void SetDungeonInfo(PBMsgDungeonSettleUpNotice pb)
    {
        if (pb == null)
        {
            return;
        }
        SetDungeonInfoEx(pb.stat_info);
    }

    public void SetExtraExp(PBMsgDungeonSettleUpNotice pb)
    {
        if (pb == null)
        {
            return;
        }
        TeamBonus = pb.exp_team_bonus;
        GlobalBonus = pb.exp_global_bonus;
        DungeonBonus = pb.exp_dungeon_bonus;
        VipLevelBonus = pb.exp_vip_level_bonus;
    }

    public void SetOther(PBMsgDungeonSettleUpNotice pb)
    {
        if (pb == null)
        {
            return;
        }
        PvpHonor = pb.pvp_honor;
        BoundYuanbao = pb.bound_yuanbao;
    }

    /// <summary>
    /// The statistics impulse: the fields of PBMsgDungeonStatInfo in their order (the counts
    /// before the gains are read past).
    /// </summary>
    public void SerialStatInfo(ref BitMemStream impulse)
    {
        int count = 0;
        for (int i = 0; i < 5; i++)
        {
            impulse.Serial(ref count);
        }
        impulse.Serial(ref mMoneyGained);
        impulse.Serial(ref mExpGained);
        impulse.Serial(ref mZhenQiGained);
        impulse.Serial(ref mLingQiGained);
        impulse.Serial(ref mJusticeGained);
        impulse.Serial(ref mPetExpGained);
    }

    /// <summary>
    /// The final score of the score impulse: exp reward, used time and star level, as the
    /// settle-up notice gives them.
    /// </summary>
    public void SerialFinalScore(ref BitMemStream impulse)
    {
        int expReward = 0;
        int usedTime = 0;
        int starLevel = 0;
        impulse.Serial(ref expReward);
        impulse.Serial(ref usedTime);
        impulse.Serial(ref starLevel);
        ExpGained = expReward;
        TotalRewardExp = expReward;
        TotalUsedTime = (uint)usedTime;
        StarLevel = (byte)starLevel;
    }

    /// <summary>
    /// The exp bonuses of the score impulse: team, global, dungeon and vip level.
    /// </summary>
    public void SerialExtraExp(ref BitMemStream impulse)
    {
        impulse.Serial(ref TeamBonus);
        impulse.Serial(ref GlobalBonus);
        impulse.Serial(ref DungeonBonus);
        impulse.Serial(ref VipLevelBonus);
    }

    /// <summary>
    /// The other gains of the score impulse: pvp honor and bound yuanbao.
    /// </summary>
    public void SerialOther(ref BitMemStream impulse)
    {
        impulse.Serial(ref PvpHonor);
        impulse.Serial(ref BoundYuanbao);
    }

    public int GetObtainMoney()
    {
        return mMoneyGained;
    }

    public long GetObtainExp()
    {
        return mExpGained;
    }

    public long GetObtainZhenQi()
    {
        return mZhenQiGained;
    }

    public int GetObtainLingQi()
    {
        return mLingQiGained;
    }

    public int GetObtainZhengQi()
    {
        return mJusticeGained;
    }

    public long GetObtainPetExp()
    {
        return mPetExpGained;
    }
}
