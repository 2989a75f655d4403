using Common;
using T3GameClient;

/// <summary>
/// The player's riches (money of each kind). Spiritual energy (LingQi) and friend points are the
/// balances the server's money notices last sent (MoneyManger); the offline friend points are
/// kept here as they are reported.
/// </summary>
public class Riches : Singleton<Riches>
{
    private int[] mRiches = new int[(int)TRichesType.TRichesCount];

    public void Init()
    {
    }

    public void Clear()
    {
        for (int i = 0; i < mRiches.Length; i++)
        {
            mRiches[i] = 0;
        }
    }

    public int GetRiches(TRichesType type)
    {
        switch (type)
        {
            case TRichesType.LingQi:
                return MoneyManger.GetInstance().GetMoneyValue(TConsumeType.LingQi);
            case TRichesType.FriendPoint:
                return MoneyManger.GetInstance().GetMoneyValue(TConsumeType.YouQingPoints);
            default:
                if (type < 0 || type >= TRichesType.TRichesCount)
                {
                    return 0;
                }
                return mRiches[(int)type];
        }
    }
}
