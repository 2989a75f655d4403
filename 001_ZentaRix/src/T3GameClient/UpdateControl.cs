/*
 * Reads an update-control XML document and answers version and address questions for an Android
 * client from it. Load deserializes the text into the nested types, whose integer properties parse
 * string attributes and fall back to a fixed value on bad input. Platform lookups go through
 * GetPlatformInfo, which finds the "android" client type, picks the platform for a channel key and
 * caches it in m_PlatformInfo until Reset is called. Data-version lookups check the special-server
 * list by gwId first and then the available list by client version. The results feed the upgrade
 * decision, the zone-list choice and the data download URLs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Logic.Utility;
using System.Xml.Serialization;
namespace T3GameClient
{
    /// <summary>
    /// Root object for the &lt;update_control&gt; element; XmlSerializer fills only the public
    /// fields, so the private cache and the const stay out of the XML.
    /// </summary>
    [XmlRoot("update_control")]
    public class UpdateControl
    {
        /// <summary>
        /// Returns -1 when the version_control or available section is missing, even if a
        /// special-server entry would match, because the null check comes before the special
        /// lookup.
        /// </summary>
        public int GetDataVersionBygwId(int clientVersion,int gwId)
        {
            if (null == m_VersionControl || null == m_VersionControl.m_Available)
            {
                return -1;
            }
            // A special-server match for gwId takes priority; a missing special_server section or
            // no match gives -1, which hands the lookup to the per-client-version list.
            int version = null == m_VersionControl.m_SpecialServer ? -1 : m_VersionControl.m_SpecialServer.GetDataVersionBygwId(gwId);
            if (version < 0)
            {
                version = m_VersionControl.m_Available.GetDataVersion(clientVersion);
            }
            return version;
        }
        /// <summary>
        /// Holds the control code and the primary and standby data base addresses used by
        /// GetDataAddr and GetStandbyDataAddr.
        /// </summary>
        public class PublicInfo
        {
            [XmlAttribute("control_code")]
            public string m_ControlCode;
            [XmlAttribute("data_addr")]
            public string m_DataAddr;
            [XmlAttribute("standby_data_addr")]
            public string m_StandbyDataAddr;
            /// <summary>
            /// An empty or missing attribute gives 0; text that Convert.ToInt32 rejects
            /// (FormatException or OverflowException) is logged and also gives 0, so callers never
            /// see an exception.
            /// </summary>
            public int ControlCode
            {
                get
                {
                    if (string.IsNullOrEmpty(m_ControlCode))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_ControlCode);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// One mapping from a client version to the data version it should download; both values
        /// are kept as strings and parsed on read.
        /// </summary>
        public class VersionInfo
        {
            [XmlAttribute("client_version")]
            public string m_ClientVersion;
            [XmlAttribute("data_version")]
            public string m_DataVersion;
            /// <summary>
            /// Same parse rule as ControlCode: empty or unparsable text becomes 0, so an entry with
            /// a bad client_version can match a caller passing 0.
            /// </summary>
            public int ClientVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_ClientVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_ClientVersion);
                    }
                    catch (System.Exception e)
                    { 
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            public int DataVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_DataVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_DataVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
        }
        /// <summary>
        /// Global version limits (client_top, check_version) plus the list of client-to-data
        /// version mappings.
        /// </summary>
        public class Available
        {
            [XmlAttribute("client_top")]
            public string m_ClientTopVersion;
            [XmlAttribute("check_version")]
            public string m_CheckVersion;
            /// <summary>
            /// Each &lt;version_info&gt; child element becomes one entry; the list is null when the
            /// section has no children.
            /// </summary>
            [XmlElement(ElementName ="version_info")]
            public List<VersionInfo> m_VersionInfoList;
            public int ClientTopVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_ClientTopVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_ClientTopVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            public int CheckVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_CheckVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_CheckVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Linear scan that returns the data version of the first entry whose parsed
            /// ClientVersion equals clientVersion, skipping null entries; -1 means no mapping or no
            /// list. Example: entries (10→3),(11→4) and clientVersion 11 give 4; clientVersion 12
            /// gives -1.
            /// </summary>
            public int GetDataVersion(int clientVersion)
            {
                if (null == m_VersionInfoList)
                {
                    return -1;
                }
                for (int i = 0; i < m_VersionInfoList.Count; ++i)
                {
                    VersionInfo info = m_VersionInfoList[i];
                    if (null == info)
                    {
                        continue;
                    }
                    if (info.ClientVersion == clientVersion)
                    {
                        return info.DataVersion;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// One per-gwId data version override; parsing follows the same empty-or-bad-means-0 rule.
        /// </summary>
        public class SpecialInfo
        {
            [XmlAttribute("gw_id")]
            public string m_GatewayId;
            [XmlAttribute("data_version")]
            public string m_DataVersion;
            public int GatewayId
            {
                get
                {
                    if (string.IsNullOrEmpty(m_GatewayId))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_GatewayId);
                    }
                    catch (System.Exception e)
                    { 
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            public int DataVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_DataVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_DataVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
        }
        /// <summary>
        /// List of per-gwId overrides consulted before the per-client-version mappings.
        /// </summary>
        public class SpecialServer
        {
            [XmlElement(ElementName = "special_info")]
            public List<SpecialInfo> m_SpecialInfoList;
            public int GetDataVersionBygwId(int gwId)
            {
                // gwId 0 is excluded here, which also stops entries whose gw_id attribute failed
                // to parse (and so read as 0) from ever matching.
                if (null == m_SpecialInfoList || 0 == gwId)
                {
                    return -1;
                }
                for (int i = 0; i < m_SpecialInfoList.Count; ++i)
                {
                    SpecialInfo info = m_SpecialInfoList[i];
                    if (null == info)
                    {
                        continue;
                    }
                    // First matching entry wins; later duplicates for the same gwId are ignored.
                    if (info.GatewayId == gwId)
                    {
                        return info.DataVersion;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// Groups the global version mappings and the per-gwId overrides; either element may be
        /// absent, leaving the field null.
        /// </summary>
        public class VersionControl
        {
            [XmlElement(ElementName = "available")]
            public Available m_Available;
            [XmlElement(ElementName="special_server")]
            public SpecialServer m_SpecialServer;
        }
        /// <summary>
        /// Per-channel settings found by key inside a client type; string fields default to empty
        /// when the attribute is absent.
        /// </summary>
        public class Platform
        {
            [XmlAttribute("key")]
            public string m_PlatformKey = string.Empty;
            [XmlAttribute("client_version")]
            public string m_ClientVersion;
            [XmlAttribute("check_version")]
            public string m_CheckVersion;
            [XmlAttribute("ignore")]
            public string m_Ignore;
            /// <summary>
            /// May contain a {0} placeholder that GetPlatform fills with the requested channel key
            /// when this entry is used as the default.
            /// </summary>
            [XmlAttribute("addr")]
            public string m_DownloadAddr = string.Empty;
            [XmlAttribute("copy_res")]
            public string m_CopyRes;
            [XmlAttribute("news_addr")]
            public string m_NewsAddr = string.Empty;
            
            public int ClientVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_ClientVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_ClientVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            public int CheckVersion
            {
                get
                {
                    if (string.IsNullOrEmpty(m_CheckVersion))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_CheckVersion);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Any positive value makes GetAppControl return CC_UpdateList without looking at
            /// versions.
            /// </summary>
            public int Ignore
            {
                get
                {
                    if (string.IsNullOrEmpty(m_Ignore))
                    {
                        return 0;
                    }
                    try
                    {
                        return Convert.ToInt32(m_Ignore);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 0;
                    }
                }
            }
            /// <summary>
            /// Unlike the other parsed fields, a missing or unparsable copy_res gives 1 rather than
            /// 0.
            /// </summary>
            public int CopyRes
            {
                get
                {
                    if (string.IsNullOrEmpty(m_CopyRes))
                    {
                        return 1;
                    }
                    try
                    {
                        return Convert.ToInt32(m_CopyRes);
                    }
                    catch (System.Exception e)
                    {
                        Common.DebugLog.LogException(e.Message.ToString());
                        return 1;
                    }
                }
            }
        }
        
        /// <summary>
        /// Groups platforms under a system key and supplies the fallback news address returned by
        /// GetDefaultNews.
        /// </summary>
        public class ClientType
        {
            [XmlAttribute("key")]
            public string m_TypeKey = string.Empty;
            [XmlAttribute("news_addr")]
            public string m_dftNewsAddr = string.Empty;
            [XmlElement(ElementName = "platform")]
            public List<Platform> m_PlatformList;
            /// <summary>
            /// Returns the first platform whose key equals platfomKey; if none matches, returns the
            /// entry keyed "default", and null when there is no list.
            /// </summary>
            public Platform GetPlatform(string platfomKey)
            {
                if (null == m_PlatformList)
                {
                    return null;
                }
                Platform defaultPlatform = null;
                for (int i = 0; i < m_PlatformList.Count; ++i)
                {
                    Platform platform = m_PlatformList[i];
                    if (null == platform)
                    {
                        continue;
                    }
                    // When several entries are keyed "default", the last one scanned is kept; the
                    // scan stops early on an exact match, so a later default is not seen then.
                    if (platform.m_PlatformKey == "default")
                    {
                        defaultPlatform = platform;
                    }
                    if (platform.m_PlatformKey == platfomKey)
                    {
                        return platform;
                    }
                }
                // If no "default" entry exists, defaultPlatform is null, the property access
                // throws, the exception is logged, and null is returned.
                try
                {
                    string ap = defaultPlatform.m_DownloadAddr;
                    if (ap.Contains("{0}"))
                    {
                        // Writes into the shared default entry itself. Example: addr "pkg/{0}.apk"
                        // with key "abc" becomes "pkg/abc.apk"; the placeholder is then gone, so
                        // later calls see the already-filled address.
                        defaultPlatform.m_DownloadAddr = string.Format(ap, platfomKey);
                    }
                }
                catch (System.Exception ex)
                {
                    UnityEngine.Debug.Log(ex.ToString());
                }
                return defaultPlatform;
            }
        }
        public class ClientDownload
        {
            [XmlElement(ElementName = "client_type")]
            public List<ClientType> m_ClientTypeList;
        }
        /// <summary>
        /// Stays true when the enable_mini attribute is absent, since the serializer leaves the
        /// field initializer in place.
        /// </summary>
        [XmlAttribute("enable_mini")]
        public bool m_EnableMini = true;
        [XmlAttribute("version")]
        public long m_ListVersion;
       
        /// <summary>
        /// Only the client_type whose key equals this value is consulted by GetPlatformInfo and
        /// GetDefaultNews.
        /// </summary>
        const string m_SysType = "android";
        [XmlElement(ElementName = "public_info")]
        public PublicInfo m_PublicInfo;
        [XmlElement(ElementName = "version_control")]
        public VersionControl m_VersionControl;
        [XmlElement(ElementName = "client_download")]
        public ClientDownload m_ClientDownload;
        /// <summary>
        /// Cache of the platform chosen on the first successful GetPlatformInfo call; later calls
        /// return it whatever chId they pass.
        /// </summary>
        Platform m_PlatformInfo = null;
        
        public UpdateControl()
        {
        }
        /// <summary>
        /// Clears the platform cache so the next GetPlatformInfo call searches again with its own
        /// chId.
        /// </summary>
        public void Reset()
        {
            m_PlatformInfo = null;
        }
        /// <summary>
        /// Returns null for empty text; any exception from deserialization is logged and also
        /// yields null, so callers must null-check.
        /// </summary>
        public static UpdateControl Load(string controlText)
        {
            try
            {
                if (string.IsNullOrEmpty(controlText))
                {
                    return null;
                }
                return GenericXmlSerializer.ReadFromXmlString<UpdateControl>(controlText);
            }
            catch (System.Exception e)
            {
                ClientCommon.Log("Load update_control failed ! " + e.ToString());
            }
            return null;
        }
        /// <summary>
        /// Finds the first "android" client type and asks it for the chId platform; every
        /// platform-based getter below goes through this method and so shares its cache.
        /// </summary>
        public Platform GetPlatformInfo(string chId)
        {
            if (null == m_ClientDownload || null == m_ClientDownload.m_ClientTypeList)
            {
                return null;
            }
            // A null result is not cached, so a failed lookup is retried on each call, while a
            // found platform sticks until Reset.
            if (null == m_PlatformInfo)
            {
                for (int i = 0; i < m_ClientDownload.m_ClientTypeList.Count; ++i)
                {
                    ClientType type = m_ClientDownload.m_ClientTypeList[i];
                    if (null == type)
                    {
                        continue;
                    }
                    if (type.m_TypeKey == m_SysType)
                    {
                        m_PlatformInfo = type.GetPlatform(chId);
                        break;
                    }
                }
            }
            
            return m_PlatformInfo;
        }
        
        /// <summary>
        /// Returns the news_addr of the first "android" client type, or an empty string when there
        /// is none.
        /// </summary>
        public string GetDefaultNews()
        {
            if (null == m_ClientDownload||null == m_ClientDownload.m_ClientTypeList)
            {
              return string.Empty;
            }
            for (int i = 0; i < m_ClientDownload.m_ClientTypeList.Count; ++i)
            {
                ClientType type = m_ClientDownload.m_ClientTypeList[i];
                if (null == type)
                {
                    continue;
                }
                if (type.m_TypeKey == m_SysType)
                {
                    return type.m_dftNewsAddr;
                }
            }
            return string.Empty;
        }
        
        /// <summary>
        /// Falls back to the client-type news address when no platform is found or the platform's
        /// own news_addr is empty.
        /// </summary>
        public string GetNewsAddr(string chId)
        {
            Platform info = GetPlatformInfo(chId);
            if (null == info || string.IsNullOrEmpty(info.m_NewsAddr))
            {
                string defaultaddr = GetDefaultNews();
                return defaultaddr;
            }
            return info.m_NewsAddr;
        }
        
        /// <summary>
        /// Empty string when no platform resolves; otherwise the download address, already filled
        /// from {0} if it came from the default entry.
        /// </summary>
        public string GetAppAddr(string chId)
        {
            Platform info = GetPlatformInfo(chId);
            if (null == info)
            {
                return string.Empty;
            }
            return info.m_DownloadAddr;
        }
        int GetIgnoreCode(string chId)
        {
            Platform info = GetPlatformInfo(chId);
            if (null != info)
            {
                return info.Ignore;
            }
            return 0;
        }
        /// <summary>
        /// With no platform this returns 0, while a platform without copy_res gives 1, so the two
        /// cases can be told apart.
        /// </summary>
        public int GetCopyResCode(string chId)
        {
            Platform info = GetPlatformInfo(chId);
            if (null != info)
            {
                return info.CopyRes;
            }
            return 0;
        }
        /// <summary>
        /// Takes the larger of the platform check_version and the global check_version. Example:
        /// platform 5 and global 7 give 7; with neither present the result is 0.
        /// </summary>
        int GetCheckVersion(string chId)
        {
            int checkVersion = 0;
            Platform info = GetPlatformInfo(chId);
            if (null != info)
            {
                checkVersion = info.CheckVersion;
            }
            if (null != m_VersionControl && null != m_VersionControl.m_Available && m_VersionControl.m_Available.CheckVersion > checkVersion)
            {
                checkVersion = m_VersionControl.m_Available.CheckVersion;
            }
            return checkVersion;
        }
        /// <summary>
        /// Takes the larger of the platform client_version and the global client_top, the same way
        /// as GetCheckVersion.
        /// </summary>
        int GetControlTopVersion(string chId)
        {
            int controlTop = 0;
            Platform info = GetPlatformInfo(chId);
            if (null != info)
            {
                controlTop = info.ClientVersion;
            }            
            if (null != m_VersionControl && null != m_VersionControl.m_Available && m_VersionControl.m_Available.ClientTopVersion > controlTop)
            {
                controlTop = m_VersionControl.m_Available.ClientTopVersion;
            }
            return controlTop;
        }
        
        /// <summary>
        /// A client whose version equals the effective check version gets the manual zone list;
        /// every other version, older or newer, gets the check list.
        /// </summary>
        public ServerZoneList.EZoneListType HideZoneTypeByCV(string chId, int clientVersion)
        {
            int checkVersion = GetCheckVersion(chId);
            if (checkVersion == clientVersion)
            {
                return ServerZoneList.EZoneListType.ZLT_ManualList;
            }
            return ServerZoneList.EZoneListType.ZLT_Check;
        }

        /// <summary>
        /// CC_None is declared but is not produced by GetAppControl.
        /// </summary>
        public enum EControlCode
        {
            CC_UpdateList = 0,
            CC_AppCanUpgrade = 1,
            CC_AppForceUpgrade = 2,
            CC_None = 3,
        }

        /// <summary>
        /// Decision order: ignore flag, then top-version comparison, then presence of a data
        /// mapping. Example: top 12, client 10 and a mapping for 10 give CC_AppCanUpgrade; with no
        /// mapping for 10 they give CC_AppForceUpgrade; a client at 12 or above gets CC_UpdateList.
        /// </summary>
        public EControlCode GetAppControl(string chId, int clientVersion)
        {
            EControlCode controlCode = EControlCode.CC_UpdateList;
            {
                int ignoreCode = GetIgnoreCode(chId);
                // A positive ignore code returns before any version check, so that channel never
                // sees an upgrade prompt.
                if (ignoreCode > 0)
                {
                    return controlCode;
                }
            }
            {
                int controlTop = GetControlTopVersion(chId);
                if (controlTop > clientVersion)
                {
                    controlCode = EControlCode.CC_AppCanUpgrade;
                }
                else
                {
                    return controlCode;
                }
            }
            int ver = -1;
            if (null != m_VersionControl && null != m_VersionControl.m_Available)
            {
                 ver = m_VersionControl.m_Available.GetDataVersion(clientVersion);
            }
            // Forcing depends on the per-client-version list only; gwId overrides are not
            // consulted here, and a missing available section also forces the upgrade.
            if (ver < 0)
            {
                controlCode = EControlCode.CC_AppForceUpgrade;
            }

            return controlCode;
        }

        /// <summary>
        /// Builds base + "/" + data version + "/". Example: "res/data" and version 7 give
        /// "res/data/7/"; an unresolved version yields "res/data/-1/".
        /// </summary>
        public string GetDataAddr(int clientVersion,int gwId)
        {
            int dataVer = GetDataVersionBygwId(clientVersion,gwId);
            string dataAddr = string.Empty;
            if(null != m_PublicInfo)
            {
                dataAddr = m_PublicInfo.m_DataAddr;
            }
            if(null == dataAddr)
            {
                dataAddr = string.Empty;
            }
            // For an empty address, LastIndexOf returns -1 and Length - 1 is also -1, so no slash
            // is added and the result is just "7/".
            if(dataAddr.LastIndexOf("/") != (dataAddr.Length - 1))
            {
                dataAddr += '/';
            }
            return string.Format("{0}{1}/",dataAddr,dataVer.ToString());
        }
        /// <summary>
        /// Same construction as GetDataAddr but from standby_data_addr, so the two URLs differ only
        /// in their base while sharing the resolved data version.
        /// </summary>
        public string GetStandbyDataAddr(int clientVersion, int gwId)
        {
            int dataVer = GetDataVersionBygwId(clientVersion, gwId);
            string dataAddr = string.Empty;
            if (null != m_PublicInfo)
            {
                dataAddr = m_PublicInfo.m_StandbyDataAddr;
            }
            if (null == dataAddr)
            {
                dataAddr = string.Empty;
            }
            if (dataAddr.LastIndexOf("/") != (dataAddr.Length - 1))
            {
                dataAddr += '/';
            }
            return string.Format("{0}{1}/", dataAddr, dataVer.ToString());
        }
    }
}
