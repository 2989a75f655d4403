/*
 * Defines the numeric ids that tag service messages and binds each one to fixed names for two
 * serializers. protobuf-net writes the number given in ProtoEnum, and XmlSerializer writes the
 * string given in XmlEnum. Members sit in blocks by hundreds, and related members share a name
 * prefix, though a prefix does not always fix the block. For every member, the C# value equals the
 * ProtoEnum Value, and both name strings copy the identifier. That way an int cast, a protobuf
 * read and an XML parse all land on the same member. No member has the value zero, so
 * default(EServiceMessageId) names none of them.
 */
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    /// <summary>
    /// Both attributes pin the serialized type name to the text EServiceMessageId: the XML type
    /// name and the protobuf schema name. Renaming the C# enum therefore leaves both serialized
    /// forms unchanged as long as these two strings stay as they are.
    /// </summary>
    [XmlTypeAttribute(TypeName = "EServiceMessageId")]
    [ProtoContract(Name = @"EServiceMessageId")]
    public enum EServiceMessageId
    {
        /// <summary>
        /// The MSG_ROLE_ block holds the lowest values, 1 to 4, and 5 to 100 are unused.
        /// protobuf-net puts the ProtoEnum Value on the wire, so changing a number here or below
        /// changes what any peer decodes. A new member must take a number no other member uses, and
        /// its C# value and ProtoEnum Value must be set to that same number to keep the match every
        /// member has now.
        /// </summary>
        [XmlEnum("MSG_ROLE_ENTER_EGS")]
        [ProtoEnum(Name = @"MSG_ROLE_ENTER_EGS", Value = 1)]
        MSG_ROLE_ENTER_EGS = 1,
        [XmlEnum("MSG_ROLE_LEAVE_EGS")]
        [ProtoEnum(Name = @"MSG_ROLE_LEAVE_EGS", Value = 2)]
        MSG_ROLE_LEAVE_EGS = 2,
        [XmlEnum("MSG_ROLE_DELETE")]
        [ProtoEnum(Name = @"MSG_ROLE_DELETE", Value = 3)]
        MSG_ROLE_DELETE = 3,
        [XmlEnum("MSG_ROLE_SYNC")]
        [ProtoEnum(Name = @"MSG_ROLE_SYNC", Value = 4)]
        MSG_ROLE_SYNC = 4,
        /// <summary>
        /// The MSG_GM_ block starts at 101, not 100, and runs without gaps to 112. The XML and
        /// proto name strings repeat each identifier letter for letter, so renaming a member means
        /// editing all three strings together. Otherwise the XML text and schema name drift from
        /// the C# name.
        /// </summary>
        [XmlEnum("MSG_GM_KICK_ROLE")]
        [ProtoEnum(Name = @"MSG_GM_KICK_ROLE", Value = 101)]
        MSG_GM_KICK_ROLE = 101,
        [XmlEnum("MSG_GM_ANNOUCE")]
        [ProtoEnum(Name = @"MSG_GM_ANNOUCE", Value = 102)]
        MSG_GM_ANNOUCE = 102,
        [XmlEnum("MSG_GM_MOVE_ROLE")]
        [ProtoEnum(Name = @"MSG_GM_MOVE_ROLE", Value = 103)]
        MSG_GM_MOVE_ROLE = 103,
        [XmlEnum("MSG_GM_SHUTUP")]
        [ProtoEnum(Name = @"MSG_GM_SHUTUP", Value = 104)]
        MSG_GM_SHUTUP = 104,
        [XmlEnum("MSG_GM_CANCEL_SHUTUP")]
        [ProtoEnum(Name = @"MSG_GM_CANCEL_SHUTUP", Value = 105)]
        MSG_GM_CANCEL_SHUTUP = 105,
        [XmlEnum("MSG_GM_TRANSFER_GROUP")]
        [ProtoEnum(Name = @"MSG_GM_TRANSFER_GROUP", Value = 106)]
        MSG_GM_TRANSFER_GROUP = 106,
        [XmlEnum("MSG_GM_DELETE_GROUP")]
        [ProtoEnum(Name = @"MSG_GM_DELETE_GROUP", Value = 107)]
        MSG_GM_DELETE_GROUP = 107,
        [XmlEnum("MSG_GM_RENAME_ROLE")]
        [ProtoEnum(Name = @"MSG_GM_RENAME_ROLE", Value = 108)]
        MSG_GM_RENAME_ROLE = 108,
        [XmlEnum("MSG_GM_SEND_MAIL")]
        [ProtoEnum(Name = @"MSG_GM_SEND_MAIL", Value = 109)]
        MSG_GM_SEND_MAIL = 109,
        [XmlEnum("MSG_GM_RECOVER_ROLE")]
        [ProtoEnum(Name = @"MSG_GM_RECOVER_ROLE", Value = 110)]
        MSG_GM_RECOVER_ROLE = 110,
        [XmlEnum("MSG_GM_CLEAR_ITEM")]
        [ProtoEnum(Name = @"MSG_GM_CLEAR_ITEM", Value = 111)]
        MSG_GM_CLEAR_ITEM = 111,
        /// <summary>
        /// This is the last GM id at 112, and 113 to 200 are free. Adding a GM member at 113 keeps
        /// the block contiguous without touching any existing number.
        /// </summary>
        [XmlEnum("MSG_GM_COMMAND")]
        [ProtoEnum(Name = @"MSG_GM_COMMAND", Value = 112)]
        MSG_GM_COMMAND = 112,
        /// <summary>
        /// The MSG_CONSIGN_ block is 201 to 209 with no gaps. It has both MSG_CONSIGN_GETRWD at 205
        /// and MSG_CONSIGN_GETREWARD at 208 as separate members with separate numbers and XML
        /// strings, so one cannot stand in for the other on either wire format.
        /// </summary>
        [XmlEnum("MSG_CONSIGN_MYLIST")]
        [ProtoEnum(Name = @"MSG_CONSIGN_MYLIST", Value = 201)]
        MSG_CONSIGN_MYLIST = 201,
        [XmlEnum("MSG_CONSIGN_LIST")]
        [ProtoEnum(Name = @"MSG_CONSIGN_LIST", Value = 202)]
        MSG_CONSIGN_LIST = 202,
        [XmlEnum("MSG_CONSIGN_UP")]
        [ProtoEnum(Name = @"MSG_CONSIGN_UP", Value = 203)]
        MSG_CONSIGN_UP = 203,
        [XmlEnum("MSG_CONSIGN_DOWN")]
        [ProtoEnum(Name = @"MSG_CONSIGN_DOWN", Value = 204)]
        MSG_CONSIGN_DOWN = 204,
        [XmlEnum("MSG_CONSIGN_GETRWD")]
        [ProtoEnum(Name = @"MSG_CONSIGN_GETRWD", Value = 205)]
        MSG_CONSIGN_GETRWD = 205,
        [XmlEnum("MSG_CONSIGN_BUY")]
        [ProtoEnum(Name = @"MSG_CONSIGN_BUY", Value = 206)]
        MSG_CONSIGN_BUY = 206,
        [XmlEnum("MSG_CONSIGN_LISTEX")]
        [ProtoEnum(Name = @"MSG_CONSIGN_LISTEX", Value = 207)]
        MSG_CONSIGN_LISTEX = 207,
        [XmlEnum("MSG_CONSIGN_GETREWARD")]
        [ProtoEnum(Name = @"MSG_CONSIGN_GETREWARD", Value = 208)]
        MSG_CONSIGN_GETREWARD = 208,
        [XmlEnum("MSG_CONSIGN_TIP")]
        [ProtoEnum(Name = @"MSG_CONSIGN_TIP", Value = 209)]
        MSG_CONSIGN_TIP = 209,
        /// <summary>
        /// This block starts at exactly 300 and holds three ids, 300 to 302, in the order require,
        /// response, cancel. 303 to 399 are unused.
        /// </summary>
        [XmlEnum("MSG_BIANJING_TP_REQUIRE")]
        [ProtoEnum(Name = @"MSG_BIANJING_TP_REQUIRE", Value = 300)]
        MSG_BIANJING_TP_REQUIRE = 300,
        [XmlEnum("MSG_BIANJING_TP_RESPONSE")]
        [ProtoEnum(Name = @"MSG_BIANJING_TP_RESPONSE", Value = 301)]
        MSG_BIANJING_TP_RESPONSE = 301,
        [XmlEnum("MSG_BIANJING_TP_CANCEL")]
        [ProtoEnum(Name = @"MSG_BIANJING_TP_CANCEL", Value = 302)]
        MSG_BIANJING_TP_CANCEL = 302,
        /// <summary>
        /// The 400 block has only two members, 400 and 401, with no shared prefix between them. So
        /// this block is not tied to one name family.
        /// </summary>
        [XmlEnum("MSG_CHAT_EX_REQUIRE")]
        [ProtoEnum(Name = @"MSG_CHAT_EX_REQUIRE", Value = 400)]
        MSG_CHAT_EX_REQUIRE = 400,
        /// <summary>
        /// This id uses the MSG_GATE_ prefix yet sits at 401, while every other MSG_GATE_ member is
        /// in the 700 block. Code that groups ids should test numeric ranges or exact members, not
        /// name prefixes.
        /// </summary>
        [XmlEnum("MSG_GATE_PRIVATE_CHAT")]
        [ProtoEnum(Name = @"MSG_GATE_PRIVATE_CHAT", Value = 401)]
        MSG_GATE_PRIVATE_CHAT = 401,
        /// <summary>
        /// The MSG_TEAM_ block is the largest: 35 members filling every number from 500 to 534.
        /// Each existing number is taken, so a new team id has to go at 535 or later to avoid a
        /// clash.
        /// </summary>
        [XmlEnum("MSG_TEAM_BUILD_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_BUILD_REQUIRE", Value = 500)]
        MSG_TEAM_BUILD_REQUIRE = 500,
        [XmlEnum("MSG_TEAM_BUILD_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_BUILD_RESPONSE", Value = 501)]
        MSG_TEAM_BUILD_RESPONSE = 501,
        [XmlEnum("MSG_TEAM_DISMISS_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_DISMISS_REQUIRE", Value = 502)]
        MSG_TEAM_DISMISS_REQUIRE = 502,
        [XmlEnum("MSG_TEAM_CHANGE_LEADER_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_CHANGE_LEADER_REQUIRE", Value = 503)]
        MSG_TEAM_CHANGE_LEADER_REQUIRE = 503,
        [XmlEnum("MSG_TEAM_LEAVE_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_LEAVE_REQUIRE", Value = 504)]
        MSG_TEAM_LEAVE_REQUIRE = 504,
        [XmlEnum("MSG_TEAM_KICK_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_KICK_REQUIRE", Value = 505)]
        MSG_TEAM_KICK_REQUIRE = 505,
        [XmlEnum("MSG_TEAM_INVITE_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_INVITE_REQUIRE", Value = 506)]
        MSG_TEAM_INVITE_REQUIRE = 506,
        [XmlEnum("MSG_TEAM_INVITE_EXAM_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_INVITE_EXAM_REQUIRE", Value = 507)]
        MSG_TEAM_INVITE_EXAM_REQUIRE = 507,
        [XmlEnum("MSG_TEAM_INVITE_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_INVITE_RESPONSE", Value = 508)]
        MSG_TEAM_INVITE_RESPONSE = 508,
        [XmlEnum("MSG_TEAM_APPLY_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_APPLY_REQUIRE", Value = 509)]
        MSG_TEAM_APPLY_REQUIRE = 509,
        [XmlEnum("MSG_TEAM_APPLY_ANSWER_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_APPLY_ANSWER_REQUIRE", Value = 510)]
        MSG_TEAM_APPLY_ANSWER_REQUIRE = 510,
        /// <summary>
        /// 511 and 512 pair a system build with its response. They sit apart from the player build
        /// pair at 500 and 501, so the two build paths carry different ids.
        /// </summary>
        [XmlEnum("MSG_TEAM_SYSTEM_BUILD")]
        [ProtoEnum(Name = @"MSG_TEAM_SYSTEM_BUILD", Value = 511)]
        MSG_TEAM_SYSTEM_BUILD = 511,
        [XmlEnum("MSG_TEAM_SYSTEM_BUILD_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_SYSTEM_BUILD_RESPONSE", Value = 512)]
        MSG_TEAM_SYSTEM_BUILD_RESPONSE = 512,
        [XmlEnum("MSG_TEAM_LEAVE_TEAM_DUNGEON")]
        [ProtoEnum(Name = @"MSG_TEAM_LEAVE_TEAM_DUNGEON", Value = 513)]
        MSG_TEAM_LEAVE_TEAM_DUNGEON = 513,
        /// <summary>
        /// Every member from 514 to 524 ends in _SYNC, but the suffix is not limited to this run:
        /// MSG_TEAM_MATCH_SYNC is at 531. A check for sync messages by range would miss it.
        /// </summary>
        [XmlEnum("MSG_TEAM_DISMISS_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_DISMISS_SYNC", Value = 514)]
        MSG_TEAM_DISMISS_SYNC = 514,
        [XmlEnum("MSG_TEAM_CHANGE_LEADER_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_CHANGE_LEADER_SYNC", Value = 515)]
        MSG_TEAM_CHANGE_LEADER_SYNC = 515,
        [XmlEnum("MSG_TEAM_ADD_MEMBER_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_ADD_MEMBER_SYNC", Value = 516)]
        MSG_TEAM_ADD_MEMBER_SYNC = 516,
        [XmlEnum("MSG_TEAM_REMOVE_MEMBER_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_REMOVE_MEMBER_SYNC", Value = 517)]
        MSG_TEAM_REMOVE_MEMBER_SYNC = 517,
        [XmlEnum("MSG_TEAM_ADD_APPLICANT_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_ADD_APPLICANT_SYNC", Value = 518)]
        MSG_TEAM_ADD_APPLICANT_SYNC = 518,
        [XmlEnum("MSG_TEAM_REMOVE_APPLICANT_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_REMOVE_APPLICANT_SYNC", Value = 519)]
        MSG_TEAM_REMOVE_APPLICANT_SYNC = 519,
        [XmlEnum("MSG_TEAM_ROLE_BASE_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_ROLE_BASE_SYNC", Value = 520)]
        MSG_TEAM_ROLE_BASE_SYNC = 520,
        [XmlEnum("MSG_TEAM_ROLE_ENTER_SCENE_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_ROLE_ENTER_SCENE_SYNC", Value = 521)]
        MSG_TEAM_ROLE_ENTER_SCENE_SYNC = 521,
        [XmlEnum("MSG_TEAM_ROLE_LEAVE_SCENE_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_ROLE_LEAVE_SCENE_SYNC", Value = 522)]
        MSG_TEAM_ROLE_LEAVE_SCENE_SYNC = 522,
        [XmlEnum("MSG_TEAM_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_SYNC", Value = 523)]
        MSG_TEAM_SYNC = 523,
        [XmlEnum("MSG_TEAM_BUILD_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_BUILD_SYNC", Value = 524)]
        MSG_TEAM_BUILD_SYNC = 524,
        /// <summary>
        /// 525 to 530 mix a standalone set call with require and response pairs. Here each require
        /// is followed directly by its response, as in 527/528 and 529/530.
        /// </summary>
        [XmlEnum("MSG_TEAM_SET_PURPOSE")]
        [ProtoEnum(Name = @"MSG_TEAM_SET_PURPOSE", Value = 525)]
        MSG_TEAM_SET_PURPOSE = 525,
        [XmlEnum("MSG_TEAM_PURPOSE_LIST_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_PURPOSE_LIST_REQUIRE", Value = 526)]
        MSG_TEAM_PURPOSE_LIST_REQUIRE = 526,
        [XmlEnum("MSG_TEAM_FETCH_TARGET_TEAM_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_FETCH_TARGET_TEAM_REQUIRE", Value = 527)]
        MSG_TEAM_FETCH_TARGET_TEAM_REQUIRE = 527,
        [XmlEnum("MSG_TEAM_FETCH_TARGET_TEAM_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_FETCH_TARGET_TEAM_RESPONSE", Value = 528)]
        MSG_TEAM_FETCH_TARGET_TEAM_RESPONSE = 528,
        [XmlEnum("MSG_TEAM_DUNGEON_CHECK_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_DUNGEON_CHECK_REQUIRE", Value = 529)]
        MSG_TEAM_DUNGEON_CHECK_REQUIRE = 529,
        [XmlEnum("MSG_TEAM_DUNGEON_CHECK_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_DUNGEON_CHECK_RESPONSE", Value = 530)]
        MSG_TEAM_DUNGEON_CHECK_RESPONSE = 530,
        /// <summary>
        /// This is the only _SYNC member after 524, placed between the dungeon check pair and the
        /// signup and session ids.
        /// </summary>
        [XmlEnum("MSG_TEAM_MATCH_SYNC")]
        [ProtoEnum(Name = @"MSG_TEAM_MATCH_SYNC", Value = 531)]
        MSG_TEAM_MATCH_SYNC = 531,
        [XmlEnum("MSG_TEAM_SIGNUP_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_SIGNUP_REQUIRE", Value = 532)]
        MSG_TEAM_SIGNUP_REQUIRE = 532,
        [XmlEnum("MSG_TEAM_SESSION_LEAVE_REQUIRE")]
        [ProtoEnum(Name = @"MSG_TEAM_SESSION_LEAVE_REQUIRE", Value = 533)]
        MSG_TEAM_SESSION_LEAVE_REQUIRE = 533,
        /// <summary>
        /// 534 closes the team block. 535 to 599 are free.
        /// </summary>
        [XmlEnum("MSG_TEAM_SESSION_LEAVE_RESPONSE")]
        [ProtoEnum(Name = @"MSG_TEAM_SESSION_LEAVE_RESPONSE", Value = 534)]
        MSG_TEAM_SESSION_LEAVE_RESPONSE = 534,
        /// <summary>
        /// The MSG_WORLD_LEVEL_ block is 600 to 604 with no gaps. None of its names ends in REQUEST
        /// or RESPONSE, so it has no pairing pattern to keep.
        /// </summary>
        [XmlEnum("MSG_WORLD_LEVEL_FINISH_QUEST")]
        [ProtoEnum(Name = @"MSG_WORLD_LEVEL_FINISH_QUEST", Value = 600)]
        MSG_WORLD_LEVEL_FINISH_QUEST = 600,
        [XmlEnum("MSG_WORLD_LEVEL_UPDATE")]
        [ProtoEnum(Name = @"MSG_WORLD_LEVEL_UPDATE", Value = 601)]
        MSG_WORLD_LEVEL_UPDATE = 601,
        [XmlEnum("MSG_WORLD_LEVEL_AWARD")]
        [ProtoEnum(Name = @"MSG_WORLD_LEVEL_AWARD", Value = 602)]
        MSG_WORLD_LEVEL_AWARD = 602,
        [XmlEnum("MSG_WORLD_LEVEL_INFO")]
        [ProtoEnum(Name = @"MSG_WORLD_LEVEL_INFO", Value = 603)]
        MSG_WORLD_LEVEL_INFO = 603,
        [XmlEnum("MSG_WORLD_LEVEL_CHANGE_ICON")]
        [ProtoEnum(Name = @"MSG_WORLD_LEVEL_CHANGE_ICON", Value = 604)]
        MSG_WORLD_LEVEL_CHANGE_ICON = 604,
        /// <summary>
        /// The MSG_REDPACKET_ block begins mid-hundred at 650 and runs to 657. In this block every
        /// even number is a REQUEST and the next odd number its RESPONSE, e.g. 652 and 653 for
        /// exchange. A new pair here should take 658 and 659 to keep that parity. 605 to 649 are
        /// unused.
        /// </summary>
        [XmlEnum("MSG_REDPACKET_SHAKE_REQUEST")]
        [ProtoEnum(Name = @"MSG_REDPACKET_SHAKE_REQUEST", Value = 650)]
        MSG_REDPACKET_SHAKE_REQUEST = 650,
        [XmlEnum("MSG_REDPACKET_SHAKE_RESPONSE")]
        [ProtoEnum(Name = @"MSG_REDPACKET_SHAKE_RESPONSE", Value = 651)]
        MSG_REDPACKET_SHAKE_RESPONSE = 651,
        [XmlEnum("MSG_REDPACKET_EXCHANGE_REQUEST")]
        [ProtoEnum(Name = @"MSG_REDPACKET_EXCHANGE_REQUEST", Value = 652)]
        MSG_REDPACKET_EXCHANGE_REQUEST = 652,
        [XmlEnum("MSG_REDPACKET_EXCHANGE_RESPONSE")]
        [ProtoEnum(Name = @"MSG_REDPACKET_EXCHANGE_RESPONSE", Value = 653)]
        MSG_REDPACKET_EXCHANGE_RESPONSE = 653,
        [XmlEnum("MSG_REDPACKET_EXCHANGE_LIST_REQUEST")]
        [ProtoEnum(Name = @"MSG_REDPACKET_EXCHANGE_LIST_REQUEST", Value = 654)]
        MSG_REDPACKET_EXCHANGE_LIST_REQUEST = 654,
        [XmlEnum("MSG_REDPACKET_EXCHANGE_LIST_RESPONSE")]
        [ProtoEnum(Name = @"MSG_REDPACKET_EXCHANGE_LIST_RESPONSE", Value = 655)]
        MSG_REDPACKET_EXCHANGE_LIST_RESPONSE = 655,
        /// <summary>
        /// 656 and 657 finish the even-request, odd-response run. After 657 nothing is used until
        /// 700.
        /// </summary>
        [XmlEnum("MSG_REDPACKET_JIFEN_REQUEST")]
        [ProtoEnum(Name = @"MSG_REDPACKET_JIFEN_REQUEST", Value = 656)]
        MSG_REDPACKET_JIFEN_REQUEST = 656,
        [XmlEnum("MSG_REDPACKET_JIFEN_RESPONSE")]
        [ProtoEnum(Name = @"MSG_REDPACKET_JIFEN_RESPONSE", Value = 657)]
        MSG_REDPACKET_JIFEN_RESPONSE = 657,
        /// <summary>
        /// The 700 block follows the same parity as the 650 block: 700/701 and 702/703 are
        /// request/response pairs. 704 to 800 are unused.
        /// </summary>
        [XmlEnum("MSG_GATE_CHARINFO_REQUEST")]
        [ProtoEnum(Name = @"MSG_GATE_CHARINFO_REQUEST", Value = 700)]
        MSG_GATE_CHARINFO_REQUEST = 700,
        [XmlEnum("MSG_GATE_CHARINFO_RESPONSE")]
        [ProtoEnum(Name = @"MSG_GATE_CHARINFO_RESPONSE", Value = 701)]
        MSG_GATE_CHARINFO_RESPONSE = 701,
        [XmlEnum("MSG_GATE_ITEM_REQUEST")]
        [ProtoEnum(Name = @"MSG_GATE_ITEM_REQUEST", Value = 702)]
        MSG_GATE_ITEM_REQUEST = 702,
        [XmlEnum("MSG_GATE_ITEM_RESPONSE")]
        [ProtoEnum(Name = @"MSG_GATE_ITEM_RESPONSE", Value = 703)]
        MSG_GATE_ITEM_RESPONSE = 703,
        /// <summary>
        /// No member is at 800, and this block starts at 801 with a RESPONSE. Its partner is not a
        /// matching REQUEST at 800 but a differently named REQUIRE at 802, so the even-request
        /// parity of the 650 and 700 blocks does not hold here.
        /// </summary>
        [XmlEnum("MSG_CREATE_ARENA_RESPONSE")]
        [ProtoEnum(Name = @"MSG_CREATE_ARENA_RESPONSE", Value = 801)]
        MSG_CREATE_ARENA_RESPONSE = 801,
        [XmlEnum("MSG_ENTER_ARENA_REQUIRE")]
        [ProtoEnum(Name = @"MSG_ENTER_ARENA_REQUIRE", Value = 802)]
        MSG_ENTER_ARENA_REQUIRE = 802,
        /// <summary>
        /// The 900 block holds two name families: MSG_GUILD_KILL_MAP_ at 901 to 903, then
        /// MSG_FRIEND_SERVER_ from 904. A value in the 900s alone does not tell which family it
        /// belongs to.
        /// </summary>
        [XmlEnum("MSG_GUILD_KILL_MAP_REPORT")]
        [ProtoEnum(Name = @"MSG_GUILD_KILL_MAP_REPORT", Value = 901)]
        MSG_GUILD_KILL_MAP_REPORT = 901,
        [XmlEnum("MSG_GUILD_KILL_MAP_REQUEST")]
        [ProtoEnum(Name = @"MSG_GUILD_KILL_MAP_REQUEST", Value = 902)]
        MSG_GUILD_KILL_MAP_REQUEST = 902,
        [XmlEnum("MSG_GUILD_KILL_MAP_RESPONSE")]
        [ProtoEnum(Name = @"MSG_GUILD_KILL_MAP_RESPONSE", Value = 903)]
        MSG_GUILD_KILL_MAP_RESPONSE = 903,
        /// <summary>
        /// MSG_FRIEND_SERVER_ runs from 904 to 922 with no gaps. It is not strictly paired. Some
        /// REQUEST ids have a following RESPONSE (904/905, 907/908, 914/915), others stand alone
        /// (906, 909, 910, 916 to 919, 921, 922), and the NOTICE ids at 911 to 913 and 920 have no
        /// partner.
        /// </summary>
        [XmlEnum("MSG_FRIEND_SERVER_ADDFRIEND_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDFRIEND_REQUEST", Value = 904)]
        MSG_FRIEND_SERVER_ADDFRIEND_REQUEST = 904,
        [XmlEnum("MSG_FRIEND_SERVER_ADDFRIEND_RESPONSE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDFRIEND_RESPONSE", Value = 905)]
        MSG_FRIEND_SERVER_ADDFRIEND_RESPONSE = 905,
        [XmlEnum("MSG_FRIEND_SERVER_ADDFRIENDACK_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDFRIENDACK_REQUEST", Value = 906)]
        MSG_FRIEND_SERVER_ADDFRIENDACK_REQUEST = 906,
        [XmlEnum("MSG_FRIEND_SERVER_REMOVEFRIEND_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_REMOVEFRIEND_REQUEST", Value = 907)]
        MSG_FRIEND_SERVER_REMOVEFRIEND_REQUEST = 907,
        [XmlEnum("MSG_FRIEND_SERVER_REMOVEFRIEND_RESPONSE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_REMOVEFRIEND_RESPONSE", Value = 908)]
        MSG_FRIEND_SERVER_REMOVEFRIEND_RESPONSE = 908,
        [XmlEnum("MSG_FRIEND_SERVER_GIVEENERGY_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_GIVEENERGY_REQUEST", Value = 909)]
        MSG_FRIEND_SERVER_GIVEENERGY_REQUEST = 909,
        [XmlEnum("MSG_FRIEND_SERVER_GATHERENERGY_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_GATHERENERGY_REQUEST", Value = 910)]
        MSG_FRIEND_SERVER_GATHERENERGY_REQUEST = 910,
        /// <summary>
        /// 911 to 913 are three NOTICE ids in a row. The only other NOTICE in this block is 920.
        /// </summary>
        [XmlEnum("MSG_FRIEND_SERVER_LOGIN_NOTICE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_LOGIN_NOTICE", Value = 911)]
        MSG_FRIEND_SERVER_LOGIN_NOTICE = 911,
        [XmlEnum("MSG_FRIEND_SERVER_DATASYNC_NOTICE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_DATASYNC_NOTICE", Value = 912)]
        MSG_FRIEND_SERVER_DATASYNC_NOTICE = 912,
        [XmlEnum("MSG_FRIEND_SERVER_ADDENERGY_NOTICE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDENERGY_NOTICE", Value = 913)]
        MSG_FRIEND_SERVER_ADDENERGY_NOTICE = 913,
        [XmlEnum("MSG_FRIEND_SERVER_CHANGEHEADICON_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_CHANGEHEADICON_REQUEST", Value = 914)]
        MSG_FRIEND_SERVER_CHANGEHEADICON_REQUEST = 914,
        [XmlEnum("MSG_FRIEND_SERVER_CHANGEHEADICON_RESPONSE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_CHANGEHEADICON_RESPONSE", Value = 915)]
        MSG_FRIEND_SERVER_CHANGEHEADICON_RESPONSE = 915,
        [XmlEnum("MSG_FRIEND_SERVER_SEARCH_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_SEARCH_REQUEST", Value = 916)]
        MSG_FRIEND_SERVER_SEARCH_REQUEST = 916,
        [XmlEnum("MSG_FRIEND_SERVER_CONDITIONSEARCH_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_CONDITIONSEARCH_REQUEST", Value = 917)]
        MSG_FRIEND_SERVER_CONDITIONSEARCH_REQUEST = 917,
        [XmlEnum("MSG_FRIEND_SERVER_ADDCONTACT_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDCONTACT_REQUEST", Value = 918)]
        MSG_FRIEND_SERVER_ADDCONTACT_REQUEST = 918,
        [XmlEnum("MSG_FRIEND_SERVER_MOVETARGET_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_MOVETARGET_REQUEST", Value = 919)]
        MSG_FRIEND_SERVER_MOVETARGET_REQUEST = 919,
        [XmlEnum("MSG_FRIEND_SERVER_PLAYEREVENT_NOTICE")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_PLAYEREVENT_NOTICE", Value = 920)]
        MSG_FRIEND_SERVER_PLAYEREVENT_NOTICE = 920,
        [XmlEnum("MSG_FRIEND_SERVER_ADDFRIENDONE_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_ADDFRIENDONE_REQUEST", Value = 921)]
        MSG_FRIEND_SERVER_ADDFRIENDONE_REQUEST = 921,
        /// <summary>
        /// 922 is the last friend id. 923 to 1000 are free.
        /// </summary>
        [XmlEnum("MSG_FRIEND_SERVER_HEADICONCHECK_REQUEST")]
        [ProtoEnum(Name = @"MSG_FRIEND_SERVER_HEADICONCHECK_REQUEST", Value = 922)]
        MSG_FRIEND_SERVER_HEADICONCHECK_REQUEST = 922,
        /// <summary>
        /// This block covers 1001 to 1003, with none at 1000. Its long identifiers are repeated
        /// whole in both the XML and proto name strings, which therefore also grow with any rename.
        /// </summary>
        [XmlEnum("MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_REQUEST")]
        [ProtoEnum(Name = @"MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_REQUEST", Value = 1001)]
        MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_REQUEST = 1001,
        [XmlEnum("MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_RESPONSE")]
        [ProtoEnum(Name = @"MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_RESPONSE", Value = 1002)]
        MSG_CHAR_SEND_FLOWER_OF_SEARCH_PLAYER_IS_ONLINE_RESPONSE = 1002,
        /// <summary>
        /// 1003 has no REQUEST or RESPONSE suffix and stands apart from the 1001/1002 pair. 1004 to
        /// 1099 are unused.
        /// </summary>
        [XmlEnum("MSG_CHAR_SEND_FLOWER_TO_DIFF_CAMP_PLAYER")]
        [ProtoEnum(Name = @"MSG_CHAR_SEND_FLOWER_TO_DIFF_CAMP_PLAYER", Value = 1003)]
        MSG_CHAR_SEND_FLOWER_TO_DIFF_CAMP_PLAYER = 1003,
        /// <summary>
        /// The MSG_GUILDBT_ block starts at exactly 1100 and is contiguous to 1108. None of its
        /// names carries a REQUEST or RESPONSE suffix.
        /// </summary>
        [XmlEnum("MSG_GUILDBT_IMPULSE")]
        [ProtoEnum(Name = @"MSG_GUILDBT_IMPULSE", Value = 1100)]
        MSG_GUILDBT_IMPULSE = 1100,
        [XmlEnum("MSG_GUILDBT_SIGN")]
        [ProtoEnum(Name = @"MSG_GUILDBT_SIGN", Value = 1101)]
        MSG_GUILDBT_SIGN = 1101,
        [XmlEnum("MSG_GUILDBT_JOIN")]
        [ProtoEnum(Name = @"MSG_GUILDBT_JOIN", Value = 1102)]
        MSG_GUILDBT_JOIN = 1102,
        [XmlEnum("MSG_GUILDBT_STATUS_CHANGE")]
        [ProtoEnum(Name = @"MSG_GUILDBT_STATUS_CHANGE", Value = 1103)]
        MSG_GUILDBT_STATUS_CHANGE = 1103,
        [XmlEnum("MSG_GUILDBT_CREATE_FIELD")]
        [ProtoEnum(Name = @"MSG_GUILDBT_CREATE_FIELD", Value = 1104)]
        MSG_GUILDBT_CREATE_FIELD = 1104,
        [XmlEnum("MSG_GUILDBT_REPORT")]
        [ProtoEnum(Name = @"MSG_GUILDBT_REPORT", Value = 1105)]
        MSG_GUILDBT_REPORT = 1105,
        [XmlEnum("MSG_GUILDBT_REPORT_PEOPLE")]
        [ProtoEnum(Name = @"MSG_GUILDBT_REPORT_PEOPLE", Value = 1106)]
        MSG_GUILDBT_REPORT_PEOPLE = 1106,
        [XmlEnum("MSG_GUILDBT_DRAWBACK_APPLY")]
        [ProtoEnum(Name = @"MSG_GUILDBT_DRAWBACK_APPLY", Value = 1107)]
        MSG_GUILDBT_DRAWBACK_APPLY = 1107,
        /// <summary>
        /// 1108 ends the block. 1109 to 1299 are free, including the whole 1200 range, which no
        /// member uses.
        /// </summary>
        [XmlEnum("MSG_GUILDBT_END_AWARD_EXTEND")]
        [ProtoEnum(Name = @"MSG_GUILDBT_END_AWARD_EXTEND", Value = 1108)]
        MSG_GUILDBT_END_AWARD_EXTEND = 1108,
        /// <summary>
        /// 1300 is both the highest value and the only member of its block. The trailing comma
        /// after it lets a new member be appended below without editing this line.
        /// </summary>
        [XmlEnum("MSG_QUEST_OP_EVENT_NOTICE")]
        [ProtoEnum(Name = @"MSG_QUEST_OP_EVENT_NOTICE", Value = 1300)]
        MSG_QUEST_OP_EVENT_NOTICE = 1300,
    }
}
