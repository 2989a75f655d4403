/*
 * Two values for one sheet entry, read by Serial as an unsigned honor and then a signed money
 * amount, and exposed through getters.
 */
using ZenraLix;
using Common;
using T3GameClient;

public class RenewInfo
{
    #region propertys

    private uint mHonor;    //荣誉
    private int mMoney;     //金钱

    #endregion

    public RenewInfo()
    {
    
    }

    public void Serial(ref BitMemStream bms)
    { 
        //基本信息
        bms.Serial(ref mHonor);
        bms.Serial(ref mMoney);

    }

    public uint GetHonor()
    {
        return mHonor;
    }

    public int GetMoney()
    {
        return mMoney;
    }
}
