/*
 * Schedules Android local notifications from an XML config loaded through ConfigLoaderManager.
 * UpdatePushMsg clears pending notifications, then schedules repeating entries (type 0) at a fixed
 * hour and minute and one-off entries (type 1) a minute ahead, remembering the last one-off key
 * and text. UpdateEnergyTime later reuses that remembered text for a notification timed to the
 * energy refill. Each entry's alarm ID is its index in the config list. Work is skipped on
 * hardware level 2 or higher, or while notifications are hidden.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Assets.Scripts.Logic.Utility;

public class PushMsgManger : T3GameClient.Singleton<PushMsgManger>
{
    public class PushMsgConfig
    {
        public List<MsgInfo> PushMsgList;
    }

    public class MsgInfo
    {
        public int type;
        public int repeatInterval;
        public string text = string.Empty;
        public int hour;
        public int minute;
    }

    public enum RepeatInterval
    {
        RepeatPerMinute,
        RepeatPerHour,
        RepeatPerDay,
        RepeatPerMonth
    }

    public enum PushType
    {
        Repeat = 0,
        ReviveAp = 1,
    }

    /// <summary>
    /// Key and text of the last type 1 entry seen by UpdatePushMsg; they stay empty until then,
    /// which keeps setUserDataEx from scheduling.
    /// </summary>
    string keyStr = string.Empty;
    string bodyStr = string.Empty;

    /// <summary>
    /// Set only by SetHidePushMsg; the stored preference is not read back into it here.
    /// </summary>
    bool mHidePushMsgState = false;

    public bool GetHidePushMsgState()
    {
        return mHidePushMsgState;
    }


    #region Android

    void createRepeatLocalNotificationEx(string pKey, string pAlertBody, int hour, int minute, RepeatInterval repeatInterval)
    {
        AndroidJavaObject singleObject = new AndroidJavaObject("com.lk.sdk.LkNotificationManager");

        if (singleObject != null)
        {
            Debug.Log("1111111111111111111111111 ============================= " + pAlertBody);
            // The Java side gets the enum value plus one, so RepeatPerMinute (0) becomes 1 and
            // RepeatPerMonth (3) becomes 4; one-off notifications pass 0 instead.
            int reIntervu = ((int)repeatInterval) + 1;
            // Fires first today at the given hour and minute with zero seconds; the alarm ID is
            // the entry's list index.
            singleObject.Call("notify_unity", GetAlarmID(pKey), PluginTool.instance.GetBundleId(),
                pAlertBody, DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, 0, reIntervu);
        }
    }

    void createDisposableLocalNotificationEx(string pKey, string pAlertBody, double timeSinceNow)
    {
        AndroidJavaObject singleObject = new AndroidJavaObject("com.lk.sdk.LkNotificationManager");

        if (singleObject != null)
        {
            // The absolute local time is split into fields; for example, 60 seconds after 10:59:30
            // gives 11:00:30.
            DateTime dt = DateTime.Now.AddSeconds(timeSinceNow);

            singleObject.Call("notify_unity", GetAlarmID(pKey), PluginTool.instance.GetBundleId(),
                pAlertBody, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);
        }
    }

    void cancelAllLocalNotificationsEx()
    {
        AndroidJavaObject singleObject = new AndroidJavaObject("com.lk.sdk.LkNotificationManager");
        if (singleObject != null)
            singleObject.Call("clearNotity");
    }

    void setUserDataEx(double timeSinceNow)
    {
        AndroidJavaObject singleObject = new AndroidJavaObject("com.lk.sdk.LkNotificationManager");
        // Does nothing while hidden or before UpdatePushMsg has stored a type 1 entry's key and
        // text.
        if (singleObject != null && !mHidePushMsgState && !string.IsNullOrEmpty(keyStr) && !string.IsNullOrEmpty(bodyStr))
        {
            DateTime dt = DateTime.Now.AddSeconds(timeSinceNow);
            singleObject.Call("notify_unity", GetAlarmID(keyStr), PluginTool.instance.GetBundleId(),
                bodyStr, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);
        }
    }

    #endregion

    public void Init()
    {
        mPushMsgCfg = null;
        T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCPushMsg,
            "PushMsgConfig", LoadPushMsgCfg, null);
    }

    public PushMsgConfig mPushMsgCfg;

    void LoadPushMsgCfg(string xmlText)
    {
        // On hardware level 2 or higher the config is never parsed, so mPushMsgCfg stays null and
        // the other methods return early.
        if (HardWareQuality.HardWareLevel >= 2)
            return;

        mPushMsgCfg = GenericXmlSerializer.ReadFromXmlString<PushMsgConfig>(xmlText);

        if (Debug.isDebugBuild) ClientCommon.Log("load xml file: " + xmlText);

    }

    public void UpdatePushMsg()
    {
        if (HardWareQuality.HardWareLevel >= 2)
            return;

        if (mPushMsgCfg == null || mPushMsgCfg.PushMsgList == null)
            return;


        //clear
        cancelAllLocalNotificationsEx();

        // The clear runs before this check, so hiding still cancels pending notifications.
        if (mHidePushMsgState)
            return;

        List<MsgInfo> temMsgList = mPushMsgCfg.PushMsgList;

        for (int i = 0; i < mPushMsgCfg.PushMsgList.Count; i++)
        {
            MsgInfo item = temMsgList[i];

            // Entries outside the RepeatInterval range are skipped, even for one-off types.
            if (item == null || item.repeatInterval < 0 || item.repeatInterval > (int)RepeatInterval.RepeatPerMonth)
                continue;


            string alertBodyStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal(item.text);

            if (item.type == 0)
            {
                createRepeatLocalNotificationEx(item.text, alertBodyStr, item.hour, item.minute, (RepeatInterval)item.repeatInterval);

            }
            else if (item.type == 1)
            {
                createDisposableLocalNotificationEx(item.text, alertBodyStr, 60d);
                // With several type 1 entries, the last one in the list wins.
                keyStr = item.text;
                bodyStr = alertBodyStr;
            }
        }
    }

    public bool GetHidePushMsg()
    {
        bool temHide = T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("T3SS.HIDEPUSH");

        return temHide;
    }

    public void SetHidePushMsg(bool hide)
    {
        T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("T3SS.HIDEPUSH", hide);

        mHidePushMsgState = hide;
    }

    void InsertPushMsg(PushType type, double timeSinceNow)
    {
        if (mPushMsgCfg == null || mPushMsgCfg.PushMsgList == null)
            return;

        List<MsgInfo> temMsgList = mPushMsgCfg.PushMsgList;

        for (int i = 0; i < mPushMsgCfg.PushMsgList.Count; i++)
        {
            MsgInfo item = temMsgList[i];

            if (item == null || item.repeatInterval < 0 || item.repeatInterval > (int)RepeatInterval.RepeatPerMonth)
                continue;

            // PushType values match the config's type field: 0 is Repeat and 1 is ReviveAp.
            if (item.type == (int)type)
            {
                string alertBodyStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal(item.text);
                createDisposableLocalNotificationEx(item.text, alertBodyStr, timeSinceNow);
            }
        }
    }

    public void UpdateEnergyTime(int curEnergy, int maxEnergy)
    {
        if (HardWareQuality.HardWareLevel >= 2)
            return;

        // Example: current 95 and max 100 give 5 units, times OneEnergyTime seconds; full or
        // overfull energy gives 0, so the notification is scheduled for the current time.
        int temCount = maxEnergy - curEnergy;

        if (temCount < 0)
        {
            temCount = 0;
        }

        double time = temCount * xyjClient.Setting.OneEnergyTime;

        setUserDataEx(time);
    }

    int GetAlarmID(string key)
    {
        if (mPushMsgCfg == null)
            return -1;

        if (mPushMsgCfg.PushMsgList == null || mPushMsgCfg.PushMsgList.Count <= 0)
            return -1;

        for (int i = 0; i < mPushMsgCfg.PushMsgList.Count; i++)
        {
            // Matches by the text key, so the first entry with a given text supplies the ID; -1
            // means no config or no match.
            if (mPushMsgCfg.PushMsgList[i].text == key)
            {
                return i;
            }
        }

        return -1;
    }

    public void CancelAndroidPush()
    {
        if (HardWareQuality.HardWareLevel >= 2)
            return;

        cancelAllLocalNotificationsEx();
    }

}
