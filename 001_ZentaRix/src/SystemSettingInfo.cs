/*
 * Provides cached static lookups: a device limit check that shows a message box when the limit is
 * non-zero, and channel-specific client and resource version key names built from the CHID.
 */
using UnityEngine;
using T3GameClient;
using GalsaTix;

public class SystemSettingInfo
{
    public static int mDeviceCheck = 0;

    protected static string mClientVersionName = string.Empty;

    protected static string mResVersionName = string.Empty;

    public static void RunDeviceCheck()
    {
        int mCheckLimit = GetDeviceLimit();

        if (mCheckLimit != 0)
        {
            string test = StringManagerParser.instance().GetCClauseStr("DEVICE_OS_ISSUE");
            string deviceStr = SystemInfo.systemMemorySize.ToString();

            SystemMessageBox.ShowCancel("Error", string.Format("{0}[{1}]", test, deviceStr), "OK", "Main:OnCancleGameStart");
        }
    }

    public static int GetDeviceLimit()
    {
        // Zero means unchecked, so a device whose check returns 0 is queried again on each call.
        if (mDeviceCheck == 0)
            mDeviceCheck = DeviceInfo.checkDeviceLimit();

        return mDeviceCheck;
    }

    public static  string GetClientVersionName()
    {
        // Built once; for example, a CHID of 7 gives ClientVersion_7.
        if (string.IsNullOrEmpty(mClientVersionName))
            mClientVersionName = string.Format("ClientVersion_{0}", xyjClient.mADIDConfg.CHID);

        return mClientVersionName;
    }
    public static string GetResVersionName()
    {
        if(string.IsNullOrEmpty (mResVersionName))
            mResVersionName = string.Format("ResVersion_{0}", xyjClient.mADIDConfg.CHID);

        return mResVersionName; 
    }
}
