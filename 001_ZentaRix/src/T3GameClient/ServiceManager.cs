/*
 * Holds the client's server-selection state: update-control and server-list text arrives from
 * HTTP, is parsed into m_UpdateControl and m_ServerZoneList, and drives the addresses, versions
 * and flags that the properties return. Both loaders fall back first to the last good text cached
 * in PlayerPrefs and then to a bundled config read through UpdateTool. A separate list of servers
 * where the player has characters is kept as URL-escaped JSON in PlayerPrefs, and its gw ids are
 * pushed into the zone list. Update control should be loaded before the server list, because the
 * hidden-zone filtering in LoadServerList reads it and is skipped when it is absent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace T3GameClient
{
	public class ServiceManager : Singleton< ServiceManager  >
	{
		/// <summary>
		/// The wrapper is serialized whole by JsonMapper, so the stored JSON is an object holding
		/// an mHasCharSrvs array rather than a bare array.
		/// </summary>
		public class CharSrvs
		{
			public List<MyServerInfo> mHasCharSrvs = new List<MyServerInfo> (); 

		}
		const string HasCharKey = "MyServer";
		CharSrvs m_MyServers = new CharSrvs ();
		UpdateControl m_UpdateControl;
		ServerZoneList m_ServerZoneList;
		/// <summary>
		/// These default local config paths are replaced by RequestUpdateControl and
		/// RequestServerList with "serverlist/&lt;last URL segment&gt;" and are used only for the
		/// bundled-config fallback.
		/// </summary>
		string m_UpdateXmlPath = "update_control.xml";
		string m_SrvListXmlPath = "server_list.xml";

		void SaveMyServerCharsData ()
		{
			if (this.m_MyServers == null) {
				return;
			}
			// The data is stored as JSON that is URL-escaped, and LoadCharsData reverses both
			// steps in the opposite order.
			string jsonStr = JsonMapper.ToJson (m_MyServers);
			jsonStr = UnityEngine.WWW.EscapeURL (jsonStr);
			PlayerPrefs.SetString (HasCharKey, jsonStr);
			PlayerPrefs.Save ();
			return;
		}

		public void LoadCharsData ()
		{
			// A missing key reads back as an empty string, so the method returns early and
			// whatever list is already in memory is kept.
			string loadString = WWW.UnEscapeURL (PlayerPrefs.GetString (HasCharKey));
			if (string.IsNullOrEmpty (loadString)) {
				return;
			}
			m_MyServers = JsonMapper.ToObject<CharSrvs> (loadString);
			// Loaded gw ids are pushed into the zone list straight away, so the "my servers" group
			// matches the restored data.
			UpdateMyServers ();
		}

		/// <summary>
		/// Each record's gw is compared with srvId, and null entries are skipped.
		/// </summary>
		public bool IsInMyServer(int srvId)
		{
			for (int i = 0; i < m_MyServers.mHasCharSrvs.Count; i++) {
				if (m_MyServers.mHasCharSrvs [i] == null) {
					continue;
				}
				if (m_MyServers.mHasCharSrvs [i].gw == srvId) {
					return true;
				}
			}
			return false;
		}

		public void SaveHaveCharSer (MyServerInfo myServer)
		{
			if (m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return;
			}
			m_MyServers.mHasCharSrvs.Add (myServer);
			SaveMyServerCharsData ();
			return;
		}

		public void DealHaveCharSer(List<MyServerInfo> myServerList)
		{
			if (m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return;
			}
			// This loop removes every record whose gw equals the active gateway. The i-- after
			// RemoveAt re-examines the entry that shifted into slot i; without it, adjacent
			// matches would be skipped. Example: [gw7, gw7, gw9] with active gateway 7 leaves
			// [gw9].
			for (int i = 0; i < m_MyServers.mHasCharSrvs.Count; i++) {
				if (m_MyServers.mHasCharSrvs [i] == null) {
					continue;
				}
				//删除同一个zone的数据
				if(m_MyServers.mHasCharSrvs[i].gw == ServiceManager.GetInstance().ActiveGatewayID) {
					m_MyServers.mHasCharSrvs.RemoveAt(i);
					i--;
				}
			}
			// A null list performs only the removal, and the trimmed list is still saved.
			if (myServerList != null) {
				m_MyServers.mHasCharSrvs.AddRange (myServerList);
			}
			SaveMyServerCharsData ();
			return;
		}

		public void ClearMyServerList ()
		{
			if (m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return;
			}
			m_MyServers.mHasCharSrvs.Clear ();
			// The stored key is deleted as well as the in-memory list, so nothing is left to
			// restore on the next LoadCharsData.
			PlayerPrefs.DeleteKey (HasCharKey);
			PlayerPrefs.Save ();
			return;
		}

		/// <summary>
		/// Returns the gw values as strings, in list order with nulls skipped, or null when there
		/// is no container. UpdateMyServers passes this list to the zone list.
		/// </summary>
		public List<string> GetHaveCharSerId ()
		{
			if (m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return null;
			}

			List<string> list = new List<string> ();
			for (int i = 0; i < m_MyServers.mHasCharSrvs.Count; i++) {
				if (m_MyServers.mHasCharSrvs [i] == null) {
					continue;
				}
				list.Add (m_MyServers.mHasCharSrvs [i].gw.ToString());
			}
			return list;
		}
		/// <summary>
		/// ClearMyServerList deletes the stored key, and this method refills only the in-memory
		/// list. The MyServerList setter saves afterwards; a direct call leaves nothing persisted
		/// until the next save.
		/// </summary>
		public void SetMyCharSerList (List<MyServerInfo> allMyServerInfoList)
		{
			if (allMyServerInfoList == null || m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return;
			}
			ClearMyServerList ();
			for (int i = 0; i < allMyServerInfoList.Count; i++) {
				m_MyServers.mHasCharSrvs.Add (allMyServerInfoList[i]);
			}
		}

		public List<MyServerInfo> MyServerList{
			get{
				if(m_MyServers == null){
					return null;
				}
				return m_MyServers.mHasCharSrvs;
			}
			set{
				SetMyCharSerList(value);
				SaveMyServerCharsData();
			}
		}

		/// <summary>
		/// Only serverInfo.gw is read from the argument. The first pass finds the highest rl among
		/// records with that gw, and the second pass checks for a record in that zone holding that
		/// level. Example: records for gw 5 at rl 30 and 45 give maxLevel 45, and the second pass
		/// finds 45, so the result is true. With no records for the zone, maxLevel stays 0 and no
		/// gw matches, so the result is false.
		/// </summary>
		public bool IsMaxLevelInZone (MyServerInfo serverInfo)
		{
			if (m_MyServers == null || m_MyServers.mHasCharSrvs == null) {
				return false;
			}
			int zone = serverInfo.gw;

			int maxLevel = 0; 
			for (int i = 0; i < m_MyServers.mHasCharSrvs.Count; i++) {
				if (m_MyServers.mHasCharSrvs [i].gw != zone) {
					continue;
				}

				if (maxLevel < m_MyServers.mHasCharSrvs [i].rl) {
					maxLevel = m_MyServers.mHasCharSrvs [i].rl;
				}
			}
			for (int i = 0; i < m_MyServers.mHasCharSrvs.Count; i++) {
				if (maxLevel == m_MyServers.mHasCharSrvs [i].rl && m_MyServers.mHasCharSrvs [i].gw == zone) {
					return true;
				}
			}
			return false;
		}

		public bool LoadUpdateControl(string controlText)
		{
			if (string.IsNullOrEmpty (controlText)) {
				return false;
			}

			// A parse exception leaves the previous m_UpdateControl in place, while a null result
			// from Load replaces it with null.
			try {
				m_UpdateControl = UpdateControl.Load (controlText);
			} catch {
				return false;
			}

			if (m_UpdateControl == null) {
				return false;
			}

			// The text is cached only after a successful parse, so the fallback in
			// OnUpdateControlResponse replays the last good copy.
			PlayerPrefs.SetString("updatecontrol", controlText);
			PlayerPrefs.Save();

			ClientEventManager.GetInstance ().AddEvent ( Common.GameEventID.GEUpdateControl );
			MiniClientControl.GetInstance ().LoadMiniClientTag(m_UpdateControl.m_EnableMini);
			return true;
		}

		public bool LoadServerList(string slText)
		{
			if (string.IsNullOrEmpty (slText)) {
				return false;
			}

			try {
				m_ServerZoneList = ServerZoneList.Load (slText);
			} catch {
				return false;
			}

			if (m_ServerZoneList == null) {
				return false;
			}

			PlayerPrefs.SetString("serverlist", slText);
			PlayerPrefs.Save();

			// This order matters. UpdateZoneList needs m_UpdateControl, and LoadCharsData calls
			// UpdateMyServers only when stored data exists. The explicit UpdateMyServers call
			// covers the empty case against the new zone list.
			UpdateZoneList ();
			LoadCharsData();
			UpdateMyServers();
			UpdateRecommendedServers ();

			// GetInt yields 0 when nothing was saved, and the ActiveServerID setter treats 0 as
			// "pick a default server".
			int lastServerId = PlayerPrefs.GetInt ("T3SS.SERVERID");
			this.ActiveServerID = lastServerId;

			ClientEventManager.GetInstance ().AddEvent ( Common.GameEventID.GEUIUpdateShardList );
			return true;
		}

		//重新请求私有数据
		public void RequestPrivateData()
		{
			// The method acts only for an LKUser configuration, and only when account prefs exist
			// and hold no accounts. Private data is then downloaded using the device MAC address.
			if (xyjClient.mADIDConfg == null || !xyjClient.mADIDConfg.LKUser) {
				return;
			}
			AccountPrefs accountPref = LoginManager.GetInstance ().GetAccountPrefs ();
			if (accountPref != null && accountPref.GetAccountCount () <= 0) {
				string mac = DeviceInfo.GetMacAddress ();
				PrivateCloudManager.GetInstance ().DownloadPrivateDataEx(mac);
			}
		}

		/// <summary>
		/// /////////////////////////////////////////////////
		/// 大厅
		/// </summary>
		public int ControlVersion
		{
			get
			{
				if (m_UpdateControl == null)
				{
					return 0;
				}
				return (int)m_UpdateControl.m_ListVersion;
			}
		}

		public int VersionInt32
		{
			get { 
				if(m_UpdateControl == null){
					return -1;
				}
				// Returns -1 without control data. Otherwise it returns the data version for the
				// app version on the active gateway, which VersionString renders.
				return m_UpdateControl.GetDataVersionBygwId(xyjClient.mResVersion.AppVersionInt, ActiveGatewayID); 
			}
		}

		public string VersionString
		{
			get
			{
				string tempStr = VersionInt2String (this.VersionInt32);
				return string.Format ("V{0}", tempStr);
			}
		}

		public static string VersionInt2String(int  vs)
		{
			if (vs < 10000000) {
				return "0.0.0.0";
			}
			int cvTemp = 0;
			try{
				cvTemp = Convert.ToInt32(vs);
			}catch(Exception exp){
				Common.DebugLog.LogException(exp.Message.ToString());
			}
			int mainV = cvTemp / 10000000;
			cvTemp = cvTemp - mainV * 10000000;
			int subV = cvTemp / 100000;
			cvTemp = cvTemp - subV * 100000;
			int row = cvTemp / 1000;
			cvTemp = cvTemp - row * 1000;
			int cell = cvTemp;
			return string.Format ("{0}.{1}.{2}.{3}", mainV, subV, row, cell);
		}

		public int ActiveShardID
		{
			get
			{
				if (m_ServerZoneList == null)
				{
					return 0;
				}
				return m_ServerZoneList.ActiveShardID;
			}
		}

		public int ActiveGatewayID
		{
			get
			{
				if (m_ServerZoneList == null)
				{
					return 0;
				}
				return m_ServerZoneList.ActiveGatewayId;
			}
		}

		//后台开关
		public bool CloseFunction
		{
			get{
				// HideServerID is a comma-separated list of gateway ids. Example: "101,,205" with
				// active gateway 205 returns true, and the empty piece is skipped.
				if(xyjClient.Setting == null || string.IsNullOrEmpty(xyjClient.Setting.HideServerID)){
					return false;
				}

				string zoneId = ActiveGatewayID.ToString();
				string[] serverIds = xyjClient.Setting.HideServerID.Split(',');
				if(serverIds == null){
					return false;
				}
				for(int i = 0; i < serverIds.Length;i ++){
					if(string.IsNullOrEmpty(serverIds[i])){
						continue;
					}
					if(zoneId == serverIds[i]){
						return true;
					}
				}
				return false;
			}
		}

		/////////////////////////////////////////////////
		/// 大厅数据
		///
		//负责接受ServerList后当前服务器的Ip
		public string ActiveLoginAddr
		{
			get
			{
				if (m_ServerZoneList == null)
				{
					return string.Empty;
				}
				return m_ServerZoneList.ActiveLoginAddr;
			}
		}

		public string AppUpgradeAddr
		{
			get
			{
				if (m_UpdateControl == null)
				{
					return string.Empty;
				}
				// Lookups on update control are keyed by the channel id CHID from the ADID config.
				return m_UpdateControl.GetAppAddr(xyjClient.mADIDConfg.CHID);
			}
		}

		public UpdateControl.EControlCode AppForceUpgrade
		{
			get
			{
				if (m_UpdateControl == null)
				{
					return UpdateControl.EControlCode.CC_None;
				}
				return m_UpdateControl.GetAppControl(xyjClient.mADIDConfg.CHID, xyjClient.mResVersion.AppVersionInt);
			}
		}
        /// <summary>
        /// 本版本用不到拷贝，直接默认sd
        /// </summary>
		public int CopyRes
		{
			get{
//				-1:禁用所有地区
//				0:地区全部禁用
//				1-7:渠道禁用
				return m_UpdateControl.GetCopyResCode(xyjClient.mADIDConfg.CHID);
			}
		}

        //获取应用的新闻地址
        public string NewsAddr
        {
            get
            {
                if (m_UpdateControl == null)
                {
                    return string.Empty;
                }
                return m_UpdateControl.GetNewsAddr(xyjClient.mADIDConfg.CHID);
            }
        }

        //负责接受ServerList后当前服务器的版本和资源地址
        /// <summary>
        /// 当前区的资源地址
        /// </summary>
        public string DataPath
        {
            get
            {
                // With no server list the gateway stays 0, but the address is still looked up for
                // that value. StandbyDataPath follows the same pattern.
                int mainGateway = 0;
                if (m_ServerZoneList != null)
                {
                    mainGateway = m_ServerZoneList.ActiveGatewayId;
                }
                if (m_UpdateControl == null)
                {
                    return string.Empty;
                }
                return m_UpdateControl.GetDataAddr(xyjClient.mResVersion.AppVersionInt, mainGateway);
            }
        }

        /// <summary>
        /// 备用的资源地址
        /// </summary>
        public string StandbyDataPath
        {
            get
            {
                int mainGateway = 0;
                if (m_ServerZoneList != null)
                {
                    mainGateway = m_ServerZoneList.ActiveGatewayId;
                }
                if (m_UpdateControl == null)
                {
                    return string.Empty;
                }
                return m_UpdateControl.GetStandbyDataAddr(xyjClient.mResVersion.AppVersionInt, mainGateway);
            }
        }

		public int ActiveServerID
		{
			get
			{
				if (m_ServerZoneList == null)
				{
					return 0;
				}
				return m_ServerZoneList.ActiveSrvId;
			}
			set {
				if (m_ServerZoneList == null)
				{
					return;
				} 
				int srvId = value;
				// A server id of 0 falls back to the first server of the recommended group, then
				// the free group, then the hot group. If all three are empty, 0 is passed through.
				if(srvId == 0){
					ServerInfo serverInfo = GetFirstServerByZoneType((int)ServerZoneList.EZoneListType.ZL_TYPE_RECOMMEND);
					if(serverInfo == null){
						serverInfo = GetFirstServerByZoneType((int)ServerZoneList.EZoneListType.ZL_TYPE_FREE);
					}
					if(serverInfo == null){
						serverInfo = GetFirstServerByZoneType((int)ServerZoneList.EZoneListType.ZL_TYPE_HOT);
					}
					if(serverInfo != null){
						srvId = serverInfo.ServerId;
					}					
				}
				m_ServerZoneList.SetActiveServer(srvId); 
				StreamingLoader.SetAssetbundlePath();  //需要放在GW更新ip后
				// The chosen id is persisted under the key that LoadServerList reads back.
				PlayerPrefs.SetInt("T3SS.SERVERID", srvId);
				PlayerPrefs.Save();
			}
		}

		public string ActiveSrvName
		{
			get
			{
				if (m_ServerZoneList == null)
				{
					return string.Empty;
				}
				return m_ServerZoneList.ActiveSrvName;
			}
		}

		/// ///////////////////////////////////////////
		/// External interface function
		/// ///////////////////////////////////////////
		public int GetDataVersionById(int srvId)
		{
			// Returns -1 when either document is missing or the id is unknown. Otherwise it
			// resolves the server's own gateway, not the active one.
			if (m_UpdateControl == null || m_ServerZoneList == null)
			{
				return -1;
			}
			ServerInfo si = m_ServerZoneList.GetServerInfoById(srvId);
			if (si == null)
			{
				return -1;
			}
			return m_UpdateControl.GetDataVersionBygwId(xyjClient.mResVersion.AppVersionInt, si.GatewayId);
		}

		public string GetServerNameByID(int id)
		{
			if (m_ServerZoneList == null)
			{
				return string.Empty;
			}
			return m_ServerZoneList.GetServerNameById(id);
		}

		public int GetServerStateByID(int id)
		{
			if (m_ServerZoneList == null)
			{
				return 0;
			}
			return m_ServerZoneList.GetServerStateById(id);
		}

		public ServerInfo GetServerInfoByID(int serverID)
		{
			if (m_ServerZoneList == null)
			{
				return null;
			}
			return m_ServerZoneList.GetServerInfoById(serverID);
		}

		public ServerInfo GetServerInfoByGWID(int gwId)
		{
			if (m_ServerZoneList == null)
			{
				return null;
			}
			return m_ServerZoneList.GetServerInfoByGWId(gwId);
		}

		public string GetServerNameByGWID(int gwId)
		{
			if (m_ServerZoneList == null)
			{
				return null;
			}
			return m_ServerZoneList.GetServerNameByGWID(gwId);
		}

		public string GetCouldDataAddr()
		{
			if (m_ServerZoneList == null)
			{
				return string.Empty;
			}
			return m_ServerZoneList.m_CloudDataAddr;
		}

		public string GetNewAnnouceURL()
		{
			// NewsAddr fills {0} of the configured template. The query carries the app version,
			// channel id, a fixed key "0", a fixed device "android", and the stored resource
			// version (0 when unset). The four URL builders below differ only in the template they
			// use.
			string url = string.Format (xyjClient.LoginCfg.AnnouceURL, NewsAddr);
			int resverValue = PlayerPrefs.GetInt(SystemSettingInfo.GetResVersionName());
			string param = string.Format("cv={0}&chid={1}&key={2}&device={3}&dv={4}",
			                             xyjClient.mResVersion.AppVersionInt, xyjClient.mADIDConfg.CHID, "0","android", resverValue);
			return string.Format ("{0}?{1}", url, param);  
		}

		public string GetNewUpdateLogURL()
		{
			string url = string.Format (xyjClient.LoginCfg.UpdateLogURL, NewsAddr);
			int resverValue = PlayerPrefs.GetInt(SystemSettingInfo.GetResVersionName());
			string param = string.Format("cv={0}&chid={1}&key={2}&device={3}&dv={4}",
			                             xyjClient.mResVersion.AppVersionInt, xyjClient.mADIDConfg.CHID, "0","android", resverValue);
			return string.Format ("{0}?{1}", url, param); 
		}

		public string GetNewLoginNoticeURL()
		{
			string url = string.Format (xyjClient.LoginCfg.LoginNoticeURL, NewsAddr);
			int resverValue = PlayerPrefs.GetInt(SystemSettingInfo.GetResVersionName());
			string param = string.Format("cv={0}&chid={1}&key={2}&device={3}&dv={4}",
			                             xyjClient.mResVersion.AppVersionInt, xyjClient.mADIDConfg.CHID, "0","android", resverValue);
			return string.Format ("{0}?{1}", url, param); 
		}

		public string GetNewVipNoticeURL()
		{
			string url = string.Format (xyjClient.LoginCfg.VipNoticeURL, NewsAddr);
			int resverValue = PlayerPrefs.GetInt(SystemSettingInfo.GetResVersionName());
			string param = string.Format("cv={0}&chid={1}&key={2}&device={3}&dv={4}",
			                             xyjClient.mResVersion.AppVersionInt, xyjClient.mADIDConfg.CHID, "0","android", resverValue);
			return string.Format ("{0}?{1}", url, param);
		}

		public string GetLoginTipsUrl()
		{
			string url = string.Format (xyjClient.LoginCfg.LoginTipsURL, NewsAddr);
			int resverValue = PlayerPrefs.GetInt(SystemSettingInfo.GetResVersionName());
			string param = string.Format("cv={0}&chid={1}&key={2}&device={3}&dv={4}",
			                             xyjClient.mResVersion.AppVersionInt, xyjClient.mADIDConfg.CHID, "0","android", resverValue);
			return string.Format ("{0}?{1}", url, param);
		}

		public bool IsIDcheckOpen()
		{
			if (m_UpdateControl == null || m_UpdateControl.m_PublicInfo == null) {
				return false;
			}

			// Bit 0 of ControlCode enables the ID check and bit 1 disables sheet files. Example:
			// ControlCode 3 sets both, and 2 sets only the second.
			return (m_UpdateControl.m_PublicInfo.ControlCode & 0x1) == 1 ? true : false;
		}

		public bool IsDisableSheetFile()
		{
			if (m_UpdateControl == null || m_UpdateControl.m_PublicInfo == null) {
				return false;
			}

			return ((m_UpdateControl.m_PublicInfo.ControlCode & 0x2) >> 1) == 1 ? true : false;
		}

		void UpdateZoneList ()
		{
			if (m_ServerZoneList == null || m_UpdateControl == null) {
				return ;
			}
			// The zone type to hide is chosen from update control by channel and app version,
			// which is why this step needs both documents.
			ServerZoneList.EZoneListType zoneType = m_UpdateControl.HideZoneTypeByCV (xyjClient.mADIDConfg.CHID, xyjClient.mResVersion.AppVersionInt);
			m_ServerZoneList.UpdateZoneList (zoneType);
		}

		void UpdateMyServers ()
		{
			if (m_ServerZoneList == null) {
				return ;
			}

			m_ServerZoneList.UpdateMyServers(GetHaveCharSerId());
		}

		void UpdateRecommendedServers ()
		{
			if (m_ServerZoneList == null) {
				return ;
			}
			m_ServerZoneList.UpdateRecommendedServers();
		}

		/// <summary>
		/// Builds a new list on each call, leaving out null zones and the "myself" group, so
		/// indices refer to this filtered list and not to m_ZoneList.
		/// </summary>
		public List<ZoneInfo> GetZoneInfoList()
		{
			if(m_ServerZoneList == null){
				return null;
			}

			List<ZoneInfo> zoneList = new List<ZoneInfo> ();
			for (int i = 0; i < m_ServerZoneList.m_ZoneList.Count; i++) {
				if (m_ServerZoneList.m_ZoneList [i] == null || m_ServerZoneList.m_ZoneList [i].ZoneType == (int)ServerZoneList.EZoneListType.ZL_TYPE_MYSELF) {
					continue;
				}
				zoneList.Add (m_ServerZoneList.m_ZoneList [i]);
			}
			return zoneList;
		}

		/// <summary>
		/// Returns the position of the first recommended zone in the filtered list, or 0 when none
		/// exists, which cannot be told apart from a match at index 0.
		/// </summary>
		public int GetRecommondIndex ()
		{
			List<ZoneInfo> zoneList = GetZoneInfoList ();
			for (int i = 0; i < zoneList.Count; i++) {
				if (zoneList [i] == null) {
					continue;
				}
				if (zoneList [i].ZoneType == (int)ServerZoneList.EZoneListType.ZL_TYPE_RECOMMEND) {
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// 按区域获取服务器列表
		/// </summary>
		/// <returns>The server list of the zone.</returns>
		public List<ServerInfo> GetServerInfoListByZoneId(int zoneId)
		{
			if (m_ServerZoneList == null) {
				return null;
			}
			return m_ServerZoneList.GetServerInfoListByZoneId(zoneId);
		}
		public int GetZoneTypeById(int zoneId)
		{
			if (m_ServerZoneList == null) {
				return -1;
			} 
			return m_ServerZoneList.GetZoneTypeByZoneId(zoneId);
		}

		/// <summary>
		/// 获取每个分组的第一个区
		/// </summary>
		/// <param name="zonType">Zon type.</param>
		public List<ServerInfo> GetFirstListByZoneType(int zonType)
		{
			if (m_ServerZoneList == null) {
				return null;
			}
			return m_ServerZoneList.GetFirstListByZoneType(zonType);
		}

		/// <summary>
		/// 获取最近登录区的区id，没有则返回推荐区的区域id
		/// </summary>
		/// <returns>The first zone identifier.</returns>
		public int GetFirstZoneId ()
		{
			if (m_ServerZoneList == null) {
				return 0;
			}
			return m_ServerZoneList.GetFirstZoneId();
		}

		//获取每个分组的第一个服务器
		public ServerInfo GetFirstServerByZoneType(int zonType)
		{
			if (m_ServerZoneList == null) {
				return null;
			}
			return m_ServerZoneList.GetFirstServerByZoneType(zonType);
		}

        //获取服务器列表
        public void RequestServerList(string httpHost, int version)
        {
            Debug.Log(httpHost);
            if (string.IsNullOrEmpty(httpHost))
            {
                Debug.LogWarning("ip == null");
                return;
            }

            // The local fallback path takes the last URL segment. Example: ".../list/s.xml"
            // becomes "serverlist/s.xml". With no '/' past index 0, the default path stays.
            int xmlNameIndex = httpHost.LastIndexOf('/');
            if (xmlNameIndex > 0)
            {
                string xmlName = httpHost.Substring(xmlNameIndex + 1);
                m_SrvListXmlPath = string.Format("serverlist/{0}", xmlName);
            }

			// The timeout is 10000 when no NetConfig is set, and the response is handled by
			// OnServerListResponse.
			int timeOut = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpSvlTimeout : 10000;
			PlatformManger.instance.EventNodeCollectionFunc((int)LBSceneEventType.LOAD_SERVERLIST_START,0,"StartLoadSeverList");
			HttpAccessorManager.GetInstance().StartRequestGet(httpHost, OnServerListResponse, timeOut, true, null);
        }

        void LoadSysSrvListCfg(WWW asset)
        {
            // An unfinished or null request is ignored. Download errors show the URL with the
            // error, and empty text does nothing.
            if (asset == null || !asset.isDone)
            {
                return;
            }

            try
            {
                if (!string.IsNullOrEmpty(asset.error))
                {
                    string error = asset.url + " " + asset.error;
                    Debug.LogError("OnServerListCml " + error);
                    SystemMessageBox.ShowCancel("Load ServerList Error", error, "Cancel", null);
                    return;
                }

                if (!string.IsNullOrEmpty(asset.text))
                {
                    if (!this.LoadServerList(asset.text))
                    {
                        SystemMessageBox.ShowCancel("Load ServerList Error", asset.text, "Cancel", null);
                    }
                }
            }catch(Exception e)
            {
                Debug.LogWarning(e.ToString());
                SystemMessageBox.ShowCancel("Load ServerList Error", e.ToString(), "Cancel", null);
            }
        }

        public void OnServerListResponse(string response)
        {
            ClientCommon.Log("OnServerListResponse==++++++++++++++++++++++++++++++++=" + response);
			// There are three tiers: the fresh response, then the last good text cached in
			// PlayerPrefs, then the bundled config loaded asynchronously into LoadSysSrvListCfg.
			bool result = this.LoadServerList (response);
			if(!result)
			{
				response = PlayerPrefs.GetString("serverlist");
				result = this.LoadServerList (response);
				Debug.LogWarning("response :" + response);
			}


			if (!result) {
				UpdateTool.instance.LoadSysteamCfg (this.LoadSysSrvListCfg, m_SrvListXmlPath);
			}
        }

		//获取控制信息
		public void RequestUpdateControl(string httpHost, int version)
		{
			Debug.Log(httpHost);
			if (string.IsNullOrEmpty(httpHost))
			{
				Debug.LogWarning("ip == null");
				return;
			}

			// Same path derivation as RequestServerList, here for the update-control fallback
			// file.
			int xmlNameIndex = httpHost.LastIndexOf('/');
			if (xmlNameIndex > 0)
			{
				string xmlName = httpHost.Substring(xmlNameIndex + 1);
				m_UpdateXmlPath = string.Format("serverlist/{0}", xmlName);
			}
			PlatformManger.instance.EventNodeCollectionFunc((int)LBSceneEventType.LOAD_UPDATECONTROL_START,0,"UpdataControlXml");
			int timeOut = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpSvlTimeout : 10000;
			HttpAccessorManager.GetInstance().StartRequestGet(httpHost, OnUpdateControlResponse, timeOut, true, null);
		}

		void LoadSysUpdateCfg(WWW asset)
		{
			if (asset == null || !asset.isDone)
			{
				return;
			}

			try
			{
				if (!string.IsNullOrEmpty(asset.error))
				{
					string error = asset.url + " " + asset.error;
					Debug.LogError("update control " + error);
					SystemMessageBox.ShowCancel("Load update control Error", error, "Cancel", null);
					return;
				}

				if (!string.IsNullOrEmpty(asset.text))
				{
					if (!this.LoadUpdateControl(asset.text))
					{
						SystemMessageBox.ShowCancel("Load update control Error", asset.text, "Cancel", null);
					}
				}
			}catch(Exception e)
			{
				Debug.LogWarning(e.ToString());
				SystemMessageBox.ShowCancel("Load update control Error", e.ToString(), "Cancel", null);
			}
		}

		public void OnUpdateControlResponse(string response)
		{
			ClientCommon.Log("OnUpdateControlResponse==++++++++++++++++++++++++++++++++=" + response);
			// Uses the same three-tier fallback as OnServerListResponse, with the cached
			// "updatecontrol" text and then the bundled file through LoadSysUpdateCfg.
			bool result = this.LoadUpdateControl(response);
			if(!result)
			{
				response = PlayerPrefs.GetString("updatecontrol");
				result = this.LoadUpdateControl(response);
				Debug.LogWarning("updatecontrol response :" + response);
			}
				
			if (!result) {
                UpdateTool.instance.LoadSysteamCfg(this.LoadSysUpdateCfg, m_UpdateXmlPath);
			}
		}
    }
}
