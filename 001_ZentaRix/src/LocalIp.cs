/*
 * Classifies IPv4 address strings by their first two octets, keeps the host's own addresses with
 * their classes in a static list, and picks one address from that list. setIpAddress has to run
 * before getExternalIp, or the list is empty and getExternalIp returns an empty string.
 */
using System.Collections.Generic;
using System.Net;
using System;
using UnityEngine;

public class LocalIp
{
    static Dictionary<string,int> jg;

	public class IpDescribe
	{
		public string mIpAddress;
		public TIpType mIptype;
	}
	public enum TIpType
	{
		ip_local,
		ip_interior,
		ip_external,
		ip_group,
		ip_other,
	}
    
	static List<IpDescribe> mIpAddress = new List<IpDescribe>();

	public static TIpType getIpType(string ipAddress)
	{
        int argLen = ipAddress.Split('.').Length;
        if (argLen != 4)
        {
            Debug.LogError("Invalid  IpAddress: " + ipAddress);
            return TIpType.ip_other;
        }
        string[] sArray = new string[4];
        sArray = ipAddress.Split('.');
        string ipType = sArray[0];
        string ipAssist = sArray[1];
		TIpType bRet = TIpType.ip_other;
		try
		{
			switch(ipType)
			{
			case "10":
				bRet = TIpType.ip_interior;
				break;
			case "172":
	            if (Convert.ToInt32(ipAssist) >= 16 && Convert.ToInt32(ipAssist) <= 31)
				{
					bRet = TIpType.ip_interior;
				}
				break;
			case "192":
	            if (Convert.ToInt32(ipAssist) == 168)
				{
					bRet = TIpType.ip_interior;
				}
				break;
			case "127":
				bRet = TIpType.ip_local;
				break;
			case "224":
			case "255":
				bRet = TIpType.ip_group;
				break;
			default:
				bRet = TIpType.ip_external;
				break;
			}
		}
		catch(Exception ex)
		{
			Common.DebugLog.LogException(ex.Message.ToString());
		}
		return bRet;
	}

	/// <summary>
	/// Resolves the host's own name and appends each returned address with its class. Earlier
	/// entries are not cleared, so repeated calls add duplicates.
	/// </summary>
	public static void setIpAddress()
	{
		IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostName()).AddressList;
		int iLen = addressList.Length;
		for(int i= 0; i < iLen; ++i)
		{
			IpDescribe data = new IpDescribe ();
			data.mIpAddress = addressList [i].ToString ();
			data.mIptype = LocalIp.getIpType (addressList [i].ToString ());
            Debug.LogWarning("Add Local IpAddress: " + data.mIpAddress + ", IpType: " + data.mIptype);
			mIpAddress.Add (data);
		}
	}

    // 获取匹配IP网段
    static public string getExternalIp()
    {
        // The first external address in list order wins. Only when there is none is the first
        // interior address used, and with neither the result is empty.
        string sLocalIp = string.Empty;
        bool bIsFind = false;
        for (int i = 0; i < mIpAddress.Count; ++i)
        {
            if (mIpAddress[i].mIptype == TIpType.ip_external)
            {
                sLocalIp = mIpAddress[i].mIpAddress;
                bIsFind = true;
                break;
            }
        }
        if (bIsFind == false)
        {
            for (int i = 0; i < mIpAddress.Count; ++i)
            {
                if (mIpAddress[i].mIptype == TIpType.ip_interior)
                {
                    sLocalIp = mIpAddress[i].mIpAddress;
                    break;
                }
            }
        }
        return sLocalIp;
    }
}
