/*
 * Plain data holders with no behavior. OpenUi keeps a jump panel with its open maps, level, time
 * lapse and money range. Welfare keeps an entry's name, panel, atlas, icon and open level.
 * ActivitiesReward keeps one reward tier and its items.
 */
using System.Collections.Generic;

/// <summary>
/// 旧的表存储器
/// </summary>
public class OpenUi
{
    public int mId;
    public string mJumpPanel;
    public List<int> mOpenMapID = new List<int>();
    public int mOpenLevel;
    public float mTimeLapse;
    public int mMinMoneyValue;
    /// <summary>
    /// The upper bound starts at int.MaxValue, so the money range has no ceiling unless one is set;
    /// mOpenMapID likewise starts as an empty list.
    /// </summary>
    public int mMaxMoneyValue = int.MaxValue;
}

/// <summary>
/// 福利数据存储器
/// </summary>
public class Welfare
{
    public int mId;
    public string mActivitiesName;
    public string mJumpPanel;
    public string mAtlas;
    public string mIcon;
    public int mOpenLevel;
}

/// <summary>
/// 领取条件类
/// </summary>
public class ActivitiesReward
{
    public int mId;
    public int mBit;
    public int mLiveness;
    public string mItemSheet;
    public string mClassName;
    public string mBgSpriteName;
    /// <summary>
    /// Null until assigned, unlike mOpenMapID in OpenUi.
    /// </summary>
    public List<RewardItemConf> mRewardList;

    public class RewardItemConf
    {
        public string mSheetName;
        public int mCount;

    }
}
