/*
 * Plain configuration data classes: server grouping and list URLs, resource version numbers,
 * per-channel feature flags, charge items, sharing settings, login-scene placement, device limits,
 * login endpoints and common item rules. Only ResVersion computes anything, and it combines its
 * four numbers into one integer and a dotted string. Fields without initializers, including every
 * list, start as null or zero until filled by whoever loads the configuration.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// Defaults give groups of 30, pages of 15 and descending order for both groups and shards.
    /// </summary>
    public class SrvGroupSetting
    {
        public int GroupLength = 30;
        public int PageShards = 15;
        public bool GroupSortDegressive = true;
        public bool ShardSortDegressive = true;
        public int nMaxOldSrd = 1000;
    }

    public class SrvListSetting
    {
        public string SrvListUrl;
        public string UpdateControlUrl;
    }

    public class ResVersion
    {
        public int Major = 1;
        public int Minor = 0;
        public int Binary = 0;
        public int Resource = 0;
        public string Release = string.Empty;

        public int ResVersionInt
        {
            get
            {
                return this.Major * 10000000 + this.Minor * 100000 +
                    this.Binary * 1000 + this.Resource;
            }
        }

        public string ResVersionTxt
        {
            get
            {
                return string.Format("{0}.{1}.{2}.{3}", this.Major, this.Minor, this.Binary, this.Resource);
            }
        }

        /// <summary>
        /// Taken from the platform bundle version, not from the fields above, so the app and
        /// resource versions can differ.
        /// </summary>
        public int AppVersionInt
        {
            get
            {
                return PlatformSysInfo.GetBundleVersionToInt();
            }
        }

        public string AppVersionTxt
        {
            get
            {
                return PlatformSysInfo.GetBundleVersion();
            }
        }
    }

    /// <summary>
    /// The three boolean flags default to false, while LKUser, PayFromLK, ShowExitMsg and VoiceChat
    /// default to true and Lang defaults to "zh-CN".
    /// </summary>
    public class ADIDConfg
    {
        public bool ShowUserCenter; //是否显示热区(个人中心的tab)
        public bool ShowChangeAccount; //是否显示切换账号
        public bool ShowChargeUI; //是否显示充值界面
        public bool ShowLoading;
        public string ADID = string.Empty;
        public string CHID = string.Empty;
        public string GameID = string.Empty;
        public string ProductList = string.Empty;
        public bool LKUser = true;
        public bool PayFromLK = true;
        public bool ShowExitMsg = true;
        public string NotifyURL = string.Empty;
        public string Lang = "zh-CN";
        public string WXAppId = string.Empty;
        public string BBS = string.Empty;
        public string FBURL = string.Empty;
        public string WeixinCode=string.Empty;
        public string QQGroup = string.Empty;
        public string ShowPop = string.Empty;
        public bool VoiceChat = true;
    }

    public class DiffControlList
    {
        /// <summary>
        /// Null unless assigned; code that reads it must handle a missing list.
        /// </summary>
        public List<DiffControl> mDiffControllList;
    }

    /// <summary>
    /// One set of feature toggles per CHID value; every flag defaults to false.
    /// </summary>
    public class DiffControl
    {
        public string CHID;
        public bool Cancellation;
        public bool Share;
        public bool Task;
        public bool Give;
        public bool Invitation;
        public bool Member;
        public bool Friend;
        public bool ExemptionClause;
        public bool Loading;
        public bool GM;
        public bool MallTab;
        public bool LoginAccount;
        public bool UnRegist;
        public bool Recharge;
        public bool NewServerSevenDay;
        public bool ChatVoice;
        public bool Community;
        public bool ShareBattle;
    }

    /// <summary>
    /// Name defaults to the in-game currency label; the numeric amounts and Id start at zero.
    /// </summary>
    public class ChargeInfo
    {
        public string Name = "元宝";
        public int BlueDiamond = 0;
        public int RMB = 0;
        public string Code = string.Empty;
        public string BICode = string.Empty;
        public string Feename = string.Empty; //货币名称，显示在充值界面上
        public string Info;
        public string ChargeDesc;
        public string DouDou;
        public string SheetName;
        public int Number;
        public int Tag;
        public string AttachCode;
        public UInt32 Id = 0;
        public string IconName;
    }

    public class TWChargeInfo
    {
        public string productName;
        public string productDes;
    }

    /// <summary>
    /// ContactCfg is declared here as a nested type, but only ShareCfg is held as a field.
    /// </summary>
    public class PlatFormCfg
    {
        public class ShareCfg
        {
            public string Url = string.Empty;
            public string Title = string.Empty;
            public string Desc = string.Empty;
            public string Icon = string.Empty;
            public string WxAppId = string.Empty;
        }

        //联系方式 
        public class ContactCfg
        {
            public string Weixin = string.Empty;
            public string QQGroup = string.Empty;
            public string BBS = string.Empty;
            public string TWBH = string.Empty;
            public string FBURL = string.Empty;
        }

        public ShareCfg mShareCfg;
    }

    public class AvatarSetting
    {
        public int CommonStateId;
    }

    public class ZipFileInfo
    {
        /// <summary>
        /// Default type is 9; ZipFile and UnZipFile pair each archive with its extracted name.
        /// </summary>
        public int ZipFileType = 9;   //解压文件的类型
        public string ZipFile = string.Empty;    //zip文件名称
        public string UnZipFile = string.Empty;   //解压文件名称
    }

    public class StaticConfigSetting
    {
        public uint DonwLoadCudeOn = 0;
        /// <summary>
        /// Defaults to one download at a time.
        /// </summary>
        public int MaxDownloadCount = 1; 

        public string InstallBack = string.Empty;
        public string InstallBackPath = string.Empty;
        public string LoadingBack = string.Empty;
        public string InstallLogoSpName = string.Empty;
        public string InstallLogoAtlas = string.Empty;
        public string DungeonBack = string.Empty;
        public string AraneBack = string.Empty;
        public string ClimbBack = string.Empty;
        public string FieldBack = string.Empty;
        public string TeamBack = string.Empty;
        public List<ZipFileInfo> mZipFileList;
        public string WPLogo = string.Empty; 
        public string AndroidLogo = string.Empty;
        public string IosLogo = string.Empty;
        public string Client = string.Empty;
        public string Resource = string.Empty;

        /// <summary>
        /// Defaults to forcing the update prompt, and UseUM defaults to statistics being on.
        /// </summary>
        public bool MustUpdate = true;   //强制提示更新新版本

        public bool UseUM = true;  //是否开启统计

        public string UnZipFolder = string.Empty;   //解压文件路径
    }

    public class ObjState
    {
        public string ObjName = string.Empty;
        public bool IsActive = true;
    }

    public class PlayerSize
    {
        public string Size = string.Empty;
    }

    /// <summary>
    /// The login, character-creation and character-selection scenes each use the same
    /// LoginSceneInfo shape.
    /// </summary>
    public class LoginSceneSetting
    {
        public class LoginSceneInfo
        {
            public bool SceneEnable;   //是否可用
            public string SceneName;   //场景名

            /// <summary>
            /// Camera and player transforms are stored as separate X, Y and Z floats for position
            /// and rotation, rather than as vectors.
            /// </summary>
            public float CamPosX;
            public float CamPosY;
            public float CamPosZ;       //camera position
            public float CamRotX;
            public float CamRotY;
            public float CamRotZ;           //camera rotation

            public float PlayerPosX;
            public float PlayerPosY;
            public float PlayerPosZ;    //player position
            public float PlayerRotX;
            public float PlayerRotY;
            public float PlayerRotZ;        //player rotation

            /// <summary>
            /// Both lists are null unless populated. ObjStates pairs an object name with whether it
            /// should be active.
            /// </summary>
            public List<ObjState> ObjStates;
            public List<PlayerSize> PlayerSizeList;
        }

        public LoginSceneInfo LoginScene;   //登录场景
        public LoginSceneInfo CreateScene;  //创角场景
        public LoginSceneInfo SelectScene;  //角色选择场景
    }

    /// <summary>
    /// No defaults: the version string is null and Memory is zero until set.
    /// </summary>
    public class DeviceLimitSetting
    {
        public string OSVersion;
        public int Memory;
        public List<string> BanOSVersion;
        public List<string> BanDeviceModel;
    }

    //登录信息设置
    public class LoginConfig
    {
        public string LoginURL = string.Empty;
        public string RegisterURL = string.Empty;
        public string QuickRegisterURL = string.Empty;
        public string AnnouceURL = string.Empty;
        public string UpdateLogURL = string.Empty;
        public string LoginNoticeURL = string.Empty;
        public string VipNoticeURL = string.Empty;
        public string LoginTipsURL = string.Empty;
        public string MyServerURL = string.Empty;
        /// <summary>
        /// These defaults are templates whose {0} takes a host, suitable for string.Format. The
        /// URLs above them default to empty.
        /// </summary>
        public string CreateCharURL = "http://{0}/login/create_role.php";
        public string DeleteCharURL = "http://{0}/login/delete_role.php";
        public string CancelDeleteCharURL = "http://{0}/login/create_role.php";
        public string EnterGameURL = "http://{0}/login/join_shard.php";
        public string RandomNameURL = "http://{0}/login/random_name.php";
    }

    //公共逻辑表
    public class CommonLogicConfig
    {
        /// <summary>
        /// Counts default to zero and sheet IDs to empty.
        /// </summary>
        public int ChangeJobItemCount;
        public int GoldenBagRequireItemCount;
        public string ChangeJobItemSheetID = string.Empty;
        public string GoldenBagItemSheetID = string.Empty;
    }
}
