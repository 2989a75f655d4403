/*
 * Holds the details of one player that a player menu acts on, plus the menu entries loaded from
 * configuration. InitInfo overwrites the player fields and caches the friend relation from
 * FriendManager. The properties and GetCampInfo expose these values. Init registers
 * LoadPlayMenuConfig as the loader for the "menu_function" config. The loader parses the icon size
 * and the menu entries from XML into a list sorted by Slot, and GetIconString uses that icon size.
 * The static IsMenuOnShow lets OnPlayerMove close an open menu. CChatSyncInfo is a lazily created
 * shared record whose id and team fields are written to the bit stream only from version 1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// One menu entry parsed from a MunuFunction element. Attributes that are absent keep their
    /// default values.
    /// </summary>
    public class PlayMenuInfo
    {
        public int Slot;
        public string FunctionStr;
        public string Atlas;
        public string Sprite1;
        public string Sprite2;
        public TClickMenu Type;
    }
    public class PlayerMenuManager : Singleton<PlayerMenuManager>
    {

        /// <summary>
        /// When true, OnPlayerMove closes the player menu window.
        /// </summary>
        public static bool IsMenuOnShow = false;


        /// <summary>
        /// Overwrites every player field except the chat title and short id. The friend lookup
        /// comes last because it reads PlayerId, which is set first.
        /// </summary>
        public void InitInfo(ulong playerId, string name = "", ushort teamid = 0, int power = 0, string guildName = "", int camp = 0, ERole role = Common.ERole.unknown, ESex sex = ESex.NoSex, int level = 0, bool isOnLine = true, string headName = "")
        {
            PlayerId = playerId;
            PlayerName = name;
            TeamId = teamid;
            Power = power;
            GuildName = guildName;
            Camp = camp;
            Role = role;
            Sex = sex;
            Level = level;
            mIsOnLine = isOnLine;
            mHeadName = headName;
            mFriendType = FriendManager.GetInstance().IsFriendOrBlackOrLast(PlayerId);
        }

        public bool IsOnLine
        {
            get { return mIsOnLine; }
        }

        /// <summary>
        /// Asked of FriendManager on every read, unlike mFriendType, which is cached by InitInfo.
        /// </summary>
        public bool IsFriend
        {
            get { return FriendManager.GetInstance().IsFriend(mFullId); }
        }


        /// <summary>
        /// Comes from GameClient, not from the fields set by InitInfo.
        /// </summary>
        public global::CharSummary CharSummary
        {
            get { return GameClient.GetInstance().GetSelectChar(); }
        }


        public ulong PlayerId
        {
            get { return mFullId; }
            set { mFullId = value; }
        }
        public string PlayerName
        {
            get { return mPlayerName; }
            set { mPlayerName = value; }
        }

        public int Level
        {
            get { return mLevel; }
            set { mLevel = value; }
        }

        public string ChatTiTle
        {
            get { return mChatTitle; }
            set { mChatTitle = value; }
        }
        public ushort TeamId
        {
            get { return mTeamId; }
            set { mTeamId = value; }
        }

        #region 玩家简洁ID
        /// <summary>
        /// 玩家简洁Id
        /// </summary>
        public uint ShortId
        {
            get { return mShortId; }
            set { mShortId = value; }
        }
        #endregion
        public int Power
        {
            get { return mPower; }
            set { mPower = value; }
        }
        public int Camp
        {
            get { return mCamp; }
            set { mCamp = value; }
        }
        public string GetCampInfo()
        {
            int id = Camp;
            // Only camps 1 to 4 have their own string. For example, camp 3 reads "SSCamp3", while
            // 0, negatives and 5 or above read "Non".
            if (id <= 0 || id >= 5)
            {
                id = 0;
            }
            string matchValue = id == 0 ? "Non" : "SSCamp" + id;
            return GalsaTix.StringManagerParser.instance().GetStaticStringVal(matchValue);
        }

        public string GuildName
        {
            get { return mGuildName; }
            set { mGuildName = value; }
        }

        public ERole Role
        {
            get { return mRole; }
            set { mRole = value; }
        }

        public string HeadName
        {
            get { return mHeadName; }
            set { mHeadName = value; }
        }

        public ESex Sex
        {
            get { return mSex; }
            set { mSex = value; }
        }

        public List<PlayMenuInfo> GetMenuInfo()
        {
            return mPlayMenuInfoList;
        }

        public string GetIconString(string atlas, string Sprite)
        {
            // Icon size comes from the IconSize element and stays 0 until the config loads. With
            // size 24 by 24, atlas A and sprite B, the result is "<I=1,24,24>#A:B</I>" followed by
            // two spaces.
            return string.Format("<I=1,{0},{1}>#{2}:{3}</I>  ", mIconWidth, mIconHeight, atlas, Sprite);
        }

        #region ExChatSpecail

        /// <summary>  
        /// 排序比较函数  
        /// </summary>  
        private int Compare(PlayMenuInfo a, PlayMenuInfo b)
        {
            if (a.Slot > b.Slot)
            {
                return 1;
            }
            else if (a.Slot < b.Slot)
            {
                return -1;
            }
            return 0;
        }


        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
           
            // Only the player id is reset here. The XML is parsed later, when the config loader
            // invokes LoadPlayMenuConfig.
            mFullId = 0;
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMenuFunction, "menu_function"
                , new ConfigLoaderManager.LoadDelegate(LoadPlayMenuConfig), null);
        }
        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            // Resets only the id and name. Every other player field keeps its last value until the
            // next InitInfo.
            mFullId = 0;
            mPlayerName = string.Empty;
        }

        /// <summary>
        /// 角色移动时处理
        /// </summary>
        public void OnPlayerMove()
        {
            if (IsMenuOnShow)
            {
                GameUIManager.instance.CloseWindowToRollback("player_menu_panel");
            }
        }

    
        /// <summary>
        /// 返回角色ID高位
        /// </summary>
        /// <returns></returns>
        public uint GetShortId()
        {
            // Shifting by 24 and casting to uint keeps bits 24 to 55 of the id. For example,
            // 0x0000000102000000 gives 0x102, which is 258.
            return (uint)(mFullId >> 24);
        }

        /// <summary>
        /// 加载配置的数据
        /// </summary>
        /// <param name="xmlText"></param>
        private void LoadPlayMenuConfig(string xmlText)
        {

            // Reloading replaces the entries instead of appending to the old ones.
            if (mPlayMenuInfoList != null)
            {
                mPlayMenuInfoList.Clear();
            }
            else
            {
                mPlayMenuInfoList = new List<PlayMenuInfo>();
            }
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            if (reader == null)
            {
                return;
            }
            while (reader.Read())
            {
                // 属性Attribute是否存在  
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "IconSize")
                {
                    if (reader.HasAttributes)
                    {
                        try
                        {
                            // Width and Height share one try block, so a bad Width skips Height
                            // and leaves it at its earlier value.
                            if (reader.GetAttribute("Width") != null)
                            {
                                mIconWidth = Convert.ToInt32(reader.GetAttribute("Width"));
                            }
                            if (reader.GetAttribute("Height") != null)
                            {
                                mIconHeight = Convert.ToInt32(reader.GetAttribute("Height"));
                            }

                        }
                        catch (System.Exception ex)
                        {
                            DebugLog.LogException(ex.Message.ToString());
                        }
                    }
                }
                else if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "MunuFunction")
                {
                    PlayMenuInfo menuInfo = new PlayMenuInfo();
                    if (reader.HasAttributes)
                    {
                        if (reader.GetAttribute("Slot") != null)
                        {
                            try
                            {
                                // A Slot that does not parse is logged and left at 0, which sorts
                                // the entry ahead of any positive slot.
                                menuInfo.Slot = Convert.ToInt32(reader.GetAttribute("Slot"));
                            }
                            catch (System.Exception ex)
                            {
                                DebugLog.LogException(ex.Message.ToString());
                            }
                        }
                        if (reader.GetAttribute("FunctionStr") != null)
                        {
                            menuInfo.FunctionStr = reader.GetAttribute("FunctionStr");
                        }
                        if (reader.GetAttribute("Atlas") != null)
                        {
                            menuInfo.Atlas = reader.GetAttribute("Atlas");
                        }
                        if (reader.GetAttribute("Sprite1") != null)
                        {
                            menuInfo.Sprite1 = reader.GetAttribute("Sprite1");
                        }
                        if (reader.GetAttribute("Sprite2") != null)
                        {
                            menuInfo.Sprite2 = reader.GetAttribute("Sprite2");
                        }
                        if (reader.GetAttribute("Type") != null)
                        {
                            try
                            {
                                // Any integer is cast to TClickMenu without checking that it names
                                // a defined member.
                                menuInfo.Type = (TClickMenu)Convert.ToInt32(reader.GetAttribute("Type"));
                            }
                            catch (System.Exception ex)
                            {
                                DebugLog.LogException(ex.Message.ToString());
                            }
                        }
                    }
                    // Added even when the element has no attributes, so a bare element becomes an
                    // entry with all defaults.
                    mPlayMenuInfoList.Add(menuInfo);
                }
            }
            reader.Close();
            // Sorted after parsing, so GetMenuInfo returns entries in ascending Slot order.
            mPlayMenuInfoList.Sort(this.Compare);
        }




        #endregion
        private ulong mFullId;
        private string mPlayerName = string.Empty;
        private string mChatTitle = string.Empty;
        private ushort mTeamId;

        private uint mShortId;

        private string mGuildName = string.Empty;

        private float mIconWidth;
        private float mIconHeight;

        private int mPower;
        private int mCamp;

        /// <summary>
        /// Friend, blacklist or recent relation code, fetched once in InitInfo.
        /// </summary>
        public int mFriendType; // 好友关系 

        private ERole mRole;
        private ESex mSex = ESex.NoSex;
        private string mHeadName = string.Empty;
        private int mLevel;
        private bool mIsOnLine = true;

        /// <summary>
        /// Created up front so GetMenuInfo returns an empty list, not null, before the config
        /// loads.
        /// </summary>
        private List<PlayMenuInfo> mPlayMenuInfoList = new List<PlayMenuInfo>();
       
    }

    //聊天同步信息
    public class CChatSyncInfo
    {
        //////////////////////////////////////////////////////////////////////////
        //聊天同步信息
        private static CChatSyncInfo mChaterSyncInfo = null;

        public byte version;
        public ulong id ;
        public ushort teamId ;

        //////////////////////////////////////////////////////////////////////////
        public CChatSyncInfo()
        {
            version = 0;
            id = 0;
            teamId = 0;
        }

        /// <summary>
        /// The shared instance is created on first access and reused after that.
        /// </summary>
        public static CChatSyncInfo ChaterSyncInfo
        {
            get
            {
                if (mChaterSyncInfo == null)
                {
                    mChaterSyncInfo = new CChatSyncInfo();
                }
                return mChaterSyncInfo;
            }
        }
        /// <summary>
        /// The version byte goes first. The id and team id follow only when the version is 1 or
        /// higher, so at version 0 they are not touched. A null stream leaves every field as it is.
        /// </summary>
        public void Serial(ref ZenraLix.BitMemStream impulse)
        {
            if (impulse == null)
                return;

            impulse.Serial(ref version);

            if (version >= 1)
            {
                impulse.SerialUInt64(ref id);
                impulse.Serial(ref teamId);
            }
        }
    }
}
