using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Facts about the device the client runs on: whether the game settings' device limits allow it,
/// its network card address, and the address family to reach a server with.
/// </summary>
public class DeviceInfo
{
    /// <summary>
    /// Against the limits of the platform (iOS or the Android setting for the rest): 0 allowed,
    /// -1 the OS version or device model is banned, -2 the memory (MB) is below the limit,
    /// -3 there is no limit setting to check against.
    /// </summary>
    public static int checkDeviceLimit()
    {
        GameSetting setting = xyjClient.Setting;
        if (setting == null)
        {
            return -3;
        }
        DeviceLimitSetting limit = Application.platform == RuntimePlatform.IPhonePlayer ? setting.IOSLimitSetting : setting.AndroidLimitSetting;
        if (limit == null)
        {
            return -3;
        }
        if (limit.BanOSVersion != null && limit.BanOSVersion.Contains(SystemInfo.operatingSystem))
        {
            return -1;
        }
        if (limit.BanDeviceModel != null && limit.BanDeviceModel.Contains(SystemInfo.deviceModel))
        {
            return -1;
        }
        if (SystemInfo.systemMemorySize < limit.Memory)
        {
            return -2;
        }
        return 0;
    }

    /// <summary>
    /// The address of the first working network card that has one, as hex digits; empty if none.
    /// </summary>
    public static string GetMacAddress()
    {
        NetworkInterface[] cards = NetworkInterface.GetAllNetworkInterfaces();
        for (int i = 0; i < cards.Length; i++)
        {
            if (cards[i].OperationalStatus != OperationalStatus.Up || cards[i].NetworkInterfaceType == NetworkInterfaceType.Loopback)
            {
                continue;
            }
            string mac = cards[i].GetPhysicalAddress().ToString();
            if (!string.IsNullOrEmpty(mac))
            {
                return mac;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Resolves the host to the address to connect to and its family (IPv4 preferred, else IPv6).
    /// A host that does not resolve is given back as it is, as IPv4.
    /// </summary>
    public static void GetIPType(string hostname, string port, out string ip, out AddressFamily family)
    {
        ip = hostname;
        family = AddressFamily.InterNetwork;
        IPAddress[] addresses;
        try
        {
            addresses = Dns.GetHostAddresses(hostname);
        }
        catch (Exception)
        {
            return;
        }
        IPAddress chosen = null;
        for (int i = 0; i < addresses.Length; i++)
        {
            if (addresses[i].AddressFamily == AddressFamily.InterNetwork)
            {
                chosen = addresses[i];
                break;
            }
            if (chosen == null && addresses[i].AddressFamily == AddressFamily.InterNetworkV6)
            {
                chosen = addresses[i];
            }
        }
        if (chosen != null)
        {
            ip = chosen.ToString();
            family = chosen.AddressFamily;
        }
    }
}
