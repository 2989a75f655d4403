/*
 * Keeps the client's cached copy of the player's guild and feeds it to the UI. Init registers XML
 * config loaders and two client-event handlers; the handlers send join requests through MsgGuild.
 * Each Dispose method takes a server response or notice and writes its data into the shared
 * fields: summary, detail, member list, own member, building, skills, boss, applicant and apply
 * lists. It then raises a ClientEventManager event, often with the response attached, so listeners
 * read fresh state. Query helpers combine these fields with the loaded m_GuildConfig, so their
 * answers depend on both having arrived. ClearMyGuildInfo resets the guild-specific state when the
 * player leaves, is kicked, or the guild is destroyed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using T3GameClient;
using Common;
using ZentaRix;
using LorvoNor;
/// <summary>
/// Reached as Singleton&lt;GuildManager&gt;.GetInstance(); several helpers below read their data
/// through that instance instead of through this.
/// </summary>
public class GuildManager : Singleton<GuildManager>
{
    /// <summary>
    /// Values name the guild operation page the UI is on. In this class the value is only stored in
    /// m_GuildOperateType; nothing here branches on it.
    /// </summary>
    public enum GuildOperateType
    {
        GOT_Detial,
        GOT_Condition,
        GOT_MemberList,
        GOT_RecruitAd,
        GOT_Skill,
        GOT_Record,
        GOT_ApplyList,
        GOT_ChangeTitle,
        GOT_SkillUpdata,
        GOT_Banquet,
        Got_Drink,
		GOT_SmithShop,   //铁匠铺
        GOT_SkillTower, // 技能塔
        GOT_Member,
        GOT_Active,
        GOT_Building,
        GOT_Examine,
        GOT_Setting,
    };
    /// <summary>
    /// Stored in m_GuildType (default GT_Jion); no method in this class reads or changes it.
    /// </summary>
    public enum GuildType
    {
        GT_Create,
        GT_idle,
        GT_Jion,
        GT_Info,
        GT_Search,
        GT_Apply,
        GT_AllGuild,
        GT_ApplyList,
        GT_NUll,
        
    };
    /// <summary>
    /// Stored in m_GuildRankType (default GRT_Battle); no method in this class reads or changes it.
    /// </summary>
    public enum GuildRankType
    {
        GRT_Battle,
        GRT_Level,
        GRT_Create,
        GRT_Score,
    };

    #region All  Ui   
    /// <summary>
    /// Filled by LoadIconConfig in XML document order. GetRightGuildIconByID and
    /// GetLeftGuildIconByID step through this order, so reordering the config changes icon cycling.
    /// </summary>
    public List<GuildIcon> m_GuildIconList = new List<GuildIcon>();    
    public List<GuildControl> m_GuildControlList = new List<GuildControl>();    
    /// <summary>
    /// Each entry is the value attribute of one info element from the recruitMemberInfo config.
    /// </summary>
    public List<string> m_RecruitMemberInfoList = new List<string>();    
    /// <summary>
    /// Replaced as a whole by LoadeGuildConfig. CheckBuildingTypeLevel, IsDye and the config
    /// getters at the end of the class read it.
    /// </summary>
    public PBConfigGuild m_GuildConfig = new PBConfigGuild();     
    /// <summary>
    /// Set from the summary in SetMyGuildSummaryInfo and reset to 0 by ClearMyGuildInfo.
    /// </summary>
    public ulong m_MyGuildID = 0;
    /// <summary>
    /// This object and m_MyGuildDetail keep the same instances for the whole session. Updates copy
    /// values into them field by field, so any reference held elsewhere sees the new values.
    /// </summary>
    public PBGuildSummary m_MyGuildSummary = new PBGuildSummary();
    public PBGuildDetail m_MyGuildDetail = new PBGuildDetail();  
    /// <summary>
    /// Holds the member objects from the last full member list, not copies; some responses update
    /// or remove single entries.
    /// </summary>
    public List<PBGuildMember> m_MyGuildMemberList = new List<PBGuildMember>();
    public PBGuildBuilding m_MyGuildBuilding = new PBGuildBuilding();
    public GuildSkillInfo m_GuildSkillInfo = new GuildSkillInfo();
    /// <summary>
    /// Taken from PBGuildIdInform. SetMyGuildMemberList compares each member's char_id with it to
    /// find the player's own entry.
    /// </summary>
    public ulong m_MyCharID = 0;
    /// <summary>
    /// Field-by-field copy of the player's own member entry. Donate, leader change, bless, drunkery
    /// and make-wine responses update it directly.
    /// </summary>
    public PBGuildMember m_MyGuildMember = new PBGuildMember();
    /// <summary>
    /// Both values come only from DisposeGuildPayoffResponse.
    /// </summary>
    public int m_GuildContri;
    public int m_GuildAllSalary;
    public List<PBGuildApplicant> m_PBGuildApplicantList = new List<PBGuildApplicant>();
    public List<PBGuildSummary> m_AllGuildList = new List<PBGuildSummary>();
    /// <summary>
    /// IDs of guilds the player has applied to. A full-list search response or a failed quick join
    /// replaces it; apply and cancel responses add or remove m_OperateApplyGuildID.
    /// CheckGuildApplyState reads it.
    /// </summary>
    public List<ulong> m_AllApplyID = new List<ulong>();
    public List<PBGuildSummary> m_SearchGuildList = new List<PBGuildSummary>();
    public List<ulong> m_SearchApplyID = new List<ulong>();
    /// <summary>
    /// The apply and cancel responses carry no guild ID, so this field must already name the target
    /// guild when those responses are handled.
    /// </summary>
    public ulong m_OperateApplyGuildID = 0;
    /// <summary>
    /// Filled when operator_type is 0 in DisposeGuildRecordResponse; m_GuildDonationRecordList is
    /// filled when it is 1.
    /// </summary>
    public List<PBGuildDailyRecord> m_GuildRecordList = new List<PBGuildDailyRecord>();
    public List<PBGuildDailyRecord> m_GuildDonationRecordList = new List<PBGuildDailyRecord>();
    public GuildOperateType m_GuildOperateType = GuildOperateType.GOT_Detial;
    public GuildType m_GuildType = GuildType.GT_Jion;
    public GuildRankType m_GuildRankType = GuildRankType.GRT_Battle;
    public List<PBGuildMember> m_TempGuildMemberList;
    /// <summary>
    /// Replaced by reference from each guild info; the boss responses and notices then edit its
    /// info entries in place.
    /// </summary>
    public PBGuildBoss m_PBGuildBoss = new PBGuildBoss();
    public PBGuildBossCfg m_PBGuildBossCfg = new PBGuildBossCfg();
    public List<GuildActiveOpenItem> m_GuildActiveOpenItemList = new List<GuildActiveOpenItem>();
    /// <summary>
    /// Sheet IDs of closed bosses, replaced wholesale by DisposeGuildBossStatusResponse.
    /// DisposeOpenGuildBossResponse removes a sheet's ID when that boss opens.
    /// </summary>
    public List<UInt32> m_CloseBossList = new List<UInt32>();
    public string m_SelectActivityGuildSheetName = string.Empty;
    /// <summary>
    /// Slogan pool for GetClanRandomManifesto, loaded from the clan_manifesto config.
    /// </summary>
    public List<string> m_ClanManifestoList = new List<string>();
  
    #endregion
    public int mCurBuildIndex = 0;
    /// <summary>
    /// Each config callback receives the raw XML text for its key, so the lists and config objects
    /// stay at their defaults until the config manager invokes these callbacks. Returns true in
    /// every case.
    /// </summary>
    public bool Init()
    {
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOpenIUApply, OnOpenIUApply);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildIcon, "clanIcon", LoadIconConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildRecruitMemberInfo, "recruitMemberInfo", LoadeRecruitMemberInfo);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildConfig, "guild_config", LoadeGuildConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildControl, "clan_control", LoadClanControl);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildBoss, "guild_boss_cfg", LoadeGuildBossConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildActiveOpen, "clan_active_open", LoadeGuildActiveOpenConfig);
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eClanManifesto, "clan_manifesto", LoadeClanManifesto);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEQuickJionGuild, OnQuickJionGuild);
        return true;
    }
    /// <summary>
    /// Resets guild state and the icon and activity lists. The recruit texts, control entries,
    /// manifestos, guild config and boss config stay loaded. Returns false in every case.
    /// </summary>
    public bool Clear()
    {
        ClearMyGuildInfo();
        m_GuildIconList.Clear();
        m_GuildActiveOpenItemList.Clear();
        return false;
    }
    /// <summary>
    /// Kept apart from m_MyGuildMember.own_contribution; only the setter changes it, and
    /// ClearMyGuildInfo resets it to 0.
    /// </summary>
    private int mMyGuildContribution = 0;
    public void SetMyGuildContribution(int num)
    {
        mMyGuildContribution = num;
    }
    public int GetMyGuildContribution()
    {
        return mMyGuildContribution;
    }
    /// <summary>
    /// Handles GEOpenIUApply: the first event parameter is the guild ID as text. Convert.ToUInt64
    /// turns "123" into 123. A non-numeric, negative or too-large string throws; the exception is
    /// caught and logged, and id stays 0. The join request is sent after the try block either way.
    /// </summary>
    private void OnOpenIUApply(ClientEvent eve)
    {
        string guildID = string.Empty;
        eve.GetParameterString(ref guildID, 0);
        UInt64 id = 0;
        try
        {
            id = Convert.ToUInt64(guildID);
        }
        catch (Exception)
        {
            Debug.LogError("i have here");
        }
        MsgGuild.SendGuildApplyJoinRequest(id);
    }
    /// <summary>
    /// 读取公会活跃度
    /// </summary>  
    private void LoadeGuildActiveOpenConfig(string config)
    {
        // Clears the list and rebuilds it from every Icon element that has attributes. The ID
        // attribute is cast to GuildActiveType, and the rest of the item comes from LoadAtlasInfo
        // on that element's subtree. An empty config returns before the clear, so earlier entries
        // survive.
        if (m_GuildActiveOpenItemList == null)
        {
            DebugLog.LogError("m_GuildActiveOpenItemList is null!");
            return;
        }
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }
        // Clearing first makes a reload replace the entries instead of appending a second set.
        m_GuildActiveOpenItemList.Clear();
        XmlReader reader = XmlReader.Create(new StringReader(config));
        if (reader == null)
        {
            UnityEngine.Debug.LogError("xmlReader null");
            return;
        }
        GuildActiveOpenItem temp = null;
        while (reader.Read())
        {
            // MoveToContent skips whitespace, comments and processing instructions and returns the
            // type of the content node it lands on. Only elements are examined.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name == "Icon")
                {
                    temp = new GuildActiveOpenItem();
                    if (reader.HasAttributes)
                    {
                        temp.m_Type = (GuildActiveType)ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("ID"), 0);
                        // ReadSubtree gives a reader limited to this Icon element and its
                        // children, so LoadAtlasInfo cannot read into the following Icon.
                        XmlReader tmpXml = reader.ReadSubtree();
                        if (tmpXml == null)
                        {
                            return;
                        }
                        temp.LoadAtlasInfo(tmpXml);
                        // An Icon element without attributes creates an item but never adds it.
                        m_GuildActiveOpenItemList.Add(temp);
                    }
                }
            }
        }
        reader.Close();
    }
    private void LoadeClanManifesto(string config)
    {
        // Rebuilds the slogan list from the value attribute of each info element that has
        // attributes. GetAttribute returns null for a missing attribute, so an info element with
        // other attributes but no value adds a null entry.
        if (m_ClanManifestoList == null)
        {
            DebugLog.LogError("m_ClanManifestoList is null!");
            return;
        }
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }
        m_ClanManifestoList.Clear();
        XmlReader reader = XmlReader.Create(new StringReader(config));
        if (reader == null)
        {
            UnityEngine.Debug.LogError("xmlReader null");
            return;
        }
        while (reader.Read())
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name == "info")
                {
                    if (reader.HasAttributes)
                    {
                        string value = reader.GetAttribute("value");
                        m_ClanManifestoList.Add(value);
                    }
                }
            }
        }
        reader.Close();
    }
    private void LoadIconConfig(string clanIcon)
    {
        // Same parsing pattern as the activity loader. Each Icon element with attributes becomes a
        // GuildIcon whose m_ID is the ID attribute, and whose remaining data is loaded from its
        // subtree. List order matches document order.
        if (m_GuildIconList == null)
        {
            DebugLog.LogError("m_GuildIconList is null!");
            return;
        }
        if (string.IsNullOrEmpty(clanIcon))
        {
            DebugLog.LogError("clanIcon is null or  \"\"! ");
            return;
        }
        m_GuildIconList.Clear();
        XmlReader reader = XmlReader.Create(new StringReader(clanIcon));
        if (reader == null)
        {
            UnityEngine.Debug.LogError("xmlReader null");
            return;
        }
        GuildIcon temp = null;
        while (reader.Read())
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name == "Icon")
                {
                    temp = new GuildIcon();
                    if (reader.HasAttributes)
                    {
                        temp.m_ID = ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("ID"), 0);
                        XmlReader tmpXml = reader.ReadSubtree();
                        if (tmpXml == null)
                        {
                            return;
                        }
                        temp.LoadAtlasInfo(tmpXml);
                        m_GuildIconList.Add(temp);
                    }
                }
            }
        }
        reader.Close();
    }

    public GuildIcon GetGuildIconByID(int id)
    {
        // Linear scan for the first icon whose m_ID equals id; null when the list is empty or
        // nothing matches.
        GuildIcon gi = null;

        for (int i = 0; i < m_GuildIconList.Count; i++)
        {
            if (m_GuildIconList[i] == null)
            {
                continue;
            }

            if (m_GuildIconList[i].m_ID == id)
            {
                gi = m_GuildIconList[i];
                break;
            }
        }
        return gi;
    }

    public GuildIcon GetRightGuildIconByID(int id)
    {
        // Returns the icon after the one with this id, wrapping to the first. With IDs [5,7,9]: id
        // 7 gives 9, and id 9 gives index 3, which is not below 3, so it wraps to 5. An unknown id
        // leaves curIndex at 0, so the second icon (7) comes back. With one icon, that icon itself
        // is returned.
        GuildIcon gi = null;

        int curIndex = 0;
        for (int i = 0; i < m_GuildIconList.Count; i++)
        {
            if (m_GuildIconList[i] == null)
            {
                continue;
            }

            if (m_GuildIconList[i].m_ID == id)
            {
                curIndex = i;
                break;
            }
        }
        if (curIndex + 1 < m_GuildIconList.Count)
        {
            gi = m_GuildIconList[curIndex + 1];
        }
        else
        {
            if (m_GuildIconList.Count > 0 && m_GuildIconList[0] != null)
            {
                gi = m_GuildIconList[0];
            }
        }

        return gi;
    }

    public GuildIcon GetLeftGuildIconByID(int id)
    {
        // Returns the icon before the one with this id, wrapping to the last. With IDs [5,7,9]: id
        // 7 gives 5, and id 5 gives index -1, so it wraps to 9. An unknown id leaves curIndex at
        // 0, which also wraps to the last icon. An empty list gives null.
        GuildIcon gi = null;

        int curIndex = 0;
        for (int i = 0; i < m_GuildIconList.Count; i++)
        {
            if (m_GuildIconList[i] == null)
            {
                continue;
            }

            if (m_GuildIconList[i].m_ID == id)
            {
                curIndex = i;
                break;
            }
        }
        if (curIndex - 1 >= 0)
        {
            gi = m_GuildIconList[curIndex - 1];
        }
        else if (m_GuildIconList.Count > 0)
        {
            gi = m_GuildIconList[m_GuildIconList.Count - 1];
        }

        return gi;
    }
    private void LoadeRecruitMemberInfo(string info)
    {
        // Rebuilds the recruit text list from the value attribute of each info element that has
        // attributes. An empty input returns before the clear and keeps the previous texts.
        if (m_RecruitMemberInfoList == null)
        {
            DebugLog.LogError("m_RecruitMemberInfoList is null!");
            return;
        }
        if (string.IsNullOrEmpty(info))
        {
            DebugLog.LogError("info is null or  \"\"! ");
            return;
        }
        m_RecruitMemberInfoList.Clear();
        XmlReader reader = XmlReader.Create(new StringReader(info));
        if (reader == null)
        {
            UnityEngine.Debug.LogError("xmlReader null");
            return;
        }
        string tempInfo = string.Empty;
        while (reader.Read())
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name == "info")
                {
                    if (reader.HasAttributes)
                    {
                        tempInfo = reader.GetAttribute("value");
                        m_RecruitMemberInfoList.Add(tempInfo);
                    }
                }
            }
        }
        reader.Close();
    }

    private void LoadeGuildConfig(string config)
    {
        // Deserializes the whole guild config object and replaces m_GuildConfig. An empty input
        // keeps the previous object, which is the default empty one until the first successful
        // load.
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }
        m_GuildConfig = Assets.Scripts.Logic.Utility.GenericXmlSerializer.ReadFromXmlString<PBConfigGuild>(config);
    }
    private void LoadeGuildBossConfig(string config)
    {
        // Replaces m_PBGuildBossCfg wholesale; an empty input keeps the previous object.
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }
        m_PBGuildBossCfg = Assets.Scripts.Logic.Utility.GenericXmlSerializer.ReadFromXmlString<PBGuildBossCfg>(config);
    }
    
    private void LoadClanControl(string config)
    {
        // Rebuilds the control list. Each item element with attributes becomes a GuildControl with
        // its ID and name attributes.
        if (m_GuildControlList == null)
        {
            DebugLog.LogError("m_GuildControlList is null!");
            return;
        }
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }
        m_GuildControlList.Clear();
        XmlReader reader = XmlReader.Create(new StringReader(config));
        if (reader == null)
        {
            UnityEngine.Debug.LogError("xmlReader null");
            return;
        }
        GuildControl temp = null;
        while (reader.Read())
        {
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                if (reader.Name == "item")
                {
                    temp = new GuildControl();
                    if (reader.HasAttributes)
                    {
                        temp.m_ID = ScriptsLoader.ParseXMLToInt32(reader.GetAttribute("ID"), 0);
                        temp.m_Name = reader.GetAttribute("name");                      
                        m_GuildControlList.Add(temp);
                    }
                }
            }
        }
        reader.Close();
    }
    public string GetClanRandomManifesto()
    {
        // Returns a random slogan from the loaded list, or an empty string when none are loaded.
        if (m_ClanManifestoList == null || m_ClanManifestoList.Count <= 0)
        {
            return string.Empty;
        }
        int count = m_ClanManifestoList.Count;
        if (count < 1)
        {
            return string.Empty;
        }
        // The int overload of Random.Range excludes the upper bound, so the index is in 0..count-1.
        // With 4 slogans the result is 0 to 3.
        int index = UnityEngine.Random.Range(0, count);
        return m_ClanManifestoList[index];
    }
    public List<PBGuildMember> GuildMemberSorting(List<PBGuildMember> memberList)
    {
        // Selection sort that reorders memberList in place and returns that same list. Online
        // members come first, and within the same online state higher combat_power comes first.
        // Trace with A(offline,500), B(online,100), C(online,300): for slot 0, B beats offline A,
        // then C beats B on power, so C swaps in. Slot 1 keeps B over offline A. Result: C, B, A.
        // Equal members may change relative order.
        for (int i = 0; i < memberList.Count; i++)
        {
            int j;
            int k = i;
            for (j = i + 1; j < memberList.Count; j++)
            {
                // An online candidate always wins over an offline current pick, whatever the
                // power.
                if (memberList[j].is_online && !memberList[k].is_online)
                {
                    k = j;
                }
                else if (memberList[j].is_online == memberList[k].is_online)
                {
                    if (memberList[j].combat_power > memberList[k].combat_power)
                    {
                        k = j;
                    }
                }
            }
            if (k != i)
            {
                PBGuildMember temp = memberList[k];
                memberList[k] = memberList[i];
                memberList[i] = temp;
            }
        }
        return memberList;
    }
    public bool CheckGuildApplyState(PBGuildSummary guild)
    {
        // True when this guild's guild_id appears in m_AllApplyID. A null guild or null list gives
        // false.
        bool isApply = false;
        if (guild == null || m_AllApplyID == null)
        {
            return false;
        }
        for (int i = 0; i < m_AllApplyID.Count; i++)
        {
            if (guild.guild_id == m_AllApplyID[i])
            {
                isApply = true;
                break;
            }
        }
        return isApply;
    }
    private void SetMyGuildInfo(PBGuildSummary guild_info)
    {
        // The whole update is skipped unless detail is present, so a summary without detail
        // changes nothing. Summary fields are copied first, then detail fields. Members, buildings
        // and boss are then handed to their own setters.
        if (guild_info == null || guild_info.detail == null)
        {
            return;
        }
        SetMyGuildSummaryInfo(guild_info);
        m_MyGuildDetail.history_money = guild_info.detail.history_money;
        m_MyGuildDetail.create_time = guild_info.detail.create_time;
        m_MyGuildDetail.guild_money = guild_info.detail.guild_money;
        m_MyGuildDetail.guild_score = guild_info.detail.guild_score;
        m_MyGuildDetail.city_member = guild_info.detail.city_member;
        m_MyGuildDetail.next_maintenance_cost = guild_info.detail.next_maintenance_cost;
        m_MyGuildDetail.last_maintenance_time = guild_info.detail.last_maintenance_time;
        m_MyGuildDetail.levelup_cost = guild_info.detail.levelup_cost;
        m_MyGuildDetail.levelup_maintenance_cost = guild_info.detail.levelup_maintenance_cost;
        m_MyGuildDetail.bulletin = guild_info.detail.bulletin;
        m_MyGuildDetail.guild_exp = guild_info.detail.guild_exp;
        // m_MyCharID must already be set, which DisposeGuildIdInformNotice does, for the player's
        // own entry to be found in the member list.
        SetMyGuildMemberList(guild_info.detail.members);
        SetMyGuildBuildingInfo(guild_info.guild_building);
        SetGuildBoss(guild_info.guild_boss);
    }
    private void SetMyGuildSummaryInfo(PBGuildSummary guild_info)
    {
        // Copies each listed summary field into the existing m_MyGuildSummary object and records
        // guild_id as m_MyGuildID.
        if (guild_info == null)
        {
            return;
        }
        m_MyGuildID = guild_info.guild_id;
        m_MyGuildSummary.leader_sex = guild_info.leader_sex;
        m_MyGuildSummary.guild_icon = guild_info.guild_icon;
        m_MyGuildSummary.guild_id = guild_info.guild_id;
        m_MyGuildSummary.guild_name = guild_info.guild_name;
        m_MyGuildSummary.leader_name = guild_info.leader_name;
        m_MyGuildSummary.manifesto = guild_info.manifesto;
        m_MyGuildSummary.icon_id = guild_info.icon_id;
        m_MyGuildSummary.leader_sex = guild_info.leader_sex;
        m_MyGuildSummary.member_num = guild_info.member_num;
        m_MyGuildSummary.max_member = guild_info.max_member;
        m_MyGuildSummary.city_id = guild_info.city_id;
        m_MyGuildSummary.guild_level = guild_info.guild_level;
        m_MyGuildSummary.guild_power = guild_info.guild_power;
        m_MyGuildSummary.limit_type = guild_info.limit_type;
        m_MyGuildSummary.limit_level = guild_info.limit_level;
        m_MyGuildSummary.limit_combat_power = guild_info.limit_combat_power;
        m_MyGuildSummary.is_payoff = guild_info.is_payoff;
        m_MyGuildSummary.last_payoff_type = guild_info.last_payoff_type;
        m_MyGuildSummary.dismiss = guild_info.dismiss;
        m_MyGuildSummary.direct_vip_level = guild_info.direct_vip_level;
        m_MyGuildSummary.direct_limit = guild_info.direct_limit;
    }
    private void SetGuildBoss(PBGuildBoss boss)
    {
        // Stores the response's boss object by reference; later boss handlers edit its info
        // entries in place. A null boss keeps the previous one.
        if (boss == null)
        {
            return;
        }
        m_PBGuildBoss = boss;
    }
    private void SetMyGuildMemberList(List<PBGuildMember> members)
    {
        // A null or empty list leaves the cached members untouched, so a guild info with no
        // members does not clear the list. Otherwise the list is rebuilt without null entries. The
        // entry whose char_id equals m_MyCharID is also copied into m_MyGuildMember.
        if (members == null || members.Count == 0)
        {
            return;
        }
        m_MyGuildMemberList.Clear();
        for (int i = 0; i < members.Count; i++)
        {
            if (members[i] == null)
            {
                continue;
            }
            if (m_MyCharID == members[i].char_id)
            {
                SetMyGuildMemberInfo(members[i]);
            }
            m_MyGuildMemberList.Add(members[i]);
        }
    }
    private void SetMyGuildMemberInfo(PBGuildMember member)
    {
        // Callers only pass non-null members. The awards and wine lists are assigned by reference,
        // so m_MyGuildMember shares those lists with the source member object.
        m_MyGuildMember.char_id = member.char_id;
        m_MyGuildMember.char_name = member.char_name;
        m_MyGuildMember.char_level = member.char_level;
        m_MyGuildMember.combat_power = member.combat_power;
        m_MyGuildMember.occupation = member.occupation;
        m_MyGuildMember.vip_level = member.vip_level;
        m_MyGuildMember.city_id = member.city_id;
        m_MyGuildMember.post = member.post;
        m_MyGuildMember.is_online = member.is_online;
        m_MyGuildMember.is_friend = member.is_friend;
        m_MyGuildMember.is_same_city = member.is_same_city;
        m_MyGuildMember.offline_time = member.offline_time;
        m_MyGuildMember.own_contribution = member.own_contribution;
        m_MyGuildMember.cur_week_contri = member.cur_week_contri;
        m_MyGuildMember.last_week_contri = member.last_week_contri;
        m_MyGuildMember.do_request = member.do_request;
        m_MyGuildMember.do_bless = member.do_bless;
        m_MyGuildMember.awards = member.awards;
        m_MyGuildMember.make_wine = member.make_wine;
        m_MyGuildMember.wine = member.wine;
        m_MyGuildMember.make_wine_end_time = member.make_wine_end_time;
    }
    private void SetMyGuildBuildingInfo(PBGuildBuilding building)
    {
        // Scalar fields are copied. The buildings and skill_tower_level lists are rebuilt inside
        // the existing target lists, which are created if null, skipping null entries. A null
        // source list leaves the cached one as it was.
        if (building == null)
        {
            return;
        }
        m_MyGuildBuilding.building_task = building.building_task;
        m_MyGuildBuilding.due_time = building.due_time;
        m_MyGuildBuilding.finish_task_count = building.finish_task_count;
        m_MyGuildBuilding.publish_count = building.publish_count;
        m_MyGuildBuilding.banquet_end_time = building.banquet_end_time;
        m_MyGuildBuilding.open_banquet_count = building.open_banquet_count;
        if (building.buildings != null)
        {
            if (m_MyGuildBuilding.buildings == null)
            {
                m_MyGuildBuilding.buildings = new List<PBBuilding>();
            }
            else
            {
                m_MyGuildBuilding.buildings.Clear();
            }
            for (int i = 0; i < building.buildings.Count; i++)
            {
                if (building.buildings[i] == null)
                {
                    continue;
                }
                m_MyGuildBuilding.buildings.Add(building.buildings[i]);
            }
        }
        if (building.skill_tower_level != null)
        {
            if (m_MyGuildBuilding.skill_tower_level == null)
            {
                m_MyGuildBuilding.skill_tower_level = new List<PBSkillStudy>();
            }
            else
            {
                m_MyGuildBuilding.skill_tower_level.Clear();
            }
            for (int i = 0; i < building.skill_tower_level.Count; i++)
            {
                if (building.skill_tower_level[i] == null)
                {
                    continue;
                }
                m_MyGuildBuilding.skill_tower_level.Add(building.skill_tower_level[i]);
            }
        }
    }
    public void ClearMyGuildInfo()
    {
        // Resets the guild ID, most summary, detail and own-member fields, the member, record,
        // search and applicant lists, the apply IDs and the contribution counter. The building,
        // boss and skill caches, m_MyCharID, and fields not named here (such as bulletin, dismiss,
        // awards, wine) are left as they are.
        m_MyGuildID = 0;
        m_MyGuildSummary.guild_id = 0;
        m_MyGuildSummary.guild_name = string.Empty;
        m_MyGuildSummary.leader_name = string.Empty;
        m_MyGuildSummary.manifesto = string.Empty;
        m_MyGuildSummary.icon_id = 0;
        m_MyGuildSummary.member_num = 0;
        m_MyGuildSummary.max_member = 0;
        m_MyGuildSummary.city_id = 0;
        m_MyGuildSummary.guild_level = 0;
        m_MyGuildSummary.guild_power = 0;
        m_MyGuildSummary.limit_type = PBEGuildJointLimitType.eGJLT_Open;
        m_MyGuildSummary.limit_level = 0;
        m_MyGuildSummary.limit_combat_power = 0;
        m_MyGuildDetail.create_time = 0;
        m_MyGuildDetail.guild_money = 0;
        m_MyGuildDetail.guild_score = 0;
        m_MyGuildDetail.city_member = 0;
        m_MyGuildDetail.next_maintenance_cost = 0;
        m_MyGuildDetail.last_maintenance_time = 0;
        m_MyGuildDetail.levelup_cost = 0;
        m_MyGuildDetail.levelup_maintenance_cost = 0;
        m_MyGuildMemberList.Clear();
        m_MyGuildMember.char_id = 0;
        m_MyGuildMember.char_name = string.Empty;
        m_MyGuildMember.char_level = 0;
        m_MyGuildMember.combat_power = 0;
        m_MyGuildMember.occupation = 0;
        m_MyGuildMember.vip_level = 0;
        m_MyGuildMember.city_id = 0;
        m_MyGuildMember.post = PBEGuildMemberPost.eGMP_Normal;
        m_MyGuildMember.is_online = false;
        m_MyGuildMember.is_friend = false;
        m_MyGuildMember.is_same_city = false;
        m_MyGuildMember.offline_time = 0;
        m_MyGuildMember.own_contribution = 0;
        m_MyGuildMember.cur_week_contri = 0;
        m_MyGuildMember.last_week_contri = 0;
        m_GuildRecordList.Clear();
        m_GuildDonationRecordList.Clear();
        m_SearchGuildList.Clear();
        m_AllGuildList.Clear();
        m_PBGuildApplicantList.Clear();
        m_AllApplyID.Clear();
        mMyGuildContribution = 0;
    }
    //获取建筑的等级
    public int GetBuildLevel(PBBuildingTask build)
    {
        // Returns the level of the cached building whose type, cast to int, equals build.type. A
        // null task, no building list or no match gives 0, so an unbuilt building reads as level
        // 0.
        if (build == null)
        {
            return 0;
        }
        PBGuildBuilding Building = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if(Building == null || Building.buildings == null)
        {
            return 0;
        }
        
        for (int i = 0; i < Building.buildings.Count; i++)
        {
            if (Building.buildings[i] == null)
            {
                continue;
            }
            if ((int)Building.buildings[i].type == build.type)
            {
                return Building.buildings[i].level;
            }
        }
        return 0;
    }
    //检测技能能否研究
    public bool CheckSkillResearch(PBSkillStudyCfg m_Skill)
    {
        // Finds the skill's current study level from the skill tower, or 0 if it has never been
        // studied, and uses it as an index into study_info to get the next level's requirements.
        // It returns true if that entry has no conditions, or if every non-null condition's
        // building currently meets building_level. A level at or beyond study_info.Count, which
        // means nothing left to study, gives false. Example: level 2 checks study_info[2]; a
        // condition asking for level 3 fails against a level 2 building.
        if (m_Skill == null || m_Skill.study_info == null)
        {
            return false;
        }
        int SkillLevel = 0;
        PBSkillStudy study = GetGSStudyInfo(m_Skill.secial_id);
        if (study == null)
        {
            SkillLevel = 0;
        }
        else
        {
            SkillLevel = study.level;
        }
        // A null study_info entry at this level also falls through to false.
        if (SkillLevel < m_Skill.study_info.Count && m_Skill.study_info[SkillLevel] != null)
        {
            if (m_Skill.study_info[SkillLevel].condition == null)
            {
                return true;
            }
            else
            {
                bool k = true;
                int limit_level = 0;
                for (int i = 0; i < m_Skill.study_info[SkillLevel].condition.Count; i++)
                {
                    if (m_Skill.study_info[SkillLevel].condition[i] == null)
                    {
                        continue;
                    }
                    // The condition's building type is resolved through the config first, so a
                    // type missing from the guild config counts as level 0.
                    limit_level = CheckBuildingTypeLevel(
                        (PBEGuildingBuildingType)m_Skill.study_info[SkillLevel].condition[i].building_type);
                    if (limit_level < m_Skill.study_info[SkillLevel].condition[i].building_level)
                    {
                        k = false;
                        return false;
                    }
                }
                if (k)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public PBSkillStudy GetGSStudyInfo(int secial_id)
    {
        // First skill tower entry with a matching secial_id, or null. It reads the cached building
        // through the singleton instance.
        PBGuildBuilding Building = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
        if(Building == null || Building.skill_tower_level == null)
        {
            return null;
        }
        List<PBSkillStudy> studylist = Building.skill_tower_level;
        for (int i = 0; i < studylist.Count; i++)
        {
            if (studylist[i] == null)
            {
                continue;
            }
            if (studylist[i].secial_id == secial_id)
            {
                return studylist[i];
            }
        }
        return null;
    }
    public PBSkillInfo GetSkillInfo(int secial_id)
    {
        // First learned skill in m_GuildSkillInfo.m_SkillList with a matching skill_secial_id, or
        // null. That list is filled by the skill info and skill learn responses.
        GuildSkillInfo info = Singleton<GuildManager>.GetInstance().m_GuildSkillInfo;
        if(info == null || info.m_SkillList == null)
        {
            return null;
        }
        for (int i = 0; i < info.m_SkillList.Count; i++)
        {
            if (info.m_SkillList[i] == null)
            {
                continue;
            }

            if (info.m_SkillList[i].skill_secial_id == secial_id)
            {
                return info.m_SkillList[i];
            }
        }
        return null;
    }
    public int CheckBuildingTypeLevel(PBEGuildingBuildingType type)
    {
        // Finds the configured building task of this type and passes it to GetBuildLevel. A type
        // that is built but absent from the config therefore reads 0.
        PBConfigGuild Config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if(Config == null || Config.guild_building == null || Config.guild_building.building == null)
        {
            return 0;
        }
        List<PBBuildingTask> tasklist = Config.guild_building.building;
        for (int i = 0; i < tasklist.Count; i++)
        {
            if (tasklist[i] == null)
            {
                continue;
            }
            if (tasklist[i].type == (int)type)
            {
                return Singleton<GuildManager>.GetInstance().GetBuildLevel(tasklist[i]);
            }
        }
        return 0;
    }
    public bool IsDye()
    {
        // True only when the config lists dye skills and every non-null one has a learned level
        // above 0. Example: dye skills A and B, A at level 2 and B not learned, gives false. A
        // missing or empty skill study list in the config also gives false. An empty dye skill
        // list gives true when the study list is present.
        PBConfigGuild Config = Singleton<GuildManager>.GetInstance().m_GuildConfig;
        if (Config == null || Config.guild_building == null || Config.guild_building.dye == null)
        {
            return false;
        }
        PBDyeCfg cfg = Config.guild_building.dye;
        if (cfg == null || cfg.dye_skills == null)
        {
            return false;
        }
        List<PBSkillStudyCfg> studylist = Singleton<GuildManager>.GetInstance().GetSkillStudyList();
        if (studylist == null || studylist.Count == 0)
        {
            return false;
        }
        PBSkillInfo skillInfo = null;
        int SkillLevel = 0;
        for (int i = 0; i < cfg.dye_skills.Count; i++)
        {
            if (cfg.dye_skills[i] == null)
            {
                continue;
            }
            skillInfo = Singleton<GuildManager>.GetInstance().GetSkillInfo(cfg.dye_skills[i].secial_id);
            if (skillInfo == null)
            {
                SkillLevel = 0;
            }
            else
            {
                SkillLevel = skillInfo.level;
            }
            if (SkillLevel <= 0)
            {
                return false;
            }
        }
        return true;
    }
    public void DisposeGuildIdInformNotice(PBGuildIdInform response)
    {
        // Handles the server's guild ID notice; it returns early unless guild_info is present,
        // even when guild_id is 0.
        if (response == null ||response.guild_info==null)
        {
            return;
        }
        // Set before SetMyGuildInfo so the member list update can pick out the player's own entry.
        m_MyCharID = response.my_char_id;
        // guild_id 0 means the player has no guild: local state is cleared and the kick-out event
        // is raised. Any other ID loads the attached guild and raises the join event.
        if (response.guild_id == 0)
        {
            ClearMyGuildInfo();
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEKickOutSuccess);
        }
        else
        {
            SetMyGuildInfo(response.guild_info);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildJionSuccess);
        }
    }
    public void DisposeGuildCreateResponse(PBGuildCreateResponse response)
    {
        // A creation response is applied only when it carries a member list; the creator then has
        // a full guild state.
        if (response == null || response.guild_info == null
            || response.guild_info.detail == null || response.guild_info.detail.members == null)
        {
            return;
        }
        SetMyGuildInfo(response.guild_info);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildCreateSuccess);
    }
    public void DisposeGuildSearchResponse(PBGuildSearchResponse response)
    {
        // A request with guild_id 0 and same_city false is treated as the full guild list. That
        // case refreshes both m_AllGuildList and the applied-ID list. Any other request fills only
        // m_SearchGuildList and leaves the applied IDs unchanged.
        if (response == null || response.guild_list == null || response.request == null)
        {
            return;
        }
        if (response.request.guild_id == 0 && !response.request.same_city)
        {
            m_AllGuildList.Clear();
            for (int i = 0; i < response.guild_list.Count; i++)
            {
                if (response.guild_list[i] == null)
                {
                    continue;
                }
                m_AllGuildList.Add(response.guild_list[i]);
            }
            m_AllApplyID.Clear();
            for (int j = 0; j < response.applied_guild_id.Count; j++)
            {
                m_AllApplyID.Add(response.applied_guild_id[j]);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAllGuildList);
        }
        else
        {
            m_SearchGuildList.Clear();
            for (int i = 0; i < response.guild_list.Count; i++)
            {
                if (response.guild_list[i] == null)
                {
                    continue;
                }
                m_SearchGuildList.Add(response.guild_list[i]);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSearch);
        }
    }
    public void DisposeGuildApplyJoinResponse()
    {

        // The Contains check keeps the applied list free of duplicates if the same response is
        // handled twice.
        if (!m_AllApplyID.Contains(m_OperateApplyGuildID))
        {
            m_AllApplyID.Add(m_OperateApplyGuildID);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildApplyJoin);

    }
    public void DisposeGuildCancelApplyResponse()
    {
        // Nothing is removed when the ID is absent, but GEGuildCancelApply is still raised.
        if (m_AllApplyID.Contains(m_OperateApplyGuildID))
        {
            m_AllApplyID.Remove(m_OperateApplyGuildID);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildCancelApply);
    }
    public void DisposeGuildDestroyResponse()
    {
        // Clears local guild state before raising GEGuildDestroy, so listeners already see no
        // guild.
        ClearMyGuildInfo();
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDestroy);
    }
    public void DisposeGuildApplyConfirmResponse(PBGuildApplyConfirmResponse response)
    {
        // Refreshes the guild, which now includes accepted members, and replaces the applicant
        // list with what the server still lists, skipping nulls.
        if (response == null || response.applicants == null || response.my_guild_info == null)
        {
            return;
        }
        SetMyGuildInfo(response.my_guild_info);
        m_PBGuildApplicantList.Clear();
        for (int i = 0; i < response.applicants.Count; i++)
        {
            if (response.applicants[i] == null)
            {
                continue;
            }
            m_PBGuildApplicantList.Add(response.applicants[i]);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildApplyConfirm);
    }
    public void DisposeGuildKickoutResponse(PBGuildKickoutRequest response)
    {
        // The parameter is the kick request, whose char_id list names the members to remove
        // locally. Each ID removes the first match found scanning from the end; IDs not in the
        // list are ignored. The summary's member_num keeps its old value until the next guild info
        // arrives.
        if (response == null || response.char_id == null)
        {
            return;
        }
        for (int i = 0; i < response.char_id.Count; i++)
        {
            for (int j = m_MyGuildMemberList.Count - 1; j >= 0; j--)
            {
                if (m_MyGuildMemberList[j] == null)
                {
                    continue;
                }
                if (m_MyGuildMemberList[j].char_id == response.char_id[i])
                {
                    m_MyGuildMemberList.RemoveAt(j);
                    break;
                }
            }
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEKickOutMember);
    }
    public void DisposeGuildModifyResponse(PBGuildModifyResponse response)
    {
        // A full guild info refresh followed by GEGuildModify.
        if (response == null || response.guild_info == null)
        {
            return;
        }
        SetMyGuildInfo(response.guild_info);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildModify);
    }
    public void DisposeGuildMemberModifyResponse(PBGuildMemberModifyResponse response)
    {
        // Each returned member replaces the cached entry with the same char_id. Members not
        // already in the list are not added.
        if (response == null || response.guild_member == null)
        {
            return;
        }
        for (int i = 0; i < response.guild_member.Count; i++)
        {
            if (response.guild_member[i] == null)
            {
                continue;
            }
            for (int j = m_MyGuildMemberList.Count - 1; j >= 0; j--)
            {
                if (m_MyGuildMemberList[j] == null)
                {
                    continue;
                }
                if (m_MyGuildMemberList[j].char_id == response.guild_member[i].char_id)
                {
                    m_MyGuildMemberList[j] = response.guild_member[i];
                    break;
                }
            }
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildModify);
    }
    public void DisposeGuildDetailResponse(PBGuildDetailResponse response)
    {
        // A full guild info refresh followed by GEGuildDetail.
        if (response == null || response.guild_info == null)
        {
            return;
        }
        SetMyGuildInfo(response.guild_info);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDetail);
    }
    public void DisposeGuildDonateResponse(PBGuildDonateResponse response)
    {
        // Updates the player's own copy and the guild's current and historical money. The player's
        // entry inside m_MyGuildMemberList is not touched.
        if (response == null || response.my_info == null)
        {
            return;
        }
        SetMyGuildMemberInfo(response.my_info);
        m_MyGuildDetail.guild_money = response.guild_money;
        m_MyGuildDetail.history_money = response.history_money;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDonate);
    }
    public void DisposeGuildLeaderChangeResponse(PBGuildLeaderChangeResponse response)
    {
        // Copies the player's updated info, swaps in the new leader's entry by char_id, and sets
        // the leader name in the summary.
        if (response == null || response.my_info == null || response.new_leader == null)
        {
            return;
        }
        SetMyGuildMemberInfo(response.my_info);
        for (int i = m_MyGuildMemberList.Count - 1; i >= 0; i--)
        {
            if (m_MyGuildMemberList[i] == null)
            {
                continue;
            }
            if (m_MyGuildMemberList[i].char_id == response.new_leader.char_id)
            {
                m_MyGuildMemberList[i] = response.new_leader;
                break;
            }
        }
        m_MyGuildSummary.leader_name = response.new_leader.char_name;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GESLeaderChange);
    }
    public void DisposeGuildApplicantsResponse(PBGuildApplicantsResponse response)
    {
        // Replaces the applicant list, which IsHaveGuildApplicant reads, skipping null entries.
        if (response == null || response.applicants == null)
        {
            return;
        }
        m_PBGuildApplicantList.Clear();
        for (int i = 0; i < response.applicants.Count; i++)
        {
            if (response.applicants[i] == null)
            {
                continue;
            }
            m_PBGuildApplicantList.Add(response.applicants[i]);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildApplicants);
    }
    public void DisposeGuildQuickJoinResponse(PBGuildQuickJoinResponse response)
    {
        // The outcome depends on which field is set. Only new_applied_guild_id set means no guild
        // was joined: the applied IDs are replaced and the fail event is raised. Only my_guild set
        // means the player joined. With both fields set, or both null, nothing changes and no
        // event is raised.
        if (response == null)
        {
            return;
        }
        if (response.new_applied_guild_id == null && response.my_guild == null)
        {
            return;
        }
        if (response.new_applied_guild_id != null && response.my_guild == null)
        {
            m_AllApplyID.Clear();
            for (int i = 0; i < response.new_applied_guild_id.Count; i++)
            {
                m_AllApplyID.Add(response.new_applied_guild_id[i]);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildQuickJoinFail);
        }
        else if (response.new_applied_guild_id == null && response.my_guild != null)
        {
            SetMyGuildInfo(response.my_guild);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildQuickJoinSuccess);
        }
    }
    public void DisposeGuildRecruitAdResponse()
    {
        // Only raises the event; no state changes here.
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildRecruitAdResponse);
    }
    public void DisposeGuildQuitResponse()
    {
        // Clears local guild state before raising GEGuildQuitResponse.
        ClearMyGuildInfo();
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildQuitResponse);
    }
    public void DisposeMemberPostChangeResponse(PBGuildMemberPostChangeResponse response)
    {
        // Rebuilds the member list, which also refreshes m_MyGuildMember if the player's post
        // changed. An empty list leaves the cache as it was but the event is still raised.
        if (response == null || response.guild_member == null)
        {
            return;
        }
        SetMyGuildMemberList(response.guild_member);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMemberPostChange);
    }
    public void DisposeGuildLevelupResponse(PBGuildLevelupResponse response)
    {
        // A full guild info refresh followed by GEGuildLevelUpSuccess.
        if (response == null || response.guild_info == null)
        {
            return;
        }
        SetMyGuildInfo(response.guild_info);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildLevelUpSuccess);
    }
    public void DisposeGuildMemberListesponse(PBGuildMemberListesponse response)
    {
        // Rebuilds the member list through SetMyGuildMemberList, with the same empty-list
        // behaviour.
        if (response == null || response.guild_member == null)
        {
            return;
        }
        SetMyGuildMemberList(response.guild_member);
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildMemberListResponse);
    }
    public void DisposeGuildRecordResponse(PBGuildRecordResponse response)
    {
        // operator_type selects the target list: 1 for donation records, 0 for general records.
        // Any other value changes nothing and raises no event.
        if (response == null || response.record_info == null)
        {
            return;
        }
        //1 人物捐赠  
        if (response.operator_type == 1)
        {
            m_GuildDonationRecordList.Clear();
            for (int j = 0; j < response.record_info.records.Count; j++)
            {
                if (response.record_info.records[j] == null)
                {
                    continue;
                }
                m_GuildDonationRecordList.Add(response.record_info.records[j]);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDonationRecord);
        }
        else if (response.operator_type == 0)
        {
            m_GuildRecordList.Clear();
            for (int i = 0; i < response.record_info.records.Count; i++)
            {
                if (response.record_info.records[i] == null)
                {
                    continue;
                }
                m_GuildRecordList.Add(response.record_info.records[i]);
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildRecord);
        }
    }
    public void DisposeGuildPayoffResponse(PBGuildPayoffResponse response)
    {
        if (response == null)
        {
            return;
        }
        m_GuildContri = response.guild_contri;
        m_GuildAllSalary = response.all_salary;
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildPayOff);
    }
    public void DisposeGuildBuildingLvUpResponse(PBBuildingLvUpResponse response)
    {
        // A ret_code other than 1 shows the message keyed by that code as text and stops without
        // touching state.
        if (response == null)
        {
            return;
        }
        if (response.ret_code != 1) //1正常
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            return;
        }
        if (m_MyGuildBuilding == null)
        {
            return;
        }
        m_MyGuildBuilding.due_time = response.left_time;
        m_MyGuildBuilding.finish_task_count = response.finish_task_count;
        m_MyGuildBuilding.publish_count = response.publish_times;
        // Every cached building with the response's type is replaced; the loop has no break. If
        // none matches, the building is appended. When the cached list is null, the new building
        // is not stored.
        if (response.building != null && m_MyGuildBuilding.buildings != null)
        {
            bool isExist = false;
            for (int i = 0; i < m_MyGuildBuilding.buildings.Count; i++)
            {
                PBBuilding building = m_MyGuildBuilding.buildings[i];
                if (building == null)
                {
                    continue;
                }
                if (building.type == response.building.type)
                {
                    m_MyGuildBuilding.buildings[i] = response.building;
                    isExist = true;
                }
            }
            if (!isExist)
            {
                m_MyGuildBuilding.buildings.Add(response.building);
            }
        }
        m_MyGuildDetail.guild_money = response.guild_money;
        // The first event carries the response for listeners that need its details;
        // GERefreshBuildOutTask follows with no parameter.
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBuildingLvUp);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshBuildOutTask);//建筑升级时，通知建筑外总览界面刷新，因为建筑升级以后，总览界面上加载的prefab也需要刷新
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage("Guild_Building_Success");
    }
    public void DisposeGuildSkillInfoResponse(PBGuildSkillInfoResponse response)
    {
        // A full refresh: fight power is stored and both the property list and the learned skill
        // list are rebuilt from the response, skipping nulls.
        if (response == null || response.properties == null || response.properties.properties == null || response.skills_info == null)
        {
            return;
        }
        if (m_GuildSkillInfo == null)
        {
            return;
        }
        m_GuildSkillInfo.m_FightPower = response.fight_power;
        if (m_GuildSkillInfo.m_PropertyList == null)
        {
            m_GuildSkillInfo.m_PropertyList = new List<PBProperty>();
        }
        else
        {
            m_GuildSkillInfo.m_PropertyList.Clear();
        }
        for (int i = 0; i < response.properties.properties.Count; i++)
        {
            if (response.properties.properties[i] == null)
            {
                continue;
            }
            m_GuildSkillInfo.m_PropertyList.Add(response.properties.properties[i]);
        }
        if (m_GuildSkillInfo.m_SkillList == null)
        {
            m_GuildSkillInfo.m_SkillList = new List<PBSkillInfo>();
        }
        else
        {
            m_GuildSkillInfo.m_SkillList.Clear();
        }
        for (int i = 0; i < response.skills_info.Count; i++)
        {
            if (response.skills_info[i] == null)
            {
                continue;
            }
            m_GuildSkillInfo.m_SkillList.Add(response.skills_info[i]);
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSkillInfo);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildSkillLearnResponse(PBSkillLearnResponse response)
    {
        // Property list and fight power are replaced wholesale. The single learned skill replaces
        // the cached entry with the same skill_secial_id, or is appended.
        if (response == null || response.properties == null || response.properties.properties == null || response.skill_info == null)
        {
            return;
        }
        if (m_GuildSkillInfo == null)
        {
            return;
        }
        m_GuildSkillInfo.m_FightPower = response.fight_power;
        if (m_GuildSkillInfo.m_PropertyList == null)
        {
            m_GuildSkillInfo.m_PropertyList = new List<PBProperty>();
        }
        else
        {
            m_GuildSkillInfo.m_PropertyList.Clear();
        }
        for (int i = 0; i < response.properties.properties.Count; i++)
        {
            if (response.properties.properties[i] == null)
            {
                continue;
            }
            m_GuildSkillInfo.m_PropertyList.Add(response.properties.properties[i]);
        }
        if (m_GuildSkillInfo.m_SkillList == null)
        {
            m_GuildSkillInfo.m_SkillList = new List<PBSkillInfo>();
        }
        bool isExist = false;
        for (int i = 0; i < m_GuildSkillInfo.m_SkillList.Count; i++)
        {
            if (m_GuildSkillInfo.m_SkillList[i] == null)
            {
                continue;
            }
            if (m_GuildSkillInfo.m_SkillList[i].skill_secial_id == response.skill_info.skill_secial_id)
            {
                m_GuildSkillInfo.m_SkillList[i] = response.skill_info;
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            m_GuildSkillInfo.m_SkillList.Add(response.skill_info);
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSkillLearn);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildSkillStudyResponse(PBSkillStudyResponse response)
    {
        // Replaces the skill tower entry with the same secial_id or appends it, then updates guild
        // money. A null cached tower list drops the response with no event.
        if (response == null || response.skill_tower_level == null)
        {
            return;
        }
        if (m_MyGuildBuilding == null || m_MyGuildBuilding.skill_tower_level == null)
        {
            return;
        }
        bool isExist = false;
        for (int i = 0; i < m_MyGuildBuilding.skill_tower_level.Count; i++)
        {
            if (m_MyGuildBuilding.skill_tower_level[i] == null)
            {
                continue;
            }
            if (m_MyGuildBuilding.skill_tower_level[i].secial_id == response.skill_tower_level.secial_id)
            {
                m_MyGuildBuilding.skill_tower_level[i] = response.skill_tower_level;
                isExist = true;
                break;
            }
        }
        if (!isExist)
        {
            m_MyGuildBuilding.skill_tower_level.Add(response.skill_tower_level);
        }
        if (m_MyGuildDetail != null)
        {
            m_MyGuildDetail.guild_money = response.guild_money;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSkillStudy);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildSkillCDTimeResponse(PBSkillCDTimeResponse response)
    {
        // Replaces a matching skill tower entry only; an unknown secial_id is not added, but the
        // event is still raised.
        if (response == null || response.skill_tower_level == null)
        {
            return;
        }
        if (m_MyGuildBuilding == null || m_MyGuildBuilding.skill_tower_level == null)
        {
            return;
        }
        for (int i = 0; i < m_MyGuildBuilding.skill_tower_level.Count; i++)
        {
            if (m_MyGuildBuilding.skill_tower_level[i] == null)
            {
                continue;
            }
            if (m_MyGuildBuilding.skill_tower_level[i].secial_id == response.skill_tower_level.secial_id)
            {
                m_MyGuildBuilding.skill_tower_level[i] = response.skill_tower_level;
                break;
            }
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSkillCDTime);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildSkillStudyInfoResponse(PBSkillStudyInfoResponse response)
    {
        // Rebuilds the whole skill tower list from the response, creating the list if needed and
        // skipping nulls.
        if (response == null || response.skill_tower_level == null)
        {
            return;
        }
        if (m_MyGuildBuilding == null)
        {
            return;
        }
        if (m_MyGuildBuilding.skill_tower_level == null)
        {
            m_MyGuildBuilding.skill_tower_level = new List<PBSkillStudy>();
        }
        else
        {
            m_MyGuildBuilding.skill_tower_level.Clear();
        }
        for (int i = 0; i < response.skill_tower_level.Count; i++)
        {
            if (response.skill_tower_level[i] == null)
            {
                continue;
            }
            m_MyGuildBuilding.skill_tower_level.Add(response.skill_tower_level[i]);
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildSkillStudyInfo);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildBlessResponse(PBGuildBlessResponse response)
    {
        // Stores the bless flag and appends the new award to the player's award list, creating the
        // list if it is null.
        if (response == null)
        {
            return;
        }
        if (m_MyGuildMember != null)
        {
            m_MyGuildMember.do_bless = response.do_bless;
            if (m_MyGuildMember.awards == null)
            {
                m_MyGuildMember.awards = new List<PBGBlessAward>();
                m_MyGuildMember.awards.Add(response.award);
            }
            else
            {
                m_MyGuildMember.awards.Add(response.award);
            }
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBlessResponse);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildEnterDrunkeryNotice(PBEnterDrunkeryNotice response)
    {
        // Stores the wine list by reference, opens guild_drink_panel, then raises the event with
        // the notice attached.
        if (response == null || response.wine == null)
        {
            return;
        }
        if (m_MyGuildMember != null)
        {
            m_MyGuildMember.wine = response.wine;
        }
        GameUIManager.instance.ShowWindow("guild_drink_panel");
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEEnterDrunkeryNotice);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildLeaveDrunkeryNotice(PBLeaveDrunkeryNotice response)
    {
        // Closes guild_drink_panel through the rollback close, then raises the event.
        if (response == null)
        {
            return;
        }
        GameUIManager.instance.CloseWindowToRollback("guild_drink_panel");
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELeaveDrunkeryNotice);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildDrinkeResponse(PBDrinkeResponse response)
    {
        if (response == null)
        {
            return;
        }
        // Shows the experience gain as floating text; increase_exp 50 appears as "+50".
        CharacterEntity.SendFloatTextInfo(0, "+" + response.increase_exp, 0.0f, "GetExp");
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDrinkResponse);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildOpenBanquetResponse(PBOpenBanquetResponse response)
    {
        // The response's left_time is stored as banquet_end_time.
        if (response == null)
        {
            return;
        }
        if (m_MyGuildBuilding != null)
        {
            m_MyGuildBuilding.banquet_end_time = response.left_time;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEOpenBanquetResponse);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildMakeWineResponse(PBMakeWineResponse response)
    {
        // Stores the brewing end time and the new wine. The wine replaces the cached wine of the
        // same type, or is appended, or starts a new list.
        if (response == null)
        {
            return;
        }
        if (m_MyGuildMember != null)
        {
            m_MyGuildMember.make_wine_end_time = response.left_time;
            if (m_MyGuildMember.wine == null)
            {
                m_MyGuildMember.wine = new List<PBWine>();
                m_MyGuildMember.wine.Add(response.wine);
            }
            else
            {
                bool isExist = false;
                for (int i = 0; i < m_MyGuildMember.wine.Count; i++)
                {
                    if (m_MyGuildMember.wine[i] == null)
                    {
                        continue;
                    }
                    if (m_MyGuildMember.wine[i].type == response.wine.type)
                    {
                        m_MyGuildMember.wine[i] = response.wine;
                        isExist = true;
                        break;
                    }
                }
                if (!isExist)
                {
                    m_MyGuildMember.wine.Add(response.wine);
                }
            }
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildMakeWineResponse);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    /// <summary>
    /// ID from the most recent invite. A newer invite overwrites it before the player confirms, so
    /// confirmation always targets the latest one.
    /// </summary>
    private ulong m_GuildInviteID = 0; 
    public void DisposeGuildInviteNotice(PBGuildInviteNotice response)
    {
        // Fills the localized GuildInviteNotice template with the inviter's name and guild name as
        // format arguments 0 and 1. It then shows the confirm panel with OnConfirmInvite as the
        // callback.
        if (response == null)
        {
            return;
        }
        m_GuildInviteID = response.guild_id;
        Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(
            GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildInviteNotice"),
            response.player_name, response.guild_name);
        Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmInvite;
        GameUIManager.instance.ShowWindow("affirm_panel");
    }
    private void OnConfirmInvite()
    {
        // Sends a join request for the stored invite guild ID.
        MsgGuild.SendGuildApplyJoinRequest(m_GuildInviteID);
    }
    public void DisposeBeKickoutedNotice(PBBeKickoutedNotice response)
    {
        // Clears local guild state, shows the Guild_KICKED message, then raises GEBeKickoutGuild
        // with the notice.
        if (response == null)
        {
            return;
        }
        ClearMyGuildInfo();
        Singleton<MessageCodeMgr>.GetInstance().ShowMessage("Guild_KICKED");

        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBeKickoutGuild);
        if (eve != null)
        {
            eve.AddParameter(response);
        }

    }
    public void DisposeGuildDismissResponse(PBMsgGuildDismissResponse response)
    {
        if (response == null)
        {
            return;
        }
        // dismiss holds the countdown from left_cd; the cancel response resets it to 0.
        if (m_MyGuildSummary != null)
        {
            m_MyGuildSummary.dismiss = (uint)response.left_cd;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildDismiss);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildCancelDismissResponse(PBMsgGuildCancelDismissResponse response)
    {
        if (response == null)
        {
            return;
        }
        if (m_MyGuildSummary != null)
        {
            m_MyGuildSummary.dismiss = 0;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildCancelDismiss);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeOpenGuildBossResponse(PBOpenGuildBossResponse response)
    {
        // Records the opened boss sheet in dungeon_id and swaps in the new boss entry with the
        // same dungeon_sheet. It then removes that sheet's ID from the closed list, converting the
        // name through SheetManager.
        if (response == null || response.boss_info == null)
        {
            return;
        }
        if (m_PBGuildBoss == null)
        {
            return;
        }
        dungeon_id = response.boss_info.dungeon_sheet;
        for (int i = 0; i < m_PBGuildBoss.info.Count; i++)
        {
            if (m_PBGuildBoss.info[i] == null)
            {
                continue;
            }
            if (m_PBGuildBoss.info[i].dungeon_sheet == response.boss_info.dungeon_sheet)
            {
                m_PBGuildBoss.info[i] = response.boss_info;
                break;
            }
        }
        // With a null closed-boss list the handler returns here, so GEGuildBossOpen is not raised.
        if (m_CloseBossList == null)
        {
            return;
        }
        for (int i = 0; i < m_CloseBossList.Count; i++)
        {
            if (m_CloseBossList[i] == Singleton<SheetManager>.GetInstance().GetSheetIDByName(response.boss_info.dungeon_sheet))
            {
                m_CloseBossList.RemoveAt(i);
                break;
            }
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBossOpen);
        if (eve != null)
        {
            eve.AddParameter(response);
        }

    }
    public void DisposeOpenGuildBossNotice(PBOpenGuildBossNotice response)
    {
        // Replaces the matching boss entry; dungeon_id changes only when a match is found.
        if (response == null || response.boss_info == null)
        {
            return;
        }
        if (m_PBGuildBoss == null)
        {
            return;
        }
        for (int i = 0; i < m_PBGuildBoss.info.Count; i++)
        {
            if (m_PBGuildBoss.info[i] == null)
            {
                continue;
            }
            if (m_PBGuildBoss.info[i].dungeon_sheet == response.boss_info.dungeon_sheet)
            {
                m_PBGuildBoss.info[i] = response.boss_info;
                dungeon_id = response.boss_info.dungeon_sheet;
                break;
            }
        }
        PBEScenePlayType scene_play_type = Singleton<CMapManager>.GetInstance().GetScenePlayType(Singleton<GameClient>.GetInstance().MapID);
        // The confirm prompt is shown only in eSPT_MainCity, eSPT_Wild and esPT_BianJing scenes;
        // the event is raised in every scene.
        if (scene_play_type == PBEScenePlayType.eSPT_MainCity || scene_play_type == PBEScenePlayType.eSPT_Wild || scene_play_type == PBEScenePlayType.esPT_BianJing)
        {
            Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GuildBossOpen");
            Singleton<AffrimManager>.GetInstance().OnAffirmed = OnConfirmEnter;
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBossOpen);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    private void OnConfirmEnter()
    {
        // Uses dungeon_id at the moment of confirmation, so a later boss notice that arrives first
        // changes the dungeon entered.
        MsgGuild.SendEnterGuildBossReport(dungeon_id);
    }
    public void DisposeGuildBossEndNotice(PBGuildBossEndNotice response)
    {
        // The boss entry is matched by comparing dungeon_sheet as text with the notice's
        // dungeon_id. Only the first match is marked closed, in place.
        if (response == null)
        {
            return;
        }
        if (m_PBGuildBoss == null)
        {
            return;
        }
        for (int i = 0; i < m_PBGuildBoss.info.Count; i++)
        {
            if (m_PBGuildBoss.info[i] == null)
            {
                continue;
            }
            if (m_PBGuildBoss.info[i].dungeon_sheet.ToString() == response.dungeon_id)
            {
                m_PBGuildBoss.info[i].boss_status = PBEGuildBossStatus.eGuildBoss_Close;
                break;
            }
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBossEnd);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildBossDamageNotice(PBGuildBossDamageNotice response)
    {
        // Passes the damage notice through to listeners without changing cached state.
        if (response == null)
        {
            return;
        }
        ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEGuildBossDamageNotice);
        if (eve != null)
        {
            eve.AddParameter(response);
        }
    }
    public void DisposeGuildBossStatusResponse(PBMsgGuildBossStatusResponse response)
    {
        // Replaces the closed-boss list by reference. A null value makes
        // DisposeOpenGuildBossResponse return before raising its event.
        if (response == null)
        {
            return;
        }
        m_CloseBossList = response.closed_boss;
    }
    public PBGuildDonateConfig GetGuildDonateConfig()
    {
        // Null when no guild config object exists; otherwise the config's donate section, which
        // may itself be null.
        if (m_GuildConfig == null)
        {
            return null;
        }
        return m_GuildConfig.donate_config;
    }
    public List<PBSkillStudyCfg> GetSkillStudyList()
    {
        // Skill study entries from the guild building config; IsDye treats null or empty as "no
        // dye".
        if (m_GuildConfig == null || m_GuildConfig.guild_building == null)
        {
            return null;
        }
        return m_GuildConfig.guild_building.skill_study;
    }
    public List<PBSkillLearnCfg> GetSkillLearnList()
    {
        // Skill learn entries from the guild building config, or null when the building section is
        // missing.
        if (m_GuildConfig == null || m_GuildConfig.guild_building == null)
        {
            return null;
        }
        return m_GuildConfig.guild_building.skill_learn;
    }
    public bool IsHaveGuildApplicant()
    {
        // True when the applicant list holds at least one entry, null entries included.
        if (m_PBGuildApplicantList == null || m_PBGuildApplicantList.Count <= 0)
        {
            return false;
        }
        return true;
    }
    public bool IsHaveOpenBoss()
    {
        // True when any non-null boss entry has status eGuildBoss_Open.
        if (m_PBGuildBoss == null || m_PBGuildBoss.info == null || m_PBGuildBoss.info.Count <= 0)
        {
            return false;
        }
        for (int i = 0; i < m_PBGuildBoss.info.Count; i++)
        {
            if (m_PBGuildBoss.info[i] == null)
            {
                continue;
            }
            if (m_PBGuildBoss.info[i].boss_status == PBEGuildBossStatus.eGuildBoss_Open)
            {
                return true;
            }
        }
        return false;
    }
    private void OnQuickJionGuild(ClientEvent eve)
    {
        // Handles GEQuickJionGuild: the guild ID text is parsed with TryParse. A failed parse or a
        // missing parameter leaves 0, and no request is sent for ID 0.
        if (eve == null)
        {
            return;
        }
        ulong guildID = 0;
        if (eve.GetParametersCout() > 0)
        {
            string id = string.Empty;
            eve.GetParameterString(ref id, 0);
            UInt64.TryParse(id, out guildID);
        }
        if (guildID > 0)
        {
            MsgGuild.SendGuildApplyJoinRequest(guildID);
        }
    }

    /// <summary>
    /// Dungeon sheet of the last opened boss; OnConfirmEnter sends it when the player accepts the
    /// prompt.
    /// </summary>
    private string dungeon_id = string.Empty;
}
