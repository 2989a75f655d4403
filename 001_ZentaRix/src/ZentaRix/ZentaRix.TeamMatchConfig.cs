/*
 * Declares the configuration records for dungeons, teams, matchmaking and respawning as plain data
 * classes that protobuf-net and XmlSerializer can both read and write. Each class keeps its values
 * in private fields whose initializers match the DefaultValue attributes. Both serializers skip a
 * member that equals its DefaultValue and leave the initializer in place when it is absent, so the
 * two must stay in step. Container classes such as PBConfigTeam, PBConfigMatch and PBConfigRespawn
 * nest the smaller records. Each class also carries a protobuf extension slot, so fields it does
 * not declare are kept through a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix {
    /// <summary>
    /// Dungeon settings: two integer timers, written as XML attributes, plus two nested records
    /// that become XML child elements in the order given by their Order values.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBConfigDungeon")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBConfigDungeon")]
    public class PBConfigDungeon : IExtensible
    {
        /// <summary>
        /// The initializer must stay equal to DefaultValue(15). A value of 15 is not written, and a
        /// reader that finds nothing keeps this initializer, so if the two differed a round trip
        /// would quietly change the value.
        /// </summary>
        private int _enter_confirm_time = 15;
        /// <summary>
        /// Tag 1 is the wire identity of this field. Renumbering it, or switching TwosComplement to
        /// ZigZag, makes data written before the change decode wrongly or not at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"enter_confirm_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(15)]
        [global::System.Xml.Serialization.XmlAttribute("enter_confirm_time")]
        public int enter_confirm_time
        {
            get { return _enter_confirm_time; }
            set { _enter_confirm_time = value; }
        }
        /// <summary>
        /// Same default rule as above with 30. The field is tag 2 on the wire and the attribute
        /// "wildboss_damageclear_time" in XML.
        /// </summary>
        private int _wildboss_damageclear_time = 30;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wildboss_damageclear_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(30)]
        [global::System.Xml.Serialization.XmlAttribute("wildboss_damageclear_time")]
        public int wildboss_damageclear_time
        {
            get { return _wildboss_damageclear_time; }
            set { _wildboss_damageclear_time = value; }
        }
        /// <summary>
        /// Null by default and omitted while null. After reading data without tag 3 or the
        /// base_info element, this stays null, so callers must check before using it.
        /// </summary>
        private PBBaseInfo _base_info = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("base_info", Order = 3)]
        public PBBaseInfo base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }
        /// <summary>
        /// Same null-when-absent behaviour as base_info. It is tag 4 and XML element order 4, which
        /// places it after base_info when XML is written.
        /// </summary>
        private PBGiveBackCond _give_back_cond = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"give_back_cond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("give_back_cond", Order = 4)]
        public PBGiveBackCond give_back_cond
        {
            get { return _give_back_cond; }
            set { _give_back_cond = value; }
        }
        /// <summary>
        /// Holds wire fields this class does not declare. protobuf-net keeps them here on read and
        /// writes them back out, so newer data is not lost when it passes through this type.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member, reached only through the interface. With createIfMissing
        /// false it can return null until an unknown field has been read; with true it allocates
        /// the slot on first use.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Team timing values, both encoded ZigZag. This keeps small negative numbers short on the
    /// wire, where TwosComplement would spend ten bytes on any negative int.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBTeamBaseInfo")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBTeamBaseInfo")]
    public class PBTeamBaseInfo : IExtensible
    {
        /// <summary>
        /// Defaults to 120, which is then omitted on write. The field is tag 1 with ZigZag, and
        /// changing either the tag or the format breaks existing encoded data.
        /// </summary>
        private int _offline_keep_team_seconds = 120;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"offline_keep_team_seconds", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(120)]
        [global::System.Xml.Serialization.XmlAttribute("offline_keep_team_seconds")]
        public int offline_keep_team_seconds
        {
            get { return _offline_keep_team_seconds; }
            set { _offline_keep_team_seconds = value; }
        }
        /// <summary>
        /// Default 600, tag 2, ZigZag. Like every scalar here, the XML attribute name matches the
        /// proto name, so both formats use the same key.
        /// </summary>
        private int _callfriend_alive = 600;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"callfriend_alive", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(600)]
        [global::System.Xml.Serialization.XmlAttribute("callfriend_alive")]
        public int callfriend_alive
        {
            get { return _callfriend_alive; }
            set { _callfriend_alive = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Follow settings for a team. All three ints use ZigZag and have non-zero defaults that are
    /// left out of the output when unchanged.
    /// </summary>
    [ProtoContract(Name = @"PBTeamFollowInfo"), Serializable]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBTeamFollowInfo")]
    public class PBTeamFollowInfo : IExtensible
    {
        /// <summary>
        /// Default 10. A value equal to it is not serialized, so an explicit 10 and a missing field
        /// read back the same.
        /// </summary>
        private int _order_keep_second = 10;
        [ProtoMember(1, IsRequired = false, Name = @"order_keep_second", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(10)]
        [global::System.Xml.Serialization.XmlAttribute("order_keep_second")]
        public int order_keep_second
        {
            get { return _order_keep_second; }
            set { _order_keep_second = value; }
        }
        /// <summary>
        /// Default 4500 at tag 2. Keep the initializer and the DefaultValue attribute identical
        /// when changing it.
        /// </summary>
        private int _follow_change_speed = 4500;
        [ProtoMember(2, IsRequired = false, Name = @"follow_change_speed", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(4500)]
        [global::System.Xml.Serialization.XmlAttribute("follow_change_speed")]
        public int follow_change_speed
        {
            get { return _follow_change_speed; }
            set { _follow_change_speed = value; }
        }
        /// <summary>
        /// Default 1 at tag 3. Because 1 is the default, writing 0 is what puts this field on the
        /// wire; writing 1 emits nothing.
        /// </summary>
        private int _follow_open_ctrl = 1;
        [ProtoMember(3, IsRequired = false, Name = @"follow_open_ctrl", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(1)]
        [global::System.Xml.Serialization.XmlAttribute("follow_open_ctrl")]
        public int follow_open_ctrl
        {
            get { return _follow_open_ctrl; }
            set { _follow_open_ctrl = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Groups the team records: base_info (PBTeamBaseInfo) and follow_info (PBTeamFollowInfo), each
    /// optional and null until set or read.
    /// </summary>
    [ProtoContract(Name = @"PBConfigTeam"), Serializable]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBConfigTeam")]
    public class PBConfigTeam : IExtensible
    {
        /// <summary>
        /// This base_info has a different type from PBConfigDungeon.base_info even though the name
        /// matches. Tag 1 and XML order 1 apply only within this class.
        /// </summary>
        private PBTeamBaseInfo _base_info = null;
        [ProtoMember(1, IsRequired = false, Name = @"base_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("base_info", Order = 1)]
        public PBTeamBaseInfo base_info
        {
            get { return _base_info; }
            set { _base_info = value; }
        }
        /// <summary>
        /// Null when tag 2 is absent. Code that reads follow settings must handle a missing block
        /// rather than expect the defaults of PBTeamFollowInfo.
        /// </summary>
        private PBTeamFollowInfo _follow_info = null;
        [ProtoMember(2, IsRequired = false, Name = @"follow_info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("follow_info", Order = 2)]
        public PBTeamFollowInfo follow_info
        {
            get { return _follow_info; }
            set { _follow_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Matchmaking root. It holds a repeated list of rules, a signup cap, an optional shared base
    /// config and a repeated list of enter notices. XML element members carry Order 1, 3 and 4, and
    /// the attribute member carries no Order, as XmlSerializer requires once any element is
    /// ordered.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBConfigMatch")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBConfigMatch")]
    public class PBConfigMatch : IExtensible
    {
        /// <summary>
        /// Repeated field with no DefaultValue. An empty list writes nothing, and each rule is a
        /// separate tag-1 entry. In XML, XmlElement on a list writes each item as its own
        /// match_rule element directly under the parent, with no wrapper element.
        /// </summary>
        private List<PBMatchRule> _match_rule = new List<PBMatchRule>();
        /// <summary>
        /// protobuf-net adds decoded items to the list it finds. Deserializing into an instance
        /// that already holds rules appends to them rather than replacing them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"match_rule", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("match_rule", Order = 1)]
        public List<PBMatchRule> match_rule
        {
            get { return _match_rule; }
            set { _match_rule = value; }
        }
        /// <summary>
        /// Default 5 at tag 2, written as an XML attribute, so it sits on the parent element and
        /// not among the ordered child elements.
        /// </summary>
        private int _max_signup_num = 5;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"max_signup_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(5)]
        [global::System.Xml.Serialization.XmlAttribute("max_signup_num")]
        public int max_signup_num
        {
            get { return _max_signup_num; }
            set { _max_signup_num = value; }
        }
        /// <summary>
        /// Optional nested PBMatchBaseConfig. It stays null when tag 3 is missing, so its own
        /// defaults of 15 and 8 do not apply until an instance exists.
        /// </summary>
        private PBMatchBaseConfig _base_config = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"base_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("base_config", Order = 3)]
        public PBMatchBaseConfig base_config
        {
            get { return _base_config; }
            set { _base_config = value; }
        }
        /// <summary>
        /// Repeated PBMatchNoticeEnter entries at tag 4, appearing in XML as flat enter_notice
        /// elements after base_config.
        /// </summary>
        private List<PBMatchNoticeEnter> _enter_notice = new List<PBMatchNoticeEnter>();
        [global::ProtoBuf.ProtoMember(4, Name = @"enter_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("enter_notice", Order = 4)]
        public List<PBMatchNoticeEnter> enter_notice
        {
            get { return _enter_notice; }
            set { _enter_notice = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Shared matchmaking timings, encoded TwosComplement. Its two defaults are 15 and 8.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBMatchBaseConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMatchBaseConfig")]
    public class PBMatchBaseConfig : IExtensible
    {
        /// <summary>
        /// Default 15 at tag 1. A value equal to 15 is skipped by both serializers.
        /// </summary>
        private int _max_confirming_secs = 15;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"max_confirming_secs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(15)]
        [global::System.Xml.Serialization.XmlAttribute("max_confirming_secs")]
        public int max_confirming_secs
        {
            get { return _max_confirming_secs; }
            set { _max_confirming_secs = value; }
        }
        /// <summary>
        /// Default 8 at tag 2. The same keep-in-sync rule applies between this initializer and
        /// DefaultValue.
        /// </summary>
        private int _callfriend_cd = 8;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"callfriend_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(8)]
        [global::System.Xml.Serialization.XmlAttribute("callfriend_cd")]
        public int callfriend_cd
        {
            get { return _callfriend_cd; }
            set { _callfriend_cd = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One matchmaking rule. Its members are scalar identifiers, two enums, two repeated condition
    /// lists, flags and limits, at tags 1 to 16. Only the lists are XML elements (orders 6 and 7);
    /// everything else is an attribute.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBMatchRule")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMatchRule")]
    public class PBMatchRule : IExtensible
    {
        /// <summary>
        /// No initializer, so the default is 0, matching DefaultValue(default(int)). A rule with
        /// match_id 0 puts no tag 1 on the wire.
        /// </summary>
        private int _match_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"match_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("match_id")]
        public int match_id
        {
            get { return _match_id; }
            set { _match_id = value; }
        }
        /// <summary>
        /// An unsigned value sent as a plain varint. TwosComplement on a uint adds no sign
        /// extension, so values stay as short as their magnitude allows.
        /// </summary>
        private uint _match_target_type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"match_target_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("match_target_type")]
        public uint match_target_type
        {
            get { return _match_target_type; }
            set { _match_target_type = value; }
        }
        private uint _match_target_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"match_target_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("match_target_id")]
        public uint match_target_id
        {
            get { return _match_target_id; }
            set { _match_target_id = value; }
        }
        /// <summary>
        /// The enum default enPBMatchType_Single is both the initializer and the DefaultValue. It
        /// is omitted on write, and an absent field reads back as that member.
        /// </summary>
        private PBMatchType _match_type = PBMatchType.enPBMatchType_Single;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"match_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(PBMatchType.enPBMatchType_Single)]
        [global::System.Xml.Serialization.XmlAttribute("match_type")]
        public PBMatchType match_type
        {
            get { return _match_type; }
            set { _match_type = value; }
        }
        /// <summary>
        /// Same pattern as match_type, with enPBMatchSpanType_Local as the value that is neither
        /// written nor needed on read.
        /// </summary>
        private PBMatchSpanType _span_type = PBMatchSpanType.enPBMatchSpanType_Local;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"span_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(PBMatchSpanType.enPBMatchSpanType_Local)]
        [global::System.Xml.Serialization.XmlAttribute("span_type")]
        public PBMatchSpanType span_type
        {
            get { return _span_type; }
            set { _span_type = value; }
        }
        /// <summary>
        /// Repeated condition list at tag 6. It shares the PBMatchCond type with better_cond, and
        /// only the tag and XML element name tell the two lists apart.
        /// </summary>
        private List<PBMatchCond> _must_cond = new List<PBMatchCond>();
        [global::ProtoBuf.ProtoMember(6, Name = @"must_cond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("must_cond", Order = 6)]
        public List<PBMatchCond> must_cond
        {
            get { return _must_cond; }
            set { _must_cond = value; }
        }
        /// <summary>
        /// Second PBMatchCond list at tag 7. In XML every must_cond element is written before any
        /// better_cond element because of the Order values.
        /// </summary>
        private List<PBMatchCond> _better_cond = new List<PBMatchCond>();
        [global::ProtoBuf.ProtoMember(7, Name = @"better_cond", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("better_cond", Order = 7)]
        public List<PBMatchCond> better_cond
        {
            get { return _better_cond; }
            set { _better_cond = value; }
        }
        /// <summary>
        /// Defaults to false. A bool is a 0/1 varint, and only true is written.
        /// </summary>
        private bool _can_enter_doing = false;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"can_enter_doing", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(false)]
        [global::System.Xml.Serialization.XmlAttribute("can_enter_doing")]
        public bool can_enter_doing
        {
            get { return _can_enter_doing; }
            set { _can_enter_doing = value; }
        }
        /// <summary>
        /// Zero-default int at tag 9. Zero is omitted, so a missing field and an explicit 0 look
        /// the same to a reader.
        /// </summary>
        private int _keep_time;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"keep_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("keep_time")]
        public int keep_time
        {
            get { return _keep_time; }
            set { _keep_time = value; }
        }
        /// <summary>
        /// min_player_num and max_player_num both default to 0 and are stored independently at tags
        /// 10 and 11; this class does not compare them.
        /// </summary>
        private int _min_player_num;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"min_player_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("min_player_num")]
        public int min_player_num
        {
            get { return _min_player_num; }
            set { _min_player_num = value; }
        }
        private int _max_player_num;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"max_player_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_player_num")]
        public int max_player_num
        {
            get { return _max_player_num; }
            set { _max_player_num = value; }
        }
        private bool _need_confirm = false;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"need_confirm", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(false)]
        [global::System.Xml.Serialization.XmlAttribute("need_confirm")]
        public bool need_confirm
        {
            get { return _need_confirm; }
            set { _need_confirm = value; }
        }
        /// <summary>
        /// Unlike the other rule limits, this one has a non-zero default of 10, so a rule that
        /// wants 0 must write it explicitly.
        /// </summary>
        private int _best_match_time = 10;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"best_match_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(10)]
        [global::System.Xml.Serialization.XmlAttribute("best_match_time")]
        public int best_match_time
        {
            get { return _best_match_time; }
            set { _best_match_time = value; }
        }
        private bool _callfriend_need_build_team = false;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"callfriend_need_build_team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(false)]
        [global::System.Xml.Serialization.XmlAttribute("callfriend_need_build_team")]
        public bool callfriend_need_build_team
        {
            get { return _callfriend_need_build_team; }
            set { _callfriend_need_build_team = value; }
        }
        /// <summary>
        /// String at tag 15. Because the initializer and DefaultValue agree, an untouched rule
        /// writes no tag 15 and no XML attribute.
        /// </summary>
        private string _match_target_sheetid = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"match_target_sheetid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("match_target_sheetid")]
        public string match_target_sheetid
        {
            get { return _match_target_sheetid; }
            set { _match_target_sheetid = value; }
        }
        /// <summary>
        /// Defaults to -1, which is omitted. Any other negative value under TwosComplement is
        /// written as a ten-byte varint, while non-negative values stay short.
        /// </summary>
        private int _dungeon_type = -1;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"dungeon_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(-1)]
        [global::System.Xml.Serialization.XmlAttribute("dungeon_type")]
        public int dungeon_type
        {
            get { return _dungeon_type; }
            set { _dungeon_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One matching condition: a type code and two scope bounds, all TwosComplement ints. It is
    /// used by both PBMatchRule lists.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBMatchCond")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMatchCond")]
    public class PBMatchCond : IExtensible
    {
        private int _cond_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cond_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("cond_type")]
        public int cond_type
        {
            get { return _cond_type; }
            set { _cond_type = value; }
        }
        /// <summary>
        /// Zero default at tag 2, so a condition whose best_scope is 0 carries only the tags it
        /// needs.
        /// </summary>
        private int _best_scope;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"best_scope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("best_scope")]
        public int best_scope
        {
            get { return _best_scope; }
            set { _best_scope = value; }
        }
        /// <summary>
        /// Defaults to 10000 rather than 0. A condition that leaves max_scope out gets 10000 on
        /// read, not 0.
        /// </summary>
        private int _max_scope = 10000;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"max_scope", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("max_scope")]
        public int max_scope
        {
            get { return _max_scope; }
            set { _max_scope = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single string record used as an item of PBConfigMatch.enter_notice. Each notice carries
    /// only act_sheetid.
    /// </summary>
    [ProtoContract(Name = @"PBMatchNoticeEnter"), Serializable]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBMatchNoticeEnter")]
    public class PBMatchNoticeEnter : IExtensible
    {
        /// <summary>
        /// Initializer and DefaultValue are the same string, so an untouched notice serializes with
        /// no fields at all.
        /// </summary>
        private string _act_sheetid = "";
        [ProtoMember(1, IsRequired = false, Name = @"act_sheetid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("act_sheetid")]
        public string act_sheetid
        {
            get { return _act_sheetid; }
            set { _act_sheetid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Respawn settings: six ZigZag ints at tags 1 to 6, each defaulting to 10000, plus one string
    /// at tag 7.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"PBRespawnBaseConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBRespawnBaseConfig")]
    public class PBRespawnBaseConfig : IExtensible
    {
        /// <summary>
        /// Default 10000. As with its five siblings, only a value that differs from 10000 reaches
        /// the output, and an absent one reads back as 10000.
        /// </summary>
        private int _pay_respawn_hp_percent = 10000;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"pay_respawn_hp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("pay_respawn_hp_percent")]
        public int pay_respawn_hp_percent
        {
            get { return _pay_respawn_hp_percent; }
            set { _pay_respawn_hp_percent = value; }
        }
        /// <summary>
        /// Paired with the field above. The same default and encoding apply to tag 2.
        /// </summary>
        private int _pay_respawn_mp_percent = 10000;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pay_respawn_mp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("pay_respawn_mp_percent")]
        public int pay_respawn_mp_percent
        {
            get { return _pay_respawn_mp_percent; }
            set { _pay_respawn_mp_percent = value; }
        }
        private int _point_respawn_hp_percent = 10000;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"point_respawn_hp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("point_respawn_hp_percent")]
        public int point_respawn_hp_percent
        {
            get { return _point_respawn_hp_percent; }
            set { _point_respawn_hp_percent = value; }
        }
        private int _point_respawn_mp_percent = 10000;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"point_respawn_mp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("point_respawn_mp_percent")]
        public int point_respawn_mp_percent
        {
            get { return _point_respawn_mp_percent; }
            set { _point_respawn_mp_percent = value; }
        }
        private int _backcity_respawn_hp_percent = 10000;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"backcity_respawn_hp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("backcity_respawn_hp_percent")]
        public int backcity_respawn_hp_percent
        {
            get { return _backcity_respawn_hp_percent; }
            set { _backcity_respawn_hp_percent = value; }
        }
        private int _backcity_respawn_mp_percent = 10000;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"backcity_respawn_mp_percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [DefaultValue(10000)]
        [global::System.Xml.Serialization.XmlAttribute("backcity_respawn_mp_percent")]
        public int backcity_respawn_mp_percent
        {
            get { return _backcity_respawn_mp_percent; }
            set { _backcity_respawn_mp_percent = value; }
        }
        /// <summary>
        /// String at tag 7 with the same initializer and DefaultValue, so it is written only when
        /// changed from its initial value.
        /// </summary>
        private string _respawn_stone_sheet_name = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"respawn_stone_sheet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        [global::System.Xml.Serialization.XmlAttribute("respawn_stone_sheet_name")]
        public string respawn_stone_sheet_name
        {
            get { return _respawn_stone_sheet_name; }
            set { _respawn_stone_sheet_name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper holding one optional PBRespawnBaseConfig under base_config. Its structure mirrors
    /// the base_config member of PBConfigMatch, but its type differs.
    /// </summary>
    [ProtoContract(Name = @"PBConfigRespawn"), Serializable]
    [global::System.Xml.Serialization.XmlType(TypeName = "PBConfigRespawn")]
    public class PBConfigRespawn : IExtensible
    {
        /// <summary>
        /// Null until set or read from tag 1. Callers must check it before reading the respawn
        /// values, since the 10000 defaults exist only inside a created PBRespawnBaseConfig.
        /// </summary>
        private PBRespawnBaseConfig _base_config = null;
        [ProtoMember(1, IsRequired = false, Name = @"base_config", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        [global::System.Xml.Serialization.XmlElement("base_config", Order = 1)]
        public PBRespawnBaseConfig base_config
        {
            get { return _base_config; }
            set { _base_config = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
