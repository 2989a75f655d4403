/*
 * Defines the guild settings as protobuf-net contracts that XmlSerializer can also read and write.
 * PBConfigGuild is the root message. It holds nested messages for creation, joining, disbanding,
 * donations, rewards, buildings and basics, repeated rows for levels, salaries and experience, and
 * a set of flat integers. Each class numbers its own tags, so a tag only has to be unique inside
 * one class. Field initializers supply what a reader sees when a field is absent, and the matching
 * DefaultValue attributes stop protobuf-net from writing a field whose value equals them. Every
 * class keeps an extension object where protobuf-net stores fields with tags the class does not
 * declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix {
    /// <summary>
    /// Root settings message. Scalars map to XML attributes, and nested or repeated members map to
    /// XML elements with an Order. The ProtoContract Name fixes the wire-level message name apart
    /// from the C# type name.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigGuild")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBConfigGuild")]
    public class PBConfigGuild : global::ProtoBuf.IExtensible {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. The field initializers run
        /// before either serializer fills any member, and that is what makes the initializer values
        /// the read-side defaults.
        /// </summary>
        public PBConfigGuild() {}
        
        /// <summary>
        /// Null until it is assigned or read. With DefaultValue(null), protobuf-net writes nothing
        /// while it is null, so callers must check for null before using its members. When the
        /// object is present it is written under key byte 0x0A, which is (1&lt;&lt;3)|2 for field 1
        /// with wire type 2.
        /// </summary>
        private PBGuildCreationConfig _creation_config = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"creation_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("creation_config", Order=1)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildCreationConfig creation_config {
            get { return _creation_config; }
            set { _creation_config = value; }
        }

        /// <summary>
        /// Follows the same null-when-absent rule as creation_config. Once present it brings its
        /// own initializers, so an empty join_config message still reports required_level 15 and
        /// cd_seconds 86400.
        /// </summary>
        private PBGuildJoinConfig _join_config = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"join_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("join_config", Order=2)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildJoinConfig join_config {
            get { return _join_config; }
            set { _join_config = value; }
        }

        /// <summary>
        /// Null when absent. An empty disband_config message still reads back
        /// max_no_maintenance_day as 10 from that class's initializer.
        /// </summary>
        private PBGuildDisbandConfig _disband_config = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"disband_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("disband_config", Order=3)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildDisbandConfig disband_config {
            get { return _disband_config; }
            set { _disband_config = value; }
        }
        
        /// <summary>
        /// Starts as an empty list, so it can be enumerated without a null check unless null is
        /// assigned through the setter. Repeated members carry no DefaultValue: an empty list
        /// writes nothing, and each element is written as its own tag-4 entry. protobuf-net appends
        /// what it reads to the existing list, so reading into an already filled instance adds rows
        /// instead of replacing them.
        /// </summary>
        private List<PBGuildLevelConfig> _level_config = new List<PBGuildLevelConfig>();
        [global::ProtoBuf.ProtoMember(4, Name=@"level_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("level_config", Order=4)]
        public List<PBGuildLevelConfig> level_config {
            get { return _level_config; }
            set { _level_config = value; }
        }

        /// <summary>
        /// Null when absent, like the other nested messages. All of its own fields default to 0.
        /// </summary>
        private PBGuildDonateConfig _donate_config = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"donate_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("donate_config", Order=5)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildDonateConfig donate_config {
            get { return _donate_config; }
            set { _donate_config = value; }
        }

        /// <summary>
        /// Null when absent. An empty message gives 0 for normal_value, factor and min_contri.
        /// </summary>
        private PBGuildRewardConfig _reward_config = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("reward_config", Order=6)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildRewardConfig reward_config {
            get { return _reward_config; }
            set { _reward_config = value; }
        }
        
        /// <summary>
        /// Holds one PBBasicSalary row per entry. This class does not sort the rows or reject two
        /// rows with the same guild_lv, so a lookup by level has to decide which match wins.
        /// </summary>
        private List<PBBasicSalary> _basic_salary = new List<PBBasicSalary>();
        [global::ProtoBuf.ProtoMember(7, Name=@"basic_salary", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("basic_salary", Order=7)]
        public List<PBBasicSalary> basic_salary {
            get { return _basic_salary; }
            set { _basic_salary = value; }
        }

        /// <summary>
        /// Null when absent. When present it carries the building lists and the drunkery and dye
        /// messages.
        /// </summary>
        private PBGuildBuildingCfg _guild_building = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guild_building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("guild_building", Order=8)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildBuildingCfg guild_building {
            get { return _guild_building; }
            set { _guild_building = value; }
        }
        
        /// <summary>
        /// Holds PBGuildExp messages. It follows the same empty-not-null and append-on-read rules
        /// as level_config.
        /// </summary>
        private List<PBGuildExp> _guild_exp = new List<PBGuildExp>();
        [global::ProtoBuf.ProtoMember(9, Name=@"guild_exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("guild_exp", Order=9)]
        public List<PBGuildExp> guild_exp {
            get { return _guild_exp; }
            set { _guild_exp = value; }
        }

        /// <summary>
        /// Tag 11; no tag 10 is declared in this class, so an incoming field 10 goes to the
        /// extension object. Its varint key is (11&lt;&lt;3)|0 = 88, one byte. This value sits
        /// beside creation_config.coin_cost and nothing here keeps the two in step. Unlike that
        /// field, an absent value here reads as 0, not 50000.
        /// </summary>
        private int _creation_coin_cost = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"creation_coin_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("creation_coin_cost")]
        public int creation_coin_cost {
            get { return _creation_coin_cost; }
            set { _creation_coin_cost = value; }
        }

        /// <summary>
        /// Pairs with creation_config.diamond_cost in the same loose way, and an absent value reads
        /// as 0 rather than 5000. TwosComplement writes a negative int as a ten-byte varint, while
        /// a positive cost such as 5000 needs two bytes.
        /// </summary>
        private int _creation_diamond_cost = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"creation_diamond_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("creation_diamond_cost")]
        public int creation_diamond_cost {
            get { return _creation_diamond_cost; }
            set { _creation_diamond_cost = value; }
        }

        /// <summary>
        /// The DefaultValue of 0 suppresses writing 0, so after a read an explicit 0 and a missing
        /// field look the same.
        /// </summary>
        private int _max_applied_guild = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"max_applied_guild", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_applied_guild")]
        public int max_applied_guild {
            get { return _max_applied_guild; }
            set { _max_applied_guild = value; }
        }

        /// <summary>
        /// Declared as a signed int, while dismiss_cd and join_config.cd_seconds are uint. Code
        /// that compares these values must convert between them.
        /// </summary>
        private int _quit_guild_cd = default(int);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"quit_guild_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("quit_guild_cd")]
        public int quit_guild_cd {
            get { return _quit_guild_cd; }
            set { _quit_guild_cd = value; }
        }

        /// <summary>
        /// Reads as 0 when absent. Like every scalar in this class it has no nonzero initializer.
        /// </summary>
        private int _retain_data_cd = default(int);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"retain_data_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("retain_data_cd")]
        public int retain_data_cd {
            get { return _retain_data_cd; }
            set { _retain_data_cd = value; }
        }

        /// <summary>
        /// Tag 16 is the first tag here whose key needs two bytes, because (16&lt;&lt;3)|0 = 128
        /// exceeds the seven bits of one varint byte. Tags 1 to 15 fit in one byte.
        /// </summary>
        private int _mission_group_id = default(int);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"mission_group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("mission_group_id")]
        public int mission_group_id {
            get { return _mission_group_id; }
            set { _mission_group_id = value; }
        }

        /// <summary>
        /// A separate value from creation_config.required_level. That field defaults to 15 and this
        /// one to 0, so the two disagree whenever only one is set.
        /// </summary>
        private int _create_level = default(int);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"create_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("create_level")]
        public int create_level {
            get { return _create_level; }
            set { _create_level = value; }
        }

        /// <summary>
        /// A separate value from join_config.required_level, which defaults to 15. This one reads
        /// as 0 when absent.
        /// </summary>
        private int _join_level = default(int);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"join_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("join_level")]
        public int join_level {
            get { return _join_level; }
            set { _join_level = value; }
        }

        /// <summary>
        /// As a uint it cannot go negative, and a value above int.MaxValue still encodes as a plain
        /// varint of at most five bytes.
        /// </summary>
        private uint _dismiss_cd = default(uint);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dismiss_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::System.Xml.Serialization.XmlAttribute("dismiss_cd")]
        public uint dismiss_cd {
            get { return _dismiss_cd; }
            set { _dismiss_cd = value; }
        }

        /// <summary>
        /// Tag 20 with wire type 2 gives key (20&lt;&lt;3)|2 = 162, written as two bytes. The
        /// member is null until it is assigned or read.
        /// </summary>
        private PBGuildBasicConfig _basic = null;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("basic", Order=20)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBGuildBasicConfig basic {
            get { return _basic; }
            set { _basic = value; }
        }

        /// <summary>
        /// Stores unknown-tag data for this instance. It stays null until protobuf-net requests it
        /// with createIfMissing true, which happens when a read meets a tag this class does not
        /// declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// An explicit interface implementation, so it can only be called through IExtensible.
        /// Passing the field by ref lets the helper store a newly created extension in
        /// extensionObject. With createIfMissing false the call returns the current value, which
        /// may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
  
    /// <summary>
    /// Unlike the root, every scalar here has a nonzero initializer mirrored by its DefaultValue.
    /// As a result, an absent field and a field equal to its default look the same after a read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildCreationConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildCreationConfig")]
    public class PBGuildCreationConfig : global::ProtoBuf.IExtensible {
        public PBGuildCreationConfig() {}
        
        /// <summary>
        /// 50000 is never written. 60000 is written as key 0x08 followed by a three-byte varint,
        /// and a reader that finds no field 1 keeps 50000. If the initializer and DefaultValue ever
        /// differ, a value equal to DefaultValue is skipped on write but reads back as the
        /// initializer, so change both together.
        /// </summary>
        private int _coin_cost = (50000);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"coin_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((50000))]
        [global::System.Xml.Serialization.XmlAttribute("coin_cost")]
        public int coin_cost {
            get { return _coin_cost; }
            set { _coin_cost = value; }
        }

        /// <summary>
        /// The same pairing rule applies. For example, 4999 is written as key 0x10 followed by two
        /// varint bytes, and 5000 is not written at all.
        /// </summary>
        private int _diamond_cost = (5000);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"diamond_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((5000))]
        [global::System.Xml.Serialization.XmlAttribute("diamond_cost")]
        public int diamond_cost {
            get { return _diamond_cost; }
            set { _diamond_cost = value; }
        }

        /// <summary>
        /// Kept apart from join_config.required_level even though both default to 15. Changing one
        /// leaves the other as it was.
        /// </summary>
        private int _required_level = (15);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"required_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((15))]
        [global::System.Xml.Serialization.XmlAttribute("required_level")]
        public int required_level {
            get { return _required_level; }
            set { _required_level = value; }
        }

        /// <summary>
        /// Together with max_name_len this gives a name-length range of 1 to 6 by default. Nothing
        /// in this class checks that min_name_len does not exceed max_name_len, or says what unit
        /// the length counts.
        /// </summary>
        private int _min_name_len = (1);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"min_name_len", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((1))]
        [global::System.Xml.Serialization.XmlAttribute("min_name_len")]
        public int min_name_len {
            get { return _min_name_len; }
            set { _min_name_len = value; }
        }

        /// <summary>
        /// Written only when it differs from 6. For example, 8 is written as key 0x28 followed by
        /// the single byte 0x08.
        /// </summary>
        private int _max_name_len = (6);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_name_len", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((6))]
        [global::System.Xml.Serialization.XmlAttribute("max_name_len")]
        public int max_name_len {
            get { return _max_name_len; }
            set { _max_name_len = value; }
        }

        /// <summary>
        /// Stores this message's unknown fields, as in PBConfigGuild.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Hands the ref field to protobuf-net's helper, which creates the store on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Declares only tags 3 and 4, so input that carries tags 1 or 2 for this message goes to the
    /// extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildJoinConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildJoinConfig")]
    public class PBGuildJoinConfig : global::ProtoBuf.IExtensible {
        public PBGuildJoinConfig() {}
        
        /// <summary>
        /// Tag 3 with default 15. An absent field and an explicit 15 are indistinguishable after a
        /// read.
        /// </summary>
        private int _required_level = (15);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"required_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((15))]
        [global::System.Xml.Serialization.XmlAttribute("required_level")]
        public int required_level {
            get { return _required_level; }
            set { _required_level = value; }
        }

        /// <summary>
        /// 86400 seconds is 24 hours and is never written. A cooldown of 3600 would be written as
        /// key 0x20 followed by a two-byte varint. As a uint it cannot hold a negative cooldown.
        /// </summary>
        private uint _cd_seconds = (86400);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cd_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((86400L))]
        [global::System.Xml.Serialization.XmlAttribute("cd_seconds")]
        public uint cd_seconds {
            get { return _cd_seconds; }
            set { _cd_seconds = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// A single-field message. An empty one still reads back as 10 days.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDisbandConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildDisbandConfig")]
    public class PBGuildDisbandConfig : global::ProtoBuf.IExtensible {
        public PBGuildDisbandConfig() {}
        
        /// <summary>
        /// Unsigned, so it cannot go negative. A value of 0 is written with key 0x08, because only
        /// 10 is suppressed.
        /// </summary>
        private uint _max_no_maintenance_day = (10);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"max_no_maintenance_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((10L))]
        [global::System.Xml.Serialization.XmlAttribute("max_no_maintenance_day")]
        public uint max_no_maintenance_day {
            get { return _max_no_maintenance_day; }
            set { _max_no_maintenance_day = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// One row of PBConfigGuild.level_config. Every field defaults to 0, so an absent field cannot
    /// be told from an explicit 0. level_id is a plain field, not a key: the class enforces neither
    /// unique nor ordered ids.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildLevelConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildLevelConfig")]
    public class PBGuildLevelConfig : global::ProtoBuf.IExtensible {
        public PBGuildLevelConfig() {}
        
        private int _level_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("level_id")]
        public int level_id {
            get { return _level_id; }
            set { _level_id = value; }
        }

        /// <summary>
        /// Reads as 0 when absent, and nothing here relates it to max_vice_leader or checks that
        /// the vice count fits inside it.
        /// </summary>
        private int _max_member_num = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_member_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_member_num")]
        public int max_member_num {
            get { return _max_member_num; }
            set { _max_member_num = value; }
        }

        private int _max_vice_leader = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_vice_leader", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("max_vice_leader")]
        public int max_vice_leader {
            get { return _max_vice_leader; }
            set { _max_vice_leader = value; }
        }

        private int _maintenance_cost = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maintenance_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("maintenance_cost")]
        public int maintenance_cost {
            get { return _maintenance_cost; }
            set { _maintenance_cost = value; }
        }

        /// <summary>
        /// Reads as 0 when absent, so any code that divides by it or uses it as an interval must
        /// handle 0.
        /// </summary>
        private int _maintenance_period_day = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"maintenance_period_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("maintenance_period_day")]
        public int maintenance_period_day {
            get { return _maintenance_period_day; }
            set { _maintenance_period_day = value; }
        }

        /// <summary>
        /// Like every scalar in this row, it is written only when nonzero.
        /// </summary>
        private int _levelup_money_cost = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"levelup_money_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("levelup_money_cost")]
        public int levelup_money_cost {
            get { return _levelup_money_cost; }
            set { _levelup_money_cost = value; }
        }

        private int _guild_exp = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guild_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("guild_exp")]
        public int guild_exp {
            get { return _guild_exp; }
            set { _guild_exp = value; }
        }

        /// <summary>
        /// Written only when nonzero, and its scale is not fixed by this code.
        /// </summary>
        private int _history_money = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"history_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("history_money")]
        public int history_money {
            get { return _history_money; }
            set { _history_money = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Declares tags 9 to 13 only, so tags 1 to 8 arriving for this message land in the extension
    /// object. Tag 9 still fits a one-byte key, (9&lt;&lt;3)|0 = 72.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildDonateConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildDonateConfig")]
    public class PBGuildDonateConfig : global::ProtoBuf.IExtensible {
        public PBGuildDonateConfig() {}
        
        /// <summary>
        /// All three rate fields default to 0, and this class does not say what scale a rate uses
        /// or bound its range.
        /// </summary>
        private int _item_rate = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"item_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("item_rate")]
        public int item_rate {
            get { return _item_rate; }
            set { _item_rate = value; }
        }

        private int _blue_rate = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"blue_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("blue_rate")]
        public int blue_rate {
            get { return _blue_rate; }
            set { _blue_rate = value; }
        }

        private int _contribution_rate = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"contribution_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("contribution_rate")]
        public int contribution_rate {
            get { return _contribution_rate; }
            set { _contribution_rate = value; }
        }

        /// <summary>
        /// Reads as 0 when absent. The default counts have no initializer beyond 0, unlike the
        /// creation costs.
        /// </summary>
        private int _default_item_count = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"default_item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("default_item_count")]
        public int default_item_count {
            get { return _default_item_count; }
            set { _default_item_count = value; }
        }

        private int _default_blue_count = default(int);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"default_blue_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("default_blue_count")]
        public int default_blue_count {
            get { return _default_blue_count; }
            set { _default_blue_count = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// A flat message of three ints, each 0 when absent. This class does not combine normal_value
    /// and factor; that arithmetic is left to its callers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildRewardConfig")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildRewardConfig")]
    public class PBGuildRewardConfig : global::ProtoBuf.IExtensible {
        public PBGuildRewardConfig() {}
        
        private int _normal_value = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"normal_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("normal_value")]
        public int normal_value {
            get { return _normal_value; }
            set { _normal_value = value; }
        }

        private int _factor = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"factor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("factor")]
        public int factor {
            get { return _factor; }
            set { _factor = value; }
        }

        /// <summary>
        /// Written only when nonzero. A negative value would take a ten-byte varint because of
        /// TwosComplement.
        /// </summary>
        private int _min_contri = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"min_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("min_contri")]
        public int min_contri {
            get { return _min_contri; }
            set { _min_contri = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// One row of PBConfigGuild.basic_salary, pairing a guild level with a salary. Both read as 0
    /// when absent, so a row written with only a salary reads back with guild_lv 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBasicSalary")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBBasicSalary")]
    public class PBBasicSalary : global::ProtoBuf.IExtensible {
        public PBBasicSalary() {}
        
        private int _guild_lv = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("guild_lv")]
        public int guild_lv {
            get { return _guild_lv; }
            set { _guild_lv = value; }
        }

        private int _salary = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"salary", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("salary")]
        public int salary {
            get { return _salary; }
            set { _salary = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Mixes two counters, five repeated lists and two optional messages. No tag 4 is declared, so
    /// incoming field 4 goes to the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBuildingCfg")]
    [global::System.Xml.Serialization.XmlType(TypeName="PBGuildBuildingCfg")]
    public class PBGuildBuildingCfg : global::ProtoBuf.IExtensible {
        public PBGuildBuildingCfg() {}
        
        /// <summary>
        /// Reads as 0 when absent, and nothing here relates it to daily_reward_times.
        /// </summary>
        private int _finish_times = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"finish_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("finish_times")]
        public int finish_times {
            get { return _finish_times; }
            set { _finish_times = value; }
        }

        private int _daily_reward_times = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"daily_reward_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        [global::System.Xml.Serialization.XmlAttribute("daily_reward_times")]
        public int daily_reward_times {
            get { return _daily_reward_times; }
            set { _daily_reward_times = value; }
        }
        
        /// <summary>
        /// Starts empty, writes one tag-3 entry per element, and appends on read rather than
        /// replacing existing entries.
        /// </summary>
        private List<PBBuildingTask> _building = new List<PBBuildingTask>();
        [global::ProtoBuf.ProtoMember(3, Name=@"building", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("building", Order=3)]
        public List<PBBuildingTask> building {
            get { return _building; }
            set { _building = value; }
        }
        
        /// <summary>
        /// Uses tag 5 because tag 4 is not declared. The empty-not-null and append-on-read rules
        /// are the same as for building.
        /// </summary>
        private List<PBPublishCostMultiple> _publish_cost_multiple = new List<PBPublishCostMultiple>();
        [global::ProtoBuf.ProtoMember(5, Name=@"publish_cost_multiple", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("publish_cost_multiple", Order=5)]
        public List<PBPublishCostMultiple> publish_cost_multiple {
            get { return _publish_cost_multiple; }
            set { _publish_cost_multiple = value; }
        }
        
        /// <summary>
        /// The same list rules apply. This list is separate from skill_learn, and nothing links
        /// their entries.
        /// </summary>
        private List<PBSkillStudyCfg> _skill_study = new List<PBSkillStudyCfg>();
        [global::ProtoBuf.ProtoMember(6, Name=@"skill_study", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("skill_study", Order=6)]
        public List<PBSkillStudyCfg> skill_study {
            get { return _skill_study; }
            set { _skill_study = value; }
        }
        
        private List<PBSkillLearnCfg> _skill_learn = new List<PBSkillLearnCfg>();
        [global::ProtoBuf.ProtoMember(7, Name=@"skill_learn", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("skill_learn", Order=7)]
        public List<PBSkillLearnCfg> skill_learn {
            get { return _skill_learn; }
            set { _skill_learn = value; }
        }
        
        /// <summary>
        /// The same list rules apply; an empty list writes nothing.
        /// </summary>
        private List<PBGuildBless> _bless = new List<PBGuildBless>();
        [global::ProtoBuf.ProtoMember(8, Name=@"bless", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("bless", Order=8)]
        public List<PBGuildBless> bless {
            get { return _bless; }
            set { _bless = value; }
        }

        /// <summary>
        /// Null until it is assigned or read; DefaultValue(null) keeps a null drunkery out of the
        /// output.
        /// </summary>
        private PBDrunkery _drunkery = null;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"drunkery", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("drunkery", Order=9)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBDrunkery drunkery {
            get { return _drunkery; }
            set { _drunkery = value; }
        }

        /// <summary>
        /// Null when absent; the tag-10 key is (10&lt;&lt;3)|2 = 82, one byte.
        /// </summary>
        private PBDyeCfg _dye = null;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"dye", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.Xml.Serialization.XmlElement("dye", Order=10)]
        [global::System.ComponentModel.DefaultValue(null)]
        public PBDyeCfg dye {
            get { return _dye; }
            set { _dye = value; }
        }
        /// <summary>
        /// Stores this instance's unknown fields, including anything sent under tag 4.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Same ref-passing helper as the other classes. With createIfMissing false it may return
        /// null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
  
}
