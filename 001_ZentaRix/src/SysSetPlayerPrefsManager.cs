/*
 * Reads and writes client settings in Unity PlayerPrefs under the key constants below. Most values
 * are stored as strings. Floats are parsed back with Convert.ToSingle, bools are written with
 * bool.ToString and read as equal to "True", and numeric display settings are checked one
 * character at a time to be digits. Pay-click times are stored as ints.
 */
using System;
using UnityEngine;

public class SysSetPlayerPrefsManager : T3GameClient.Singleton<SysSetPlayerPrefsManager>
{
    public const string T3AudioKey = "T3SS.AUDIO";
    public const string T3MusicKey = "T3SS.MUSIC";
    public const string T3FxKey = "T3SS.FX";
    public const string T3HidePushKey = "T3SS.HIDEPUSH";
    public const string T3HidePlyMsgKey = "T3SS.HIDEPLYMSG";
    public const string T3PlayerTouchMoveKey = "T3SS.PLAYERTOUCHMOVE";
    public const string SSHideBloomAndLensFlaresKey = "SS.HIDEBLOOMANDLENSFLARES";
    public const string T3PushServiceState = "T3SS.PushServiceState";
    public const string T3PlayerNameKey = "T3SS.PLAYERNAME";
    public const string SSBloodBarVisible = "SS.BLOODBARVISIBLE";
    public const string SSVIPVisible = "SS.VIP";
    public const string SSCartoonLoading = "SS.CARTOONLOADING";
    public const string SSReturnType = "SS.RUTURNTYPE";

    /// <summary>
    /// A missing key reads as an empty string, which Convert.ToSingle rejects; the method then
    /// returns false and leaves rOutVolume unchanged. Parsing uses the current culture's number
    /// format.
    /// </summary>
    public bool GetSysSettingConfigFloat(string mkey, ref float rOutVolume)
    {
        if (string.IsNullOrEmpty(mkey))
        {
            return false;
        }

        string strVolume = PlayerPrefs.GetString(mkey);
        try
        {
            rOutVolume = Convert.ToSingle(strVolume);
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    public void SetSysSettingConfig(string mkey, string volume)
    {
        if (string.IsNullOrEmpty(mkey) || string.IsNullOrEmpty(volume))
        {
            return;
        }
        PlayerPrefs.SetString(mkey, volume);
    }

    public bool GetLastPayClickTime(string key, ref uint lastClickTime)
    {
        if (string.IsNullOrEmpty(key))
        {
            return false;
        }
        // A missing key reads as 0 and still returns true. In an unchecked context, values above
        // int.MaxValue round-trip through a negative int, for example 3000000000 is stored as
        // -1294967296.
        lastClickTime = (uint)PlayerPrefs.GetInt(key);
        return true;
    }

    public void SetLastPayClickTime(string key, uint value)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }
        PlayerPrefs.SetInt(key, (int)value);
    }

    /// <summary>
    /// Unlike the other setters, this one has no empty check, so an empty string is written as
    /// given.
    /// </summary>
    public void SetCartoonLoading(string loading)
    {
        PlayerPrefs.SetString(SSCartoonLoading, loading);
    }

    public string GetCartoonLoading()
    {
        return PlayerPrefs.GetString(SSCartoonLoading);
    }

    public void SetSysConfigBool(string mkey, bool hide)
    {
        if (string.IsNullOrEmpty(mkey))
        {
            return;
        }
        // Stores "True" or "False", the form that GetSysConfigBool and GetSysDispName compare with
        // bool.TrueString.
        PlayerPrefs.SetString(mkey, hide.ToString());
    }

    /// <summary>
    /// An empty key returns a quality-based default: true when HardWareQuality.CurQualityLevel is
    /// below 2, false at 2 or above. Otherwise only a stored "True" gives true, so a missing value
    /// reads as false.
    /// </summary>
    public bool GetSysConfigBool(string mkey)
    {        
        string strFlag = PlayerPrefs.GetString(mkey);
        if (string.IsNullOrEmpty(mkey))
        {
            bool isOFF;

            int qualityLevel = HardWareQuality.CurQualityLevel;
            if (qualityLevel >= 2)
            {
                isOFF = false;
            }
            else
            {
                isOFF = true;
            }           

            return isOFF;
        }
        return strFlag == bool.TrueString;
    }

    public string GetSysConfigString(string mkey)
    {
        return PlayerPrefs.GetString(mkey);
    }

    public void SetSysDispName(string mkey, string hide)
    {
        if (string.IsNullOrEmpty(mkey) || string.IsNullOrEmpty(hide))
        {
            return;
        }

        PlayerPrefs.SetString(mkey, hide);
    }

    /// <summary>
    /// Returns true when the key is empty or nothing is stored; otherwise returns true only for a
    /// stored "True".
    /// </summary>
    public bool GetSysDispName(string mkey)
    {
        bool isOn = true;

        if (string.IsNullOrEmpty(mkey))
        {
            return true;
        }

        string strFlag = PlayerPrefs.GetString(mkey);
        if (string.IsNullOrEmpty(strFlag))
        {
            return true;
        }

        if (!string.IsNullOrEmpty(mkey))
        {
            return strFlag == bool.TrueString;
        }

        return isOn;
    }

    /// <summary>
    /// Stores only strings whose every character is a digit; "12a" is dropped and nothing is
    /// written. char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9.
    /// </summary>
    public void SetSysDisplayNumConfig(string mkey, string playerNum)
    {
        if (string.IsNullOrEmpty(mkey) || string.IsNullOrEmpty(playerNum))
        {
            return;
        }

        for (int ix = 0; ix < playerNum.Length; ix++)
        {
            if (!char.IsDigit(playerNum, ix))
            {
                return;
            }
        }

        PlayerPrefs.SetString(mkey, playerNum);
    }

    /// <summary>
    /// Returns null if any stored character is not a digit. A missing key reads as an empty string,
    /// which passes the loop and is returned as "".
    /// </summary>
    public string GetSysDisplayNumConfig(string mkey)
    {
        if (string.IsNullOrEmpty(mkey))
        {
            return null;
        }

        string strFlag = PlayerPrefs.GetString(mkey);

        for (int ix = 0; ix < strFlag.Length; ix++)
        {
            if (!char.IsDigit(strFlag, ix))
            {
                return null;
            }
        }       

        return strFlag;
    }
}
