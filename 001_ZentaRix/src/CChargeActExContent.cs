/*
 * Holds one reward tier of a charge-style activity and a back-reference to the activity that owns
 * it. Serial reads value, sub id, a reward count with that many SItemInfo records, then three
 * strings, in the order the sender writes them.
 */
using System.Collections.Generic;

public class CChargeActExContent
{
    public int mValue;
    public uint mSubId;
    public List<SItemInfo> mRewardList;
    public string mDesc;
    public string mEntranceName;
    public string mEntrance;
    
    private IChargeActEx mParent;
    public CChargeActExContent(IChargeActEx parent)
    {
        mValue = 0;
        mSubId = 0;
        mRewardList = new List<SItemInfo>();
        mDesc = string.Empty;
        mEntranceName = string.Empty;
        mEntrance = string.Empty;
        mParent = parent;
    }
    public IChargeActEx GetParentEvent()
    {
        return mParent;
    }
    public virtual void Serial(ref ZenraLix.BitMemStream f)
    {
        if (f == null)
        {
            return;
        }
        f.Serial(ref mValue);
        f.Serial(ref mSubId);
        int nRewardNum = 0;
        f.Serial(ref nRewardNum);
        // A count of zero or less reads no reward records and leaves the list as it is.
        for (int i = 0; i < nRewardNum; ++i )
        {
            SItemInfo itemInfo = new SItemInfo();
            itemInfo.Serial(ref f);
            mRewardList.Add(itemInfo);
        }
        f.Serial(ref mDesc);
        f.Serial(ref mEntranceName);
        f.Serial(ref mEntrance);
    }
}
