/*
 * Talks to HTTP services that store per-device account data, keyed by a game id and a device id
 * held in two shared fields. Uploads put a protobuf PBDevicePrivateInfo, and optionally a
 * system-info message, into a form carrying an MD5 check value from GetSecurityForm, and send it
 * through HttpAccessorManager. downloadPrivateData fetches protobuf bytes that
 * OnDownloadPrivateData hands to AccountPrefs. DownloadPrivateDataEx queries a web API whose JSON
 * reply becomes a list of account names passed to CRoleStatOnGW. downloadPrivateData overwrites
 * the two id fields, changing the URL and check value of later uploads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Common;
using ZentaRix;
using ProtoBuf;
using Assets.Scripts.Logic.Utility;
using System.Security.Cryptography;

//----------------自定义的设备信息已经用户ID对应信息类------------------------//

namespace T3GameClient
{
    /// <summary>
    /// Mirror of the JSON reply read by OnDownloadPriveteDataEx; LitJson fills these fields by
    /// name.
    /// </summary>
    class CDownloadPrivateDataEx
    {
        public string result_code = string.Empty;
        public string passport = string.Empty;

        /// <summary>
        /// Fills pbData.accounts from the comma-separated passport, trimming each name and skipping
        /// empty ones. Returns 2 without changes when the list is null, else 1, even when nothing
        /// is added. Example: result_code "1" and passport "a, b,,c" give a, b and c; an entry of
        /// only spaces is not empty, so it becomes an empty name.
        /// </summary>
        public int LoadPBDeviceInfo(ref PBDevicePrivateInfo pbData)
        {
            if (pbData == null)
            {
                pbData = new PBDevicePrivateInfo();
            }

            if (pbData.accounts == null)
            {
                return 2;
            }

            // Clearing first makes the call replace earlier accounts instead of appending.
            pbData.accounts.Clear();

            string[] accounts = GetPassports();
            int len = 0;
            if (accounts != null)
            {
                len = accounts.Length;
            }

            for (int iIndex = 0; iIndex < len; iIndex++)
            {
                string strValue = accounts[iIndex];
                if (string.IsNullOrEmpty(strValue))
                {
                    continue;
                }

                PBPriAccount pbUser = new PBPriAccount();
                pbUser.user_name = strValue.Trim();
                pbData.accounts.Add(pbUser);
            }

            return 1;
        }

        /// <summary>
        /// Returns null unless result_code is exactly the string "1" and passport is non-empty;
        /// otherwise the raw split, with untrimmed and empty entries kept.
        /// </summary>
        public string[] GetPassports()
        {
            if (this.result_code != "1")
            {
                return null;
            }

            if (string.IsNullOrEmpty(passport))
            {
                return null;
            }

            string[] accounts = passport.Split(',');
            return accounts;
        }

        public void Clear()
        {
            result_code = string.Empty;
            passport = string.Empty;
        }
    }

    class CDownloadGWData
    {
        public class CGWData
        {
            public uint gateway_id = 0;
            public string max_role_name = string.Empty;
            public int max_role_level = 0;
            public int role_count = 0;
        }
        public int code = 0;
        public string msg = string.Empty;
        public List<CGWData> data = null;
    }



    public class PrivateCloudManager:Singleton<PrivateCloudManager>
    {

        /// <summary>
        /// Slots: {0} cloud data address from ServiceManager, {1} game id, {2} device id.
        /// </summary>
        public const string CLOUD_DATA_UPLOAD_URL = "{0}/cloud/upload_pri.php?gameid={1}&udid={2}";
        public const string CLOUD_DATA_DOWNLOAD_URL = "{0}/cloud/download_pri.php?gameid={1}&udid={2}";

        /// <summary>
        /// Fallback timeout, used only when the client settings have no NetConfig.
        /// </summary>
        public const int HTTP_REQUEST_TIME_OUT = 10000;

        public const string CLOUD_DATA_CHECK_SUM = "<CLOUD_DATA_CHECK_SUM>";

        /// <summary>
        /// Field initializers run when the singleton is constructed, so PlatformManger.instance
        /// must be usable by then.
        /// </summary>
        private string m_GameId = PlatformManger.instance.TrueGameId;
        private string m_UDId = SystemInfo.deviceUniqueIdentifier;

        public enum T8864WebAPI
        {
            enNone = 0,
            enGetInfoByMac = 1,
            enGetGWByUserName = 2,            
        };

        /// <summary>
        /// Returns a format string whose query placeholders are still open for the caller: one
        /// slot, the key, for enGetInfoByMac, and three for enGetGWByUserName. Empty when client
        /// settings are missing or for enNone. Example: host "H" with enGetInfoByMac gives
        /// "H/getInfoByMac?mac={0}".
        /// </summary>
        public string GetFormat8864WebURL(T8864WebAPI tAPI)
        {
            if (xyjClient.Setting == null)
            {
                return string.Empty;
            }

            string sRetUrl = string.Empty;
            switch(tAPI)
            {
                
                case T8864WebAPI.enGetInfoByMac:
                    {
                        string strHost = xyjClient.Setting.Web8864APIHost;
                        string strSubFormat = "getInfoByMac?mac={0}";
                        sRetUrl = string.Format("{0}/{1}", strHost, strSubFormat);
                    }
                    break;
                case T8864WebAPI.enGetGWByUserName:
                    {                        
                        string strHost = xyjClient.Setting.Web8864UninAPIHost;
                        string strSubFormat = "getRoleStatOnGateway.php?game_id={0}&user_name={1}&sign={2}";
                        sRetUrl = string.Format("{0}/{1}", strHost, strSubFormat);
                    }
                    break;
                default:
                    sRetUrl = string.Empty;
                    break;
            }
            
            return sRetUrl;
        }
        /**
         * 上传服务的RUL
         */
        public void uploadPrivateData(PBDevicePrivateInfo priData, bool withSystemInfo = false)
        {
            // The form starts with the md5sum field, so the current m_GameId and m_UDId decide the
            // check value.
            WWWForm form = GetSecurityForm();

            MemoryStream ms = new MemoryStream();
            Serializer.Serialize(ms, priData);
            // The field holds the serialized bytes decoded as UTF-8 text and URL-escaped, not the
            // raw bytes.
            form.AddField("device_private", WWW.EscapeURL(System.Text.Encoding.UTF8.GetString(ms.ToArray())));

            if (withSystemInfo)
            {
                // Truncating reuses the stream so system_info holds only the system-info message.
                ms.SetLength(0);
                Serializer.Serialize(ms, GetSystemInfoPB());
                // Builds a second system-info snapshot just for the XML debug log.
                Debug.Log(GenericXmlSerializer.WriteToXmlString(GetSystemInfoPB()));
                form.AddBinaryData("system_info", ms.ToArray());
            }
            ms.Close();

            string url = string.Format(CLOUD_DATA_UPLOAD_URL, Singleton<ServiceManager>.GetInstance().GetCouldDataAddr(),
                m_GameId, m_UDId);
            int nTimeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : HTTP_REQUEST_TIME_OUT;

            // The reply goes to OnUploadPrivateData, with the NetConfig timeout when present.
            HttpAccessorManager.GetInstance().StartRequestGet(url, this.OnUploadPrivateData, nTimeout, false, form);
        }

        /**
         * 上传服务器设备数据（测试用）
         */
        public void UploadDevicePrivateDataTest()
        {
            // Sends the stored private data through a WWW request and spins the calling thread
            // until it finishes; returns at once when there are no account prefs or no private
            // data.
            WWWForm form = GetSecurityForm();

            //首先构造用户信息数据列表
            MemoryStream ms = new MemoryStream();

            string strDeviceJson = string.Empty;

            PBDevicePrivateInfo priEvent = null;
            if (Singleton<LoginManager>.GetInstance().GetAccountPrefs() != null)
            {
                priEvent = Singleton<LoginManager>.GetInstance().GetAccountPrefs().GetPrivateData();
            }

            if (priEvent == null)
            {
                return;
            }

            Serializer.Serialize(ms, priEvent);
            strDeviceJson = WWW.EscapeURL(System.Text.Encoding.UTF8.GetString(ms.ToArray()));
            form.AddField("device_private", strDeviceJson);

            Serializer.Serialize(ms, priEvent);
            form.AddBinaryData("system_info", ms.ToArray());

            string url = string.Format(CLOUD_DATA_UPLOAD_URL, Singleton<ServiceManager>.GetInstance().GetCouldDataAddr(),
                      m_GameId, m_UDId);

            WWW www = new WWW(url, form);

            //必须同步
            while (www.isDone == false)
            {
                ;
            }

            ms.Seek(0, SeekOrigin.Begin);
            ms.SetLength(0);
            ms.Read(www.bytes, 0, www.bytes.Length);

            ms.Close();
        }
        
        /// <summary>
        /// Check value: MD5 of UTF-8(game id + CLOUD_DATA_CHECK_SUM + device id), written as
        /// lowercase hex without separators, 32 characters. Example: BitConverter gives "0A-FF-..."
        /// for bytes 0x0A, 0xFF, which becomes "0aff...".
        /// </summary>
        WWWForm GetSecurityForm()
        {
            //md5(游戏ID+密钥+UDID)
            string strPlaintext = m_GameId + CLOUD_DATA_CHECK_SUM + m_UDId;
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] result = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strPlaintext));
            string strMd5Str = System.BitConverter.ToString(result).ToLower().Replace("-", "");

            WWWForm form = new WWWForm();
            form.AddField("md5sum", strMd5Str);
            return form;
        }



        /**
         * 自定义设备数据回应
         */
        public void OnUploadPrivateData(string response)
        {
            return;
        }

        /**
         * 下载服务器响应设备数据
         */
        public void OnDownloadPrivateData(int code, WWW wwwLoader)
        {
            // A failed request or missing loader is dropped without logging.
            if (code != (int)HttpAccessor.ResponseCode.HTTP_RESPONSE_SUCCESSED || wwwLoader == null)
            {
                return;
            }

            PBDevicePrivateInfo priEvent = null;
            // The stream is closed on both the success and the exception path.
            MemoryStream ms = new MemoryStream(wwwLoader.bytes);
            try
            {
                priEvent = Serializer.Deserialize<PBDevicePrivateInfo>(ms);
                ms.Close();
            }
            catch (System.Exception e)
            {
                DebugLog.LogException(e.Message);
                ms.Close();
                return;
            }

            // With no account prefs the decoded data is dropped.
            AccountPrefs prefs = Singleton<LoginManager>.GetInstance().GetAccountPrefs();

            if (prefs != null)
            {
                prefs.OnDownLoadPrivateData(priEvent);
            }
            return;
        }

        /**
         * 下载服务器设备数据
         */
        public void downloadPrivateData(uint game_id, string key)
        {
            // Stored before GetSecurityForm so the check value matches this game id and key; later
            // uploads also use them.
            m_GameId = game_id.ToString();
            m_UDId = key;

            WWWForm form = GetSecurityForm();
            string url = string.Format(CLOUD_DATA_DOWNLOAD_URL, Singleton<ServiceManager>.GetInstance().GetCouldDataAddr(), game_id, key);

            int nTimeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : HTTP_REQUEST_TIME_OUT;
            // Uses StartRequestGetEx, whose callback takes the response code and the WWW loader.
            HttpAccessorManager.GetInstance().StartRequestGetEx(url, this.OnDownloadPrivateData, nTimeout, false, form);            
        }

        /// <summary>
        /// Each failure step logs and returns: error code, null loader, JSON parse error, null
        /// result; empty text returns without a log. Error times are logged as seconds since 1970.
        /// </summary>
        private void OnDownloadPriveteDataEx(int code, WWW wwwLoader)
        {
            if (code != (int)HttpAccessor.ResponseCode.HTTP_RESPONSE_SUCCESSED)
            {
                DebugLog.LogException("DownLoad Data Error Code:" + code);
                Debug.Log(string.Format("Time:{0},DownLoad Data Error Code:{1}",
                    Common.ClientTime.GetSecondsSince1970().ToString(), code));
                return;
            }

            if (wwwLoader == null)
            {
                DebugLog.LogException("Download Date, www is NULL");                
                return;
            }
            string strDataContent = wwwLoader.text;
            Debug.Log(string.Format("Time:{0},OnDownloadPriveteDataEx text:{1}",
                    Common.ClientTime.GetSecondsSince1970().ToString(), strDataContent));

            if (string.IsNullOrEmpty(strDataContent))
            {
                return;
            }

            CDownloadPrivateDataEx downDataEx = null;
            try
            {
                downDataEx = LitJson.JsonMapper.ToObject<CDownloadPrivateDataEx>(strDataContent);              
            }
            catch (System.Exception e)
            {
                DebugLog.LogException(e.Message);
                return;
            }

            if (downDataEx == null )
            {
                DebugLog.LogException("downDataEx is NULL");                
                return;
            }

            // CRoleStatOnGW receives pbData whatever LoadPBDeviceInfo returned, including when no
            // accounts were added.
            PBDevicePrivateInfo pbData = new PBDevicePrivateInfo();    
            downDataEx.LoadPBDeviceInfo(ref pbData);
            Singleton<CRoleStatOnGW>.GetInstance().StartGetRoleStateOnGW(pbData);
            
        }

        /// <summary>
        /// The key fills the single {0} slot of the getInfoByMac format and no form is sent; the
        /// try block turns a format or request exception into a log entry.
        /// </summary>
        public void DownloadPrivateDataEx(string strKey)
        {
            string webUrl = GetFormat8864WebURL(T8864WebAPI.enGetInfoByMac);
            if (string.IsNullOrEmpty(webUrl))
            {
                return;
            }
            try
            {
                string URL = string.Format(webUrl, strKey);
                Debug.Log(string.Format("Time:{0},DownloadPrivateDataEx Url:{1}",
                    Common.ClientTime.GetSecondsSince1970().ToString(), URL));                

                int nTimeout = xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : HTTP_REQUEST_TIME_OUT;
                HttpAccessorManager.GetInstance().StartRequestGetEx(URL, this.OnDownloadPriveteDataEx, nTimeout, false, null);
            }
            catch (System.Exception e)
            {
                DebugLog.LogException(e.Message);
            }            
        }

        /// <summary>
        /// Snapshot of Unity's SystemInfo, with the deviceType and npotSupport enums cast to int
        /// for the protobuf fields.
        /// </summary>
        public PBClientSystemInfo GetSystemInfoPB()
        {

            PBClientSystemInfo pbInfo = new PBClientSystemInfo
            {
                operating_system = SystemInfo.operatingSystem,
                system_memory_size = SystemInfo.systemMemorySize,
                max_texture_size = SystemInfo.maxTextureSize,
                supported_render_target_count = SystemInfo.supportedRenderTargetCount,
                supports_3d_textures = SystemInfo.supports3DTextures,
                supports_accelerometer = SystemInfo.supportsAccelerometer,
                supports_compute_shaders = SystemInfo.supportsComputeShaders,
                supports_gyroscope = SystemInfo.supportsGyroscope,
                supports_image_effects = SystemInfo.supportsImageEffects,
                supports_instancing = SystemInfo.supportsInstancing,
                supports_location_service = SystemInfo.supportsLocationService,
                supports_render_textures = SystemInfo.supportsRenderTextures,
                supports_shadows = SystemInfo.supportsShadows,
                supports_render_to_cubemap = SystemInfo.supportsRenderToCubemap,
                supports_stencil = SystemInfo.supportsStencil,
                supports_vertex_programs = SystemInfo.supportsVertexPrograms,
                supports_vibration = SystemInfo.supportsVibration,
                device_model = SystemInfo.deviceModel,
                device_name = SystemInfo.deviceName,
                device_type = (int)(SystemInfo.deviceType),
                device_unique_identifier = SystemInfo.deviceUniqueIdentifier,
                graphics_device_name = SystemInfo.graphicsDeviceName,
                graphics_device_vendor = SystemInfo.graphicsDeviceVendor,
                graphics_device_vendor_id = SystemInfo.graphicsDeviceVendorID,
                graphics_device_version = SystemInfo.graphicsDeviceVersion,
                graphics_memory_size = SystemInfo.graphicsMemorySize,
                graphics_pixel_fillrate = SystemInfo.graphicsPixelFillrate,
                graphics_device_id = SystemInfo.graphicsDeviceID,
                graphics_shader_level = SystemInfo.graphicsShaderLevel,
                processor_count = SystemInfo.processorCount,
                processor_type = SystemInfo.processorType,
                npot_support = (int)SystemInfo.npotSupport,
            };

            return pbInfo;
        }
    }
} // End of namespace T3GameClient
