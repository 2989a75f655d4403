/*
 * Holds the data for one treasure-bowl tier. CTreasureBowlContent extends the common tier record
 * with a token id, prices, a name, an icon reference and a list of TBowlReward entries. Each
 * TBowlReward is a day, a name and a list of SItemInfo items. Both Serial methods recreate or
 * clear their lists before reading, and GetRewardItemList flattens every reward day into item
 * sheets and counts for display.
 */
using System.Collections.Generic;
using BellaZo;
using T3GameClient;

public class TBowlReward
{
    public uint mDay;
    public string mName = string.Empty;
    public List<SItemInfo> mRewardItemList;
    public TBowlReward()
    { }

    /// <summary>
    /// Reads day, name, item count and that many items. Clearing first means a second read replaces
    /// the items instead of adding to them.
    /// </summary>
    public void Serial(ref ZenraLix.BitMemStream f)
    {
        f.Serial(ref mDay);
        f.Serial(ref mName);
        if (mRewardItemList == null)
        {
            mRewardItemList = new List<SItemInfo>();
        }
        mRewardItemList.Clear();

        int count = 0;
        f.Serial(ref count);
        for (int i = 0; i < count; ++i)
        {
            SItemInfo itemInfo = new SItemInfo();
            itemInfo.Serial(ref f);
            mRewardItemList.Add(itemInfo);
        }
    }
    public SItemInfo GetItemInfoByIndex(int index)
    {
        if (null == mRewardItemList)
        {
            return null;
        }
        if (index < 0 || index >= mRewardItemList.Count)
        {
            return null;
        }
        return mRewardItemList[index];
    }
}

public class CTreasureBowlContent : CChargeActExContent
{
    public string mTokenItem = string.Empty;
    public int mTokenId;
    public string mBowlName = string.Empty;
    public string mBowlIcon = string.Empty;
    public int mItemOldPrice;
    public int mItemPrice;
    public List<TBowlReward> mTBowlRewardList;

    /// <summary>
    /// mBowlIcon is split on ':' into atlas and sprite. For example "ui:bowl" gives Atlas "ui" and
    /// Icon "bowl". A value without a colon gives empty strings, and parts after the second are
    /// ignored.
    /// </summary>
    public string Atlas
    {
        get
        {
            string[] strSplit = mBowlIcon.Split(':');
            if (strSplit.Length < 2)
            {
                return string.Empty;
            }
            return strSplit[0];
        }
    }
    public string Icon
    {
        get
        {
            string[] strSplit = mBowlIcon.Split(':');
            if (strSplit.Length < 2)
            {
                return string.Empty;
            }
            return strSplit[1];
        }
    }
    public CTreasureBowlContent(IChargeActEx parent)
        : base(parent)
    {
    }

    /// <summary>
    /// The base tier fields are read first, then token id, price, old price, name, icon and the
    /// reward days. Price comes before old price on the wire even though the fields are declared
    /// the other way round.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        base.Serial(ref f);
        f.Serial(ref mTokenId);
        f.Serial(ref mItemPrice);
        f.Serial(ref mItemOldPrice);
        f.Serial(ref mBowlName);
        f.Serial(ref mBowlIcon);
        if (mTBowlRewardList == null)
        {
            mTBowlRewardList = new List<TBowlReward>();
        }
        mTBowlRewardList.Clear();
        int count = 0;
        f.Serial(ref count);
        for (int i = 0; i < count; ++i)
        {
            TBowlReward reward = new TBowlReward();
            reward.Serial(ref f);
            mTBowlRewardList.Add(reward);
        }
    }
    /// <summary>
    /// Appends to the caller's lists without clearing them, keeping sheetList and countList
    /// index-aligned. Items whose sheet id has no ItemSheet are skipped in both lists. It returns
    /// false only when the reward list or either argument is null.
    /// </summary>
    public bool GetRewardItemList(ref List<ItemSheet> sheetList, ref List<int> countList)
    {
        if (mTBowlRewardList == null || sheetList == null || countList == null)
        {
            return false;
        }
        for (int i = 0; i < mTBowlRewardList.Count; ++i)
        {
            TBowlReward reward = mTBowlRewardList[i];
            if (reward == null || reward.mRewardItemList == null)
            {
                continue;
            }
            for (int j = 0; j < reward.mRewardItemList.Count; ++j)
            {
                SItemInfo tmpItem = reward.mRewardItemList[j];
                if (tmpItem == null)
                {
                    continue;
                }
                ItemSheet itemsheet = Singleton<SheetManager>.GetInstance().GetItemSheet(tmpItem.itemSheetId);
                if (itemsheet == null)
                {
                    continue;
                }
                sheetList.Add(itemsheet);
                countList.Add(tmpItem.count);
            }
        }
        return true;
    }
}
