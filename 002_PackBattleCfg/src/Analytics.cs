/*
 * Static analytics entry points that take event tags, labels, counts, app keys and share settings.
 * Every method body here is empty, so each call returns at once without recording or sending
 * anything.
 */
using UnityEngine;

/// <summary>
/// 自助分析SDK
/// </summary>
public sealed class Analytics
{
	public static void Dispose()
    {
    }
    
    public static void OnEvent(string tag)
    {
	}
    
    public static void OnEvent(string tag, string label)
    {
    }
    
    public static void OnEvent(string tag, string label, int acc)
    {
	}
    
    public static void openLog(bool log )
    {
    }
    
    public static void setSupportedInterfaceOrientations(bool all)
    {
    }
    
    public static void setAppKey(string key)
    {
    }
    
    public static void setWXAppId(string appid, string url)
    {
    }
    
    public static void setShareText(string shareTitle,string shareText, string shareImg, string shareToSnsNames)
    {
    }
}
