/*
 * Holds server-sent configuration in static fields. OnBasicInfoReceived clears and refills them
 * from a stream, then raises GEConfInfoChanged, and GetRenewInfo looks up the parsed entries by
 * sheet ID.
 */
using System.Collections.Generic;
using ZenraLix;
using Common;
using T3GameClient;

public class ConfigInfo
{
    #region propertys

    public static Dictionary<uint, RenewInfo> mRenewInfo = new Dictionary<uint, RenewInfo>();
    public static PetSkillInfo mPetSkillInfo = new PetSkillInfo();
    public static string MysteryLuckGoods;
    public static uint MysteryMaxBuy;
    public static int MysteryFlushPay;

    #endregion

    public ConfigInfo()
    {
    
    }

    public static void OnBasicInfoReceived(ref BitMemStream bms)
    {
        mRenewInfo.Clear();

        // Values are read in a fixed order that must match how the stream was written: three
        // mystery values, a count of renew entries, then the pet skill counts.
        bms.Serial(ref MysteryLuckGoods);
        bms.Serial(ref MysteryMaxBuy);
        bms.Serial(ref MysteryFlushPay);
        int sizecode = 0;
        bms.Serial(ref sizecode);
        for(int i=0;i<sizecode;i++)
        {
            uint sheetID = 0;
            bms.Serial(ref sheetID);
            RenewInfo Info = new RenewInfo();
            Info.Serial(ref bms);
            // A repeated sheet ID keeps its first entry, but the later entry is still read so the
            // stream stays aligned.
            if (!mRenewInfo.ContainsKey(sheetID))
            {
                mRenewInfo.Add(sheetID, Info);
            }
        }

        mPetSkillInfo.Serial(ref bms);

        {
            ClientEvent DataEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEConfInfoChanged);
        }
    }

    /// <summary>
    /// Returns null for a sheet ID that was not received.
    /// </summary>
    public static RenewInfo GetRenewInfo(uint sheetID)
    {
        if (mRenewInfo != null && mRenewInfo.ContainsKey(sheetID))
        {
            return mRenewInfo[sheetID];
        }
        return null;
    }

   
}
