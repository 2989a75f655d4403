/*
 * Models a server list that is read from an XML document with root server_list, which holds zone
 * elements that each hold server elements, and lets the client query and reshape it. Load builds
 * the whole tree through XmlSerializer, and the numeric fields stay strings until the int
 * properties parse them. Lookups search the zones in list order and return the first match.
 * UpdateMyServers and UpdateRecommendedServers gather servers from the manual and check zones and
 * write them into the my-list and recommended zones. SetActiveServer records one server, which the
 * Active* properties then read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using UnityEngine;

namespace T3GameClient
{
	/// <summary>
	/// One server element. The string fields are filled straight from XML attributes, and each int
	/// property parses one of them on demand.
	/// </summary>
	public class ServerInfo
    {
        [XmlAttribute("srv_id")]
        public String m_ServerId;

        [XmlAttribute("gw_id")]
        public String m_GatewayId;

        [XmlAttribute("shard_id")]
        public String m_ShardId;

        [XmlAttribute("state")]
        public String m_SrvState;

        [XmlAttribute("name")]
        public String m_SrvName;

        [XmlAttribute("login")]
        public String m_LoginAddr;

        /// <summary>
        /// Returns 0 for a null or empty attribute. It also returns 0 for text that Convert.ToInt32
        /// rejects, such as "abc" (FormatException) or "99999999999" (OverflowException), after
        /// logging the message. A real id of 0 looks the same as a missing or bad one.
        /// </summary>
        public int ServerId
        {
            get
            {
                if (String.IsNullOrEmpty(m_ServerId))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_ServerId);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        public int GatewayId
        {
            get
            {
                if (String.IsNullOrEmpty(m_GatewayId))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_GatewayId);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        public int ShardId
        {
            get
            {
                if (String.IsNullOrEmpty(m_ShardId))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_ShardId);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        /// <summary>
        /// Parsed the same way as ServerId. The value is compared against EShardState, so 3 means
        /// recommended.
        /// </summary>
        public int SrvState
        {
            get
            {
                if (String.IsNullOrEmpty(m_SrvState))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_SrvState);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }
    }

    /// <summary>
    /// One zone element. Its type attribute says which EZoneListType list it is, and its server
    /// child elements become m_ServerInfo.
    /// </summary>
    public class ZoneInfo
    {
        [XmlAttribute("id")]
        public string m_ZoneId;

        [XmlAttribute("name")]
        public string m_ZoneName;

        [XmlAttribute("type")]
        public string m_ZoneType;

        /// <summary>
        /// Stays null when deserialization does not populate it, which is why both finders below
        /// check for null first.
        /// </summary>
        [XmlElement(ElementName = "server")]
        public List<ServerInfo> m_ServerInfo;

        public int ZoneId
        {
            get
            {
                if (String.IsNullOrEmpty(m_ZoneId))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_ZoneId);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        public int ZoneType
        {
            get
            {
                if (String.IsNullOrEmpty(m_ZoneType))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_ZoneType);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        /// <summary>
        /// Scans the servers linearly, skips null entries and returns the first whose parsed
        /// ServerId equals srvId. An unparsable id counts as 0, so srvId 0 can match a malformed
        /// entry.
        /// </summary>
        public ServerInfo GetServerBySrvId(int srvId)
        {
            if (m_ServerInfo == null)
                return null;

            for (int i = 0; i < m_ServerInfo.Count; ++i)
            {
                ServerInfo si = m_ServerInfo[i];
                if (si == null)
                    continue;

                if (si.ServerId == srvId)
                    return si;
            }
            return null;
        }

        /// <summary>
        /// Same scan as GetServerBySrvId, matching on the parsed GatewayId instead.
        /// </summary>
        public ServerInfo GetServerByGWId(int gwId)
        {
            if (m_ServerInfo == null)
                return null;

            for (int i = 0; i < m_ServerInfo.Count; ++i)
            {
                ServerInfo si = m_ServerInfo[i];
                if (si == null)
                    continue;

                if (si.GatewayId == gwId)
                    return si;
            }
            return null;
        }
    }

    [XmlRoot("server_list")]
    public class ServerZoneList
    {
        /// <summary>
        /// The numeric values are compared with the zone's parsed type attribute. The ZL_TYPE_*
        /// names are aliases that share values with the ZLT_* members, so for example
        /// ZL_TYPE_MYSELF and ZLT_MyList are both 3.
        /// </summary>
        public enum EZoneListType
        {
            ZLT_ManualList = 0,
            ZLT_Check = 1,
            ZLT_Recommended = 2,
            ZLT_MyList = 3,
            ZLT_Free = 4,
            ZLT_Hot = 5,
            ZL_TYPE_RECOMMEND = ZLT_Recommended,
            ZL_TYPE_FREE = ZLT_Free,
            ZL_TYPE_HOT = ZLT_Hot,
            ZL_TYPE_MYSELF = ZLT_MyList,
        }

        public enum EShardState
        {
            SS_Normal = 0,
            SS_Hot = 1,
            SS_New = 2,
            SS_Recommended = 3,
            SS_Closed = 4,
        }

        /// <summary>
        /// Root-level attributes, kept as strings like the others and parsed by the properties
        /// below.
        /// </summary>
        [XmlAttribute("version")]
        public String m_ListVersion;

        [XmlAttribute("random_count")]
        public String m_RandomCount;

        [XmlAttribute("all_closed")]
        public String m_AllSrvClosed;

        /// <summary>
        /// List-wide login address, which ActiveLoginAddr falls back to when the active server has
        /// none.
        /// </summary>
        [XmlAttribute("login")]
        public String m_LoginAddr;

        [XmlAttribute("cloud_data_addr")]
        public String m_CloudDataAddr;

        [XmlElement(ElementName = "zone")]
        public List<ZoneInfo> m_ZoneList;

        /// <summary>
        /// Has no XML attribute and is private, so XmlSerializer leaves it alone. It is null after
        /// Load until SetActiveServer finds a match.
        /// </summary>
        ServerInfo mActiveServer = null;

        /// <summary>
        /// Unlike the sibling properties this one has no catch. A non-numeric version string makes
        /// Convert.ToInt32 throw to the caller.
        /// </summary>
        public int ListVersion
        {
            get
            {
                if (String.IsNullOrEmpty(m_ListVersion))
                    return 0;
                return Convert.ToInt32(m_ListVersion);
            }
        }

        /// <summary>
        /// Upper bound on how many recommended servers UpdateRecommendedServers picks between when
        /// it chooses the one to put first.
        /// </summary>
        public int RandomCount
        {
            get
            {
                if (String.IsNullOrEmpty(m_RandomCount))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_RandomCount);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        public int AllSrvClosed
        {
            get
            {
                if (String.IsNullOrEmpty(m_AllSrvClosed))
                    return 0;
                try
                {
                    return Convert.ToInt32(m_AllSrvClosed);
                }
                catch (Exception e)
                {
                    Common.DebugLog.LogException(e.Message.ToString());
                    return 0;
                }
            }
        }

        public ServerInfo ActiveServer
        {
            get
            {
                return mActiveServer;
            }
        }

        /// <summary>
        /// All Active* getters return an empty string or 0 while no server is active, so callers
        /// can read them before SetActiveServer without a null check.
        /// </summary>
        public string ActiveSrvName
        {
            get
            {
                if (mActiveServer == null)
                    return String.Empty;

                return mActiveServer.m_SrvName;
            }
        }

        public int ActiveShardID
        {
            get
            {
                if (mActiveServer == null)
                    return 0;

                return mActiveServer.ShardId;
            }
        }

        public int ActiveGatewayId
        {
            get
            {
                if (mActiveServer == null)
                    return 0;

                return mActiveServer.GatewayId;
            }
        }

        public int ActiveSrvId
        {
            get
            {
                if (mActiveServer == null)
                    return 0;

                return mActiveServer.ServerId;
            }
        }

        /// <summary>
        /// Prefers the active server's own login attribute. If that is null or empty it falls back
        /// to the root m_LoginAddr, which may itself be null.
        /// </summary>
        public string ActiveLoginAddr
        {
            get
            {
                if (mActiveServer == null)
                    return String.Empty;

                String addr = mActiveServer.m_LoginAddr;
                if(String.IsNullOrEmpty(addr))
                    addr = m_LoginAddr;

                return addr;
            }
        }

        /// <summary>
        /// Returns null for empty input. Any exception from deserialization is logged and also
        /// turned into null, so callers must null-check rather than catch.
        /// </summary>
        public static ServerZoneList Load(String slText)
        {
            try
            {
                if (String.IsNullOrEmpty(slText))
                    return null;
                return Assets.Scripts.Logic.Utility.GenericXmlSerializer.ReadFromXmlString<ServerZoneList>(slText);
            }
            catch (Exception ex)
            {
                ClientCommon.Log("Load server_list failed ! " + ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the first zone whose parsed type equals listType. Other zones of the same type
        /// are ignored.
        /// </summary>
        public ZoneInfo GetServerZone(EZoneListType listType)
        {
            if (m_ZoneList == null)
                return null;

            for (int i = 0; i < m_ZoneList.Count; ++i)
            {
                if (m_ZoneList[i].ZoneType == (int)listType)
                    return m_ZoneList[i];
            }
            return null;
        }

        /// <summary>
        /// Returns 0 both when the first zone matches and when no zone does, so the result cannot
        /// tell a miss from index 0.
        /// </summary>
        public int GetServerZoneIndex(EZoneListType listType)
        {
            if (m_ZoneList == null)
                return 0;

            for (int i = 0; i < m_ZoneList.Count; ++i)
            {
                if (m_ZoneList[i].ZoneType == (int)listType)
                    return i;
            }
            return 0;
        }

        /// <summary>
        /// Does a bounds-checked index lookup. Negative or past-the-end indexes return null instead
        /// of throwing.
        /// </summary>
        public ZoneInfo GetServerZone(int index)
        {
            if (m_ZoneList == null)
                return null;

            if (index < 0 || index >= m_ZoneList.Count)
                return null;

            return m_ZoneList[index];
        }

        /// <summary>
        /// Zones are searched in order and the first zone holding srvId wins. After UpdateMyServers
        /// the same ServerInfo object can also sit in the my-list zone. If no zone matches, the
        /// previous active server is kept instead of being cleared.
        /// </summary>
        public void SetActiveServer(int srvId)
        {
            if (m_ZoneList == null)
                return;

            for (int i = 0; i < m_ZoneList.Count; ++i)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                ServerInfo si = zone.GetServerBySrvId(srvId);
                if (si != null)
                {
                    mActiveServer = si;
                    break;
                }
            }
        }

        /// <summary>
        /// Searches every zone through GetServerInfoById. An unknown id gives an empty name.
        /// </summary>
        public string GetServerNameById(int srvId)
        {
            ServerInfo si = GetServerInfoById(srvId);
            if (si != null)
                return si.m_SrvName;

            return String.Empty;
        }

        /// <summary>
        /// An unknown id returns 0, which is the same as SS_Normal.
        /// </summary>
        public int GetServerStateById(int serId)
        {
            ServerInfo si = GetServerInfoById(serId);
            if (si != null)
                return si.SrvState;

            return 0;
        }

        public string GetServerNameByGWID(int gwId)
        {
            ServerInfo si = GetServerInfoByGWId(gwId);
            if (si != null)
                return si.m_SrvName;

            return String.Empty;
        }

        /// <summary>
        /// The first zone in list order that holds the id supplies the result, so a server listed
        /// in several zones resolves to whichever comes first.
        /// </summary>
        public ServerInfo GetServerInfoById(int srvId)
        {
            if (m_ZoneList == null)
                return null;

            for (int i = 0; i < m_ZoneList.Count; ++i)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                ServerInfo si = zone.GetServerBySrvId(srvId);
                if (si != null)
                    return si;
            }

            return null;
        }

        public ServerInfo GetServerInfoByGWId(int gwId)
        {
            if (m_ZoneList == null)
                return null;

            for (int i = 0; i < m_ZoneList.Count; ++i)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                ServerInfo si = zone.GetServerByGWId(gwId);
                if (si != null)
                    return si;
            }

            return null;
        }

        /// <summary>
        /// Walks backwards so that RemoveAt(i) does not shift the entries that are still to be
        /// visited. Every zone of the given type is removed, not just the first.
        /// </summary>
        public void UpdateZoneList(EZoneListType hideZoneType)
        {
            for (int i = m_ZoneList.Count - 1; i >= 0; --i)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                if (zone.ZoneType == (int)hideZoneType)
                {
                    m_ZoneList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Rebuilds each my-list zone from the manual and check zones. Matching uses the parsed
        /// ServerId turned back into text, so "7" in srvIds matches while "007" does not.
        /// </summary>
        public void UpdateMyServers(List<string> srvIds)
        {
            if (srvIds == null || m_ZoneList == null)
                return;
            List<ServerInfo> newServerInfo = new List<ServerInfo>();
            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;
                // Only zones of type 0 (manual) and 1 (check) supply servers. Servers already in
                // recommended or other derived zones are not counted again.
                if (zone.ZoneType != (int)EZoneListType.ZLT_ManualList && zone.ZoneType != (int)EZoneListType.ZLT_Check)
                    continue;

                List<ServerInfo> siList = zone.m_ServerInfo;
                if(siList == null)
                    continue;

                for (int j = 0; j < siList.Count; j++)
                {
                    ServerInfo si = siList[j];
                    if (si == null)
                        continue;
                    // A server present in both a manual and a check zone is added twice, once per
                    // zone, because newServerInfo is not deduplicated.
                    bool inList = srvIds.Contains(si.ServerId.ToString());
                    if (inList)
                    {
                        newServerInfo.Add(si);
                    }
                }
            }
            // Every my-list zone is given the same list instance, and the ServerInfo objects are
            // shared with their source zones rather than copied.
            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                if (zone.ZoneType == (int)ServerZoneList.EZoneListType.ZLT_MyList)
                {
                    zone.m_ServerInfo = newServerInfo;
                }
            }

        }

        /// <summary>
        /// Collects the servers whose state is SS_Recommended from the manual and check zones. It
        /// moves one of the first RandomCount of them, chosen at random, to the front, then
        /// installs the list in every recommended zone.
        /// </summary>
        public void UpdateRecommendedServers()
        {
            if (m_ZoneList == null)
                return;

            List<ServerInfo> recommendedServerInfo = new List<ServerInfo>();
            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;
                if (zone.ZoneType != (int)EZoneListType.ZLT_ManualList && zone.ZoneType != (int)EZoneListType.ZLT_Check)
                    continue;

                List<ServerInfo> siList = zone.m_ServerInfo;
                if (siList == null)
                    continue;

                for (int j = 0; j < siList.Count; j++)
                {
                    ServerInfo si = siList[j];
                    if (si == null)
                        continue;
                    if (si.SrvState == (int)EShardState.SS_Recommended)
                    {
                        recommendedServerInfo.Add(si);
                    }
                }
            }

            // The pick range is clamped to the number of candidates. For example, with RandomCount
            // 3 and 5 candidates, count is 3, and the integer Random.Range(0, 3) returns 0, 1 or
            // 2. With RandomCount 10 and 4 candidates, count becomes 4.
            int count = RandomCount;
            if (recommendedServerInfo != null && recommendedServerInfo.Count > 0)
            {
                if (recommendedServerInfo.Count < RandomCount)
                    count = recommendedServerInfo.Count;

                int random = UnityEngine.Random.Range(0, count);
                // Removing the pick and reinserting it at index 0 keeps the other candidates in
                // their original order. For example, picking index 2 from [A,B,C,D] gives
                // [C,A,B,D].
                ServerInfo si = recommendedServerInfo[random];
                recommendedServerInfo.RemoveAt(random);
                recommendedServerInfo.Insert(0, si);
            }
            // As in UpdateMyServers, all recommended zones share this one list, and it is assigned
            // even when it is empty.
            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;

                if (zone.ZoneType == (int)EZoneListType.ZLT_Recommended)
                {
                    zone.m_ServerInfo = recommendedServerInfo;
                }
            }

        }

        /// <summary>
        /// Matches on the parsed zone id and returns the zone's own list, not a copy. Changing the
        /// result therefore changes the zone.
        /// </summary>
        public List<ServerInfo> GetServerInfoListByZoneId(int zoneId)
        {
            if (m_ZoneList == null)
                return null;

            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;
                if (zone.ZoneId == zoneId)
                {
                    return zone.m_ServerInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// 根据区号查询区类型
        /// </summary>
        /// <returns>-1:该区不存在 </returns>
        public int GetZoneTypeByZoneId(int zoneId)
        {
            // -1 is kept only when no zone has the id. When a zone matches but its type text does
            // not parse, int.TryParse sets result to 0 instead.
            int result = -1;
            if (m_ZoneList == null)
                return result;

            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;
                if (zone.ZoneId == zoneId)
                {
                    int.TryParse(zone.m_ZoneType, out result);
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// 获得对应类型的第一区
        /// </summary>
        public List<ServerInfo> GetFirstListByZoneType(int zoneType)
        {
            // Returns the live server list of the first zone with this type, which may be null
            // even when the zone exists.
            if (m_ZoneList == null)
                return null;

            for (int i = 0; i < m_ZoneList.Count; i++)
            {
                ZoneInfo zone = m_ZoneList[i];
                if (zone == null)
                    continue;
                if (zone.ZoneType == zoneType)
                {
                    return zone.m_ServerInfo;
                }
            }
            return null;
        }

        public int GetFirstZoneId()
        {
            // Reads the first zone's id attribute directly. A missing, empty or unparsable id
            // gives 0, the same as an empty zone list.
            int result = 0;
            if (m_ZoneList == null || m_ZoneList.Count == 0 || m_ZoneList[0] == null)
            {
                return result;      
            }
            int.TryParse(m_ZoneList[0].m_ZoneId, out result);
            return result;
        }

        /// <summary>
        /// Returns null when no zone of the type exists, when its list is null, or when it has no
        /// entries. Otherwise it returns that first list's first server.
        /// </summary>
        public ServerInfo GetFirstServerByZoneType(int zoneType)
        {
            if (m_ZoneList == null)
                return null;
            List<ServerInfo> list = GetFirstListByZoneType(zoneType);
            if (list == null || list.Count < 1)
            {
                return null;
            }
            return list[0];
        }
    }
}
