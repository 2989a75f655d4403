/*
 * Message contracts for summoned bosses and league event bosses, serializable with protobuf-net
 * and XmlSerializer. Requests mostly carry a single sheet_id or inspire_type. Responses carry
 * lists of per-boss info records, and the two stat informs carry per-character damage totals or
 * end-of-fight player entries. PBSummonBossStatusResponse nests PBEventSummonInfo,
 * PBEventLeagueBossStatusResponse nests PBEventLeagueInfo, and PBSummonStatInform nests
 * PBSummonStatInfo. Each class keeps an extension object so that unknown fields survive a round
 * trip, and the ProtoMember numbers define the wire layout.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace ZentaRix
{
    /// <summary>
    /// Carries no fields; the message type alone makes the request.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBSummonBossStatusRequest"), ProtoContract(Name = @"PBSummonBossStatusRequest")]
    public class PBSummonBossStatusRequest : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBSummonBossStatusResponse"), ProtoContract(Name = @"PBSummonBossStatusResponse")]
    public class PBSummonBossStatusResponse : IExtensible
    {
        /// <summary>
        /// Empty by default; protobuf-net adds one PBEventSummonInfo for each tag-1 entry it
        /// decodes, so a response listing no summons arrives as an empty list rather than null.
        /// </summary>
        private List<PBEventSummonInfo> _summon_info = new List<PBEventSummonInfo>();
        [XmlElement("summon_info", Order = 1)]
        [ProtoMember(1, Name = @"summon_info", DataFormat = DataFormat.Default)]
        public List<PBEventSummonInfo> summon_info
        {
            get { return _summon_info; }
            set { _summon_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Request that names one summon sheet by its id.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBSummonBossOpenRequest"), ProtoContract(Name = @"PBSummonBossOpenRequest")]
    public class PBSummonBossOpenRequest : IExtensible
    {
        /// <summary>
        /// Zero equals the DefaultValue and is not written, so a sheet id of 0 reaches the receiver
        /// as an absent field that reads back as 0.
        /// </summary>
        private uint _sheet_id;
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        [ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Per-sheet summon record: summon_times is signed and ZigZag-encoded, while sheet_id is
    /// unsigned and written as a plain varint, so each tag keeps its own encoding.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBEventSummonInfo"), ProtoContract(Name = @"PBEventSummonInfo")]
    public class PBEventSummonInfo : IExtensible
    {
        /// <summary>
        /// ZigZag maps 0, -1, 1, -2 to 0, 1, 2, 3, so a count of 3 goes out as 6 and fits in one
        /// byte.
        /// </summary>
        private int _summon_times;
        private uint _sheet_id;
        [ProtoMember(1, IsRequired = false, Name = @"summon_times", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("summon_times")]
        public int summon_times
        {
            get { return _summon_times; }
            set { _summon_times = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        /// <summary>
        /// Holds unknown fields; GetExtensionObject builds it on demand only when createIfMissing
        /// is true, so it can stay null for messages that carry no unknown fields.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBSummonInspireRequest"), ProtoContract(Name = @"PBSummonInspireRequest")]
    public class PBSummonInspireRequest : IExtensible
    {
        /// <summary>
        /// An unsigned code with no named values here; 0 is the default and is omitted.
        /// </summary>
        private uint _inspire_type;
        [XmlAttribute("inspire_type")]
        [ProtoMember(1, IsRequired = false, Name = @"inspire_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint inspire_type
        {
            get { return _inspire_type; }
            set { _inspire_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Has no fields, so only its message type carries information.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBSummonInspireResponse"), ProtoContract(Name = @"PBSummonInspireResponse")]
    public class PBSummonInspireResponse : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBSummonStatInform"), ProtoContract(Name = @"PBSummonStatInform")]
    public class PBSummonStatInform : IExtensible
    {
        /// <summary>
        /// Unsigned and written as a plain varint, so values up to uint.MaxValue fit; a maximum of
        /// 0 is not written.
        /// </summary>
        private uint _boss_hp_max;
        /// <summary>
        /// Signed and ZigZag-encoded here, unlike the unsigned dungeon_type of
        /// PBSummonEndStatInform, so the same value has different bytes in the two messages: 5 is
        /// written as 10 here and as 5 there.
        /// </summary>
        private int _dungeon_type;
        private List<PBSummonStatInfo> _stat_info = new List<PBSummonStatInfo>();
        [DefaultValue(default(uint))]
        [XmlAttribute("boss_hp_max")]
        [ProtoMember(1, IsRequired = false, Name = @"boss_hp_max", DataFormat = DataFormat.TwosComplement)]
        public uint boss_hp_max
        {
            get { return _boss_hp_max; }
            set { _boss_hp_max = value; }
        }
        [DefaultValue(default(int))]
        [XmlAttribute("dungeon_type")]
        [ProtoMember(2, IsRequired = false, Name = @"dungeon_type", DataFormat = DataFormat.ZigZag)]
        public int dungeon_type
        {
            get { return _dungeon_type; }
            set { _dungeon_type = value; }
        }
        /// <summary>
        /// One PBSummonStatInfo per entry under tag 3; the list keeps the order the sender wrote,
        /// since nothing here sorts it.
        /// </summary>
        [XmlElement("stat_info", Order = 3)]
        [ProtoMember(3, Name = @"stat_info", DataFormat = DataFormat.Default)]
        public List<PBSummonStatInfo> stat_info
        {
            get { return _stat_info; }
            set { _stat_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBSummonStatInfo"), ProtoContract(Name = @"PBSummonStatInfo")]
    public class PBSummonStatInfo : IExtensible
    {
        private uint _char_id;
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""), so an empty name is omitted on the
        /// wire, and a decoded message without the field still has a non-null name unless the
        /// setter is given null.
        /// </summary>
        private string _char_name = string.Empty;
        /// <summary>
        /// Signed 32-bit and ZigZag-encoded: a damage of 1000 goes out as 2000, which is a two-byte
        /// varint.
        /// </summary>
        private int _dmg_total;
        [ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("char_id")]
        public uint char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"char_name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        [XmlAttribute("char_name")]
        public string char_name
        {
            get { return _char_name; }
            set { _char_name = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"dmg_total", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("dmg_total")]
        public int dmg_total
        {
            get { return _dmg_total; }
            set { _dmg_total = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Asks for the league boss status of one sheet; a sheet_id of 0 is the default and is not
    /// sent.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBEventLeagueBossStatusRequest"), ProtoContract(Name = @"PBEventLeagueBossStatusRequest")]
    public class PBEventLeagueBossStatusRequest : IExtensible
    {
        private uint _sheet_id;
        [ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBEventLeagueBossStatusResponse"), ProtoContract(Name = @"PBEventLeagueBossStatusResponse")]
    public class PBEventLeagueBossStatusResponse : IExtensible
    {
        /// <summary>
        /// List of PBEventLeagueInfo under tag 1, empty by default so decoding can append to it.
        /// </summary>
        private List<PBEventLeagueInfo> _event_info = new List<PBEventLeagueInfo>();
        [XmlElement("event_info", Order = 1)]
        [ProtoMember(1, Name = @"event_info", DataFormat = DataFormat.Default)]
        public List<PBEventLeagueInfo> event_info
        {
            get { return _event_info; }
            set { _event_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Same single-field layout as PBEventLeagueBossStatusRequest, with an unsigned sheet_id in tag
    /// 1; only the message type tells the two apart.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBEventLeagueBossOpenRequest"), ProtoContract(Name = @"PBEventLeagueBossOpenRequest")]
    public class PBEventLeagueBossOpenRequest : IExtensible
    {
        private uint _sheet_id;
        [ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Per-sheet league boss record with three signed ZigZag fields and an unsigned sheet_id; each
    /// field equal to 0 is left off the wire, so a record whose values are all 0 encodes to
    /// nothing.
    /// </summary>
    [Serializable, XmlType(TypeName = "PBEventLeagueInfo"), ProtoContract(Name = @"PBEventLeagueInfo")]
    public class PBEventLeagueInfo : IExtensible
    {
        private int _boss_times;
        private uint _sheet_id;
        private int _boss_cost;
        private int _open_status;
        [ProtoMember(1, IsRequired = false, Name = @"boss_times", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("boss_times")]
        public int boss_times
        {
            get { return _boss_times; }
            set { _boss_times = value; }
        }
        [ProtoMember(2, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        [XmlAttribute("sheet_id")]
        public uint sheet_id
        {
            get { return _sheet_id; }
            set { _sheet_id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name = @"boss_cost", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("boss_cost")]
        public int boss_cost
        {
            get { return _boss_cost; }
            set { _boss_cost = value; }
        }
        /// <summary>
        /// A bare signed code with no named values here; negative values are allowed by the type
        /// and stay short under ZigZag, so -1 is written as 1.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"open_status", DataFormat = DataFormat.ZigZag)]
        [DefaultValue(default(int))]
        [XmlAttribute("open_status")]
        public int open_status
        {
            get { return _open_status; }
            set { _open_status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, XmlType(TypeName = "PBSummonEndStatInform"), ProtoContract(Name = @"PBSummonEndStatInform")]
    public class PBSummonEndStatInform : IExtensible
    {
        /// <summary>
        /// Unsigned and written as a plain varint; 0 is the default and is omitted.
        /// </summary>
        private uint _dungeon_type;
        /// <summary>
        /// Holds PBSummonEndStatPlayerInfo entries under tag 2; it starts empty so decoding can
        /// append to it.
        /// </summary>
        private List<PBSummonEndStatPlayerInfo> _stat_info = new List<PBSummonEndStatPlayerInfo>();
        [DefaultValue(default(uint))]
        [XmlAttribute("dungeon_type")]
        [ProtoMember(1, IsRequired = false, Name = @"dungeon_type", DataFormat = DataFormat.TwosComplement)]
        public uint dungeon_type
        {
            get { return _dungeon_type; }
            set { _dungeon_type = value; }
        }
        [XmlElement("stat_info", Order = 2)]
        [ProtoMember(2, Name = @"stat_info", DataFormat = DataFormat.Default)]
        public List<PBSummonEndStatPlayerInfo> stat_info
        {
            get { return _stat_info; }
            set { _stat_info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
