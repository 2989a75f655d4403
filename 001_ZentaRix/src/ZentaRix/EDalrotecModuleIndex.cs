/*
 * Numbers a set of modules with one value each, and marks every member for both protobuf-net and
 * XmlSerializer, so one number travels in binary messages and one text name appears in XML. Values
 * 1 to 30 run without gaps, 36 stands alone, and the last three sit far above the rest. No member
 * has the value 0, so default(EDalrotecModuleIndex), or a zero read from anywhere, holds no named
 * member.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    /// <summary>
    /// The explicit contract and XML type names fix the serialized name at EDalrotecModuleIndex, so
    /// renaming the C# enum would not change what other ends see. Renaming a member likewise leaves
    /// its XML text unchanged, because each XmlEnumAttribute spells the name out.
    /// </summary>
    [ProtoContract(Name = @"EDalrotecModuleIndex")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "EDalrotecModuleIndex")]
    public enum EDalrotecModuleIndex
    {

        /// <summary>
        /// Each member repeats its number in ProtoEnum Value and its name in XmlEnumAttribute. When
        /// adding a member, keep all three in step so that the C# value, the protobuf number and
        /// the XML text describe the same entry. For example, MOD_SceneManager is 1 in code, 1 in
        /// the ProtoEnum and "MOD_SceneManager" in XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_SceneManager")]
        [ProtoEnum(Name = @"MOD_SceneManager", Value = 1)]
        MOD_SceneManager = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_PlayerLobby")]
        [ProtoEnum(Name = @"MOD_PlayerLobby", Value = 2)]
        MOD_PlayerLobby = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_ItemManager")]
        [ProtoEnum(Name = @"MOD_ItemManager", Value = 3)]
        MOD_ItemManager = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_QuestManager")]
        [ProtoEnum(Name = @"MOD_QuestManager", Value = 4)]
        MOD_QuestManager = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_SkillManager")]
        [ProtoEnum(Name = @"MOD_SkillManager", Value = 5)]
        MOD_SkillManager = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_MagicWeaponManager")]
        [ProtoEnum(Name = @"MOD_MagicWeaponManager", Value = 6)]
        MOD_MagicWeaponManager = 6,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_BattlefieldManager")]
        [ProtoEnum(Name = @"MOD_BattlefieldManager", Value = 7)]
        MOD_BattlefieldManager = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_VipManager")]
        [ProtoEnum(Name = @"MOD_VipManager", Value = 8)]
        MOD_VipManager = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_ShopManager")]
        [ProtoEnum(Name = @"MOD_ShopManager", Value = 9)]
        MOD_ShopManager = 9,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_JobManager")]
        [ProtoEnum(Name = @"MOD_JobManager", Value = 10)]
        MOD_JobManager = 10,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_GemManager")]
        [ProtoEnum(Name = @"MOD_GemManager", Value = 11)]
        MOD_GemManager = 11,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_DungeonManager")]
        [ProtoEnum(Name = @"MOD_DungeonManager", Value = 12)]
        MOD_DungeonManager = 12,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_MailManager")]
        [ProtoEnum(Name = @"MOD_MailManager", Value = 13)]
        MOD_MailManager = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_EventManager")]
        [ProtoEnum(Name = @"MOD_EventManager", Value = 14)]
        MOD_EventManager = 14,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_IUManager")]
        [ProtoEnum(Name = @"MOD_IUManager", Value = 15)]
        MOD_IUManager = 15,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_GuildManager")]
        [ProtoEnum(Name = @"MOD_GuildManager", Value = 15)]
        MOD_GuildManager = 15,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_PositionManager")]
        [ProtoEnum(Name = @"MOD_PositionManager", Value = 16)]
        MOD_PositionManager = 16,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_CommonManager")]
        [ProtoEnum(Name = @"MOD_CommonManager", Value = 17)]
        MOD_CommonManager = 17,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_FashionManager")]
        [ProtoEnum(Name = @"MOD_FashionManager", Value = 18)]
        MOD_FashionManager = 18,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_SpanIMBattleManager")]
        [ProtoEnum(Name = @"MOD_SpanIMBattleManager", Value = 19)]
        MOD_SpanIMBattleManager = 19,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_RedPacketManager")]
        [ProtoEnum(Name = @"MOD_RedPacketManager", Value = 20)]
        MOD_RedPacketManager = 20,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_MountManager")]
        [ProtoEnum(Name = @"MOD_MountManager", Value = 21)]
        MOD_MountManager = 21,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_UIOpenManager")]
        [ProtoEnum(Name = @"MOD_UIOpenManager", Value = 22)]
        MOD_UIOpenManager = 22,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_FightManager")]
        [ProtoEnum(Name = @"MOD_FightManager", Value = 23)]
        MOD_FightManager = 23,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_SinglePvPManager")]
        [ProtoEnum(Name = @"MOD_SinglePvPManager", Value = 24)]
        MOD_SinglePvPManager = 24,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_PetManager")]
        [ProtoEnum(Name = @"MOD_PetManager", Value = 25)]
        MOD_PetManager = 25,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_TeamManager")]
        [ProtoEnum(Name = @"MOD_TeamManager", Value = 26)]
        MOD_TeamManager = 26,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_MatchManager")]
        [ProtoEnum(Name = @"MOD_MatchManager", Value = 27)]
        MOD_MatchManager = 27,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_Friend")]
        [ProtoEnum(Name = @"MOD_Friend", Value = 28)]
        MOD_Friend = 28,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_CangQiongPk")]
        [ProtoEnum(Name = @"MOD_CangQiongPk", Value = 29)]
        MOD_CangQiongPk = 29,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_SignActivity")]
        [ProtoEnum(Name = @"MOD_SignActivity", Value = 30)]
        MOD_SignActivity = 30,

        /// <summary>
        /// MOD_NewRoleAct jumps from 30 to 36, so 31 to 35 have no name here. Casting such a number
        /// gives an unnamed value, and Enum.IsDefined reports false for it.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_NewRoleAct")]
        [ProtoEnum(Name = @"MOD_NewRoleAct", Value = 36)]
        MOD_NewRoleAct = 36,


        /// <summary>
        /// The last three members leave a wide gap above 36: every value from 37 to 16383 is
        /// unnamed, as are the values between 16384, 20480 and 28672. An array indexed directly by
        /// these values would need 28673 slots to reach MOD_MsgToClient.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_DimensionExampler")]
        [ProtoEnum(Name = @"MOD_DimensionExampler", Value = 16384)]
        MOD_DimensionExampler = 16384,

        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_BigWorldBattle")]
        [ProtoEnum(Name = @"MOD_BigWorldBattle", Value = 20480)]
        MOD_BigWorldBattle = 20480,

        /// <summary>
        /// MOD_MsgToClient has the largest value and ends the list without a trailing comma, so a
        /// new member after it needs a comma added here.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("MOD_MsgToClient")]
        [ProtoEnum(Name = @"MOD_MsgToClient", Value = 28672)]
        MOD_MsgToClient = 28672
    }
}
