/*
 * Declares message classes that protobuf-net and XmlSerializer can both map. Each property carries
 * a ProtoMember tag for the binary wire form and an XmlAttribute or XmlElement name for the XML
 * form, so the same object graph can be read from either. PBWLExtend nests a list of PBWLAward
 * plus single PBWLAward, PBWLExpDecay and PBWLJusticeAdd objects, and PBOffexpCfg,
 * PBConfigRedPacket and PBConfigTextLink each hold their own child lists. Scalar backing fields
 * start at the value named in their DefaultValue attribute, repeated members start as empty lists
 * in the constructors, and every class keeps an extension object that carries fields this contract
 * does not declare.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
// ReSharper disable DoNotCallOverridableMethodsInConstructor
    
namespace ZentaRix
{
    /// <summary>
    /// Carries the per-id, per-level settings with their award lists and optional modifiers. Tags 1
    /// to 10 are the binary identity of each member, so renaming a property is harmless to stored
    /// data but changing a tag or DataFormat is not.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBWLExtend")]
    [XmlType(TypeName = "PBWLExtend")]
    public class PBWLExtend : IExtensible
    {
        /// <summary>
        /// protobuf-net adds decoded repeated items to the list already held in the property, so
        /// the list must exist before reading starts. Creating it here also means a message with no
        /// extend_award entries reads back as an empty list, not null.
        /// </summary>
        public PBWLExtend() { 
            this._extend_award = new List<PBWLAward>();
        }
        
        private int _wl_id;        
        private int _level;        
        private int _achieve_count;        
        private int _extend_request_id;        
        private List<PBWLAward> _extend_award;
        /// <summary>
        /// Optional sub-messages start as null and stay null when their tag is absent from the
        /// input, so consumers must check first_award, help_award, exp_decay and justice_add before
        /// use.
        /// </summary>
        private PBWLAward _first_award = null;
        private PBWLAward _help_award = null;
        private PBWLExpDecay _exp_decay = null;
        private PBWLJusticeAdd _justice_add = null;
        /// <summary>
        /// This initializer has to equal the DefaultValue(100) on auto_extend. The serializer omits
        /// a value equal to the default, and the reader then relies on this initializer. If the two
        /// differed, a stored 100 would be skipped on write and come back as the initializer's
        /// value on read.
        /// </summary>
        private int _auto_extend = 100;        
        /// <summary>
        /// ZigZag maps signed values to small unsigned ones before varint encoding: 0 becomes 0, -1
        /// becomes 1 and 1 becomes 2. A negative id therefore costs one byte instead of ten, but
        /// both sides must agree on this format to decode the same number.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"wl_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("wl_id")]
        public int wl_id
        {
            get { return _wl_id; }
            set { _wl_id = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("level")]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"achieve_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("achieve_count")]
        public int achieve_count
        {
            get { return _achieve_count; }
            set { _achieve_count = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"extend_request_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("extend_request_id")]
        public int extend_request_id
        {
            get { return _extend_request_id; }
            set { _extend_request_id = value; }
        }
        /// <summary>
        /// Has no DefaultValue and no IsRequired because a repeated field is written once per
        /// element under tag 5. In XML each award becomes its own sibling extend_award element with
        /// no wrapper element around the group.
        /// </summary>
        [ProtoMember(5, Name=@"extend_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("extend_award", Order = 5)]
        public List<PBWLAward> extend_award
        {
            get { return _extend_award; }
            set { _extend_award = value; }
        }
        /// <summary>
        /// When first_award is null, nothing is written under tag 6 and no first_award element
        /// appears in XML. XmlSerializer requires Order on every element member once one has it,
        /// which is why the element members here carry 5 to 9.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name=@"first_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("first_award", Order = 6)]
        public PBWLAward first_award
        {
            get { return _first_award; }
            set { _first_award = value; }
        }
        [ProtoMember(7, IsRequired = false, Name=@"help_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        [XmlElement("help_award", Order = 7)]
        public PBWLAward help_award
        {
            get { return _help_award; }
            set { _help_award = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(8, IsRequired = false, Name=@"exp_decay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("exp_decay", Order = 8)]
        public PBWLExpDecay exp_decay
        {
            get { return _exp_decay; }
            set { _exp_decay = value; }
        }
        [DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name=@"justice_add", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("justice_add", Order = 9)]
        public PBWLJusticeAdd justice_add
        {
            get { return _justice_add; }
            set { _justice_add = value; }
        }
        /// <summary>
        /// XmlSerializer also honours DefaultValue, so an auto_extend of exactly 100 produces no
        /// attribute, and a missing attribute leaves the field at 100 after reading.
        /// </summary>
        [DefaultValue(100)]
        [ProtoMember(10, IsRequired = false, Name=@"auto_extend", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("auto_extend")]
        public int auto_extend
        {
            get { return _auto_extend; }
            set { _auto_extend = value; }
        }
        /// <summary>
        /// Holds wire fields whose tags this class does not declare. They survive a read-then-write
        /// round trip instead of being dropped.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so the method is reachable only through an
        /// IExtensible reference. Extensible.GetExtensionObject creates the store in the ref field
        /// only when createIfMissing is true and otherwise returns whatever is already there,
        /// possibly null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One award entry, used for the extend_award list and for the first_award and help_award slots
    /// of PBWLExtend.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBWLAward")]
    [XmlType(TypeName = "PBWLAward")]
    public class PBWLAward : IExtensible
    {
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). An empty sheet name is therefore not
        /// written, and an absent one reads back as an empty string rather than null.
        /// </summary>
        private string _item_sheet = string.Empty;        
        private int _rank;        
        private int _count;        
        /// <summary>
        /// rank is tag 1 even though item_sheet is declared first; on the wire, members are
        /// identified by tag, not by declaration order.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("rank")]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name=@"item_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlAttribute("item_sheet")]
        public string item_sheet
        {
            get { return _item_sheet; }
            set { _item_sheet = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("count")]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Standalone in this file: no other class here has a member of this type. Both integers use
    /// ZigZag and default to 0, so a zero value is omitted from the output.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PBWLBasic")]
    [XmlType(TypeName = "PBWLBasic")]
    public class PBWLBasic : IExtensible
    {
        private int _min_level;        
        private int _max_exp_rate;        
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"min_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("min_level")]
        public int min_level
        {
            get { return _min_level; }
            set { _min_level = value; }
        }
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"max_exp_rate", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [XmlAttribute("max_exp_rate")]
        public int max_exp_rate
        {
            get { return _max_exp_rate; }
            set { _max_exp_rate = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Same shape as PBWLJusticeAdd, but the distinct contract and XML type names keep them
    /// separate types. One cannot be substituted for the other in PBWLExtend's tag 8 and tag 9
    /// slots.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWLExpDecay")]
    [XmlType(TypeName = "PBWLExpDecay")]
    public class PBWLExpDecay : global::ProtoBuf.IExtensible
    {
        private int _percent;        
        /// <summary>
        /// A zero percent is omitted on write and reads back as 0 because the int field starts at
        /// 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        [XmlAttribute("percent")]
        public int percent
        {
            get { return _percent; }
            set { _percent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWLJusticeAdd")]
    [XmlType(TypeName = "PBWLJusticeAdd")]
    public class PBWLJusticeAdd : global::ProtoBuf.IExtensible
    {
        private int _percent;        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [System.ComponentModel.DefaultValue(default(int))]
        [XmlAttribute("percent")]
        public int percent
        {
            get { return _percent; }
            set { _percent = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Groups a single base settings object with two repeated lists. Neither list has a
    /// DefaultValue, so an empty list is simply absent from the output.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOffexpCfg")]
    [XmlType(TypeName = "PBOffexpCfg")]
    public class PBOffexpCfg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both lists are created before deserialization so decoded monster_exp and exp_item
        /// entries are appended to them, and readers get empty lists when the input has none.
        /// </summary>
        public PBOffexpCfg() { 
            this._monster_exp = new List<PBOffExpMonster>();
            this._exp_item = new List<PBOffExpItem>();
        }
        
        private List<PBOffExpMonster> _monster_exp;
        private PBOffExpBase _basecfg = null;
        private List<PBOffExpItem> _exp_item;
        /// <summary>
        /// basecfg takes tag 1 and XML Order 1 even though _monster_exp is declared first. The wire
        /// and XML order follow these attributes, not field order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"basecfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        [XmlElement("basecfg", Order = 1)]
        public PBOffExpBase basecfg
        {
            get { return _basecfg; }
            set { _basecfg = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"monster_exp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("monster_exp", Order = 2)]
        public List<PBOffExpMonster> monster_exp
        {
            get { return _monster_exp; }
            set { _monster_exp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"exp_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("exp_item", Order = 3)]
        public List<PBOffExpItem> exp_item
        {
            get { return _exp_item; }
            set { _exp_item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Red packet settings: one base configuration object plus three repeated lists, with reward
    /// display rows and two schedules of time ranges.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigRedPacket")]
    [XmlType(TypeName = "PBConfigRedPacket")]
    public class PBConfigRedPacket : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three lists must exist before reading because decoded repeated items are appended to
        /// whatever list the property already holds.
        /// </summary>
        public PBConfigRedPacket() { 
            this._show_reward_info = new List<PBRedPacketRewardShowInfo>();
            this._shake_time = new List<PBRedPacketTimeInfo>();
            this._panel_show_time = new List<PBRedPacketTimeInfo>();
        }
        
        private List<PBRedPacketRewardShowInfo> _show_reward_info;
        private PBRedPacketBaseConfig _base_config = null;
        /// <summary>
        /// shake_time and panel_show_time share the element type PBRedPacketTimeInfo. Only their
        /// tags 3 and 4 and their XML names keep the two schedules apart.
        /// </summary>
        private List<PBRedPacketTimeInfo> _shake_time;
        private List<PBRedPacketTimeInfo> _panel_show_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_config", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        [XmlElement("base_config", Order = 1)]
        public PBRedPacketBaseConfig base_config
        {
            get { return _base_config; }
            set { _base_config = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"show_reward_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("show_reward_info", Order = 2)]
        public List<PBRedPacketRewardShowInfo> show_reward_info
        {
            get { return _show_reward_info; }
            set { _show_reward_info = value; }
        }
        [global::ProtoBuf.ProtoMember(3, Name=@"shake_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("shake_time", Order = 3)]
        public List<PBRedPacketTimeInfo> shake_time
        {
            get { return _shake_time; }
            set { _shake_time = value; }
        }
        [global::ProtoBuf.ProtoMember(4, Name=@"panel_show_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("panel_show_time", Order = 4)]
        public List<PBRedPacketTimeInfo> panel_show_time
        {
            get { return _panel_show_time; }
            set { _panel_show_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Unlike the other classes here, its integers use TwosComplement, a plain varint. 930 takes
    /// two bytes, but any negative value takes ten, so changing this format would make existing
    /// encoded data decode to different numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRedPacketBaseConfig")]
    [XmlType(TypeName = "PBRedPacketBaseConfig")]
    public class PBRedPacketBaseConfig : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The initializers 930, 70, 800 and 5 each equal the DefaultValue on the matching
        /// property. That equality lets the serializer skip those values and still restore them on
        /// read, for example a max_times of 5 is never written yet reads back as 5.
        /// </summary>
        private int _weixin_redpacket_rate = 930;        
        private int _weixin_juanzhou_rate = 70;        
        /// <summary>
        /// wine_rate has no initializer and DefaultValue(default(int)), so its implied default is 0
        /// and a zero rate is omitted.
        /// </summary>
        private int _wine_rate;        
        private string _reward_loot_table = string.Empty;        
        private string _weixijuanzhou_loot_table = string.Empty;        
        private int _broad_min_jifen = 800;        
        private string _menpiao = string.Empty;        
        private int _max_times = 5;        
        /// <summary>
        /// weixin_redpacket_rate and weixin_juanzhou_rate are independent fields. Nothing in this
        /// class ties their values together or checks their range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weixin_redpacket_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)930)]
        [XmlAttribute("weixin_redpacket_rate")]
        public int weixin_redpacket_rate
        {
            get { return _weixin_redpacket_rate; }
            set { _weixin_redpacket_rate = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weixin_juanzhou_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)70)]
        [XmlAttribute("weixin_juanzhou_rate")]
        public int weixin_juanzhou_rate
        {
            get { return _weixin_juanzhou_rate; }
            set { _weixin_juanzhou_rate = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wine_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        [XmlAttribute("wine_rate")]
        public int wine_rate
        {
            get { return _wine_rate; }
            set { _wine_rate = value; }
        }
        /// <summary>
        /// Loot table members are plain strings with "" as the default. An empty value is not
        /// emitted in binary or XML, and absence reads back as an empty string.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_loot_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("reward_loot_table")]
        public string reward_loot_table
        {
            get { return _reward_loot_table; }
            set { _reward_loot_table = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"weixijuanzhou_loot_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("weixijuanzhou_loot_table")]
        public string weixijuanzhou_loot_table
        {
            get { return _weixijuanzhou_loot_table; }
            set { _weixijuanzhou_loot_table = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"broad_min_jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)800)]
        [XmlAttribute("broad_min_jifen")]
        public int broad_min_jifen
        {
            get { return _broad_min_jifen; }
            set { _broad_min_jifen = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"menpiao", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("menpiao")]
        public string menpiao
        {
            get { return _menpiao; }
            set { _menpiao = value; }
        }
        /// <summary>
        /// The wire tag is 9, not 8. The XML attribute name and the tag are independent, so only
        /// the tag matters for binary compatibility, and reusing tag 9 for another member would
        /// collide with max_times.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue((int)5)]
        [XmlAttribute("max_times")]
        public int max_times
        {
            get { return _max_times; }
            set { _max_times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Single-string row: one sheet_name per entry of PBConfigRedPacket.show_reward_info.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRedPacketRewardShowInfo")]
    [XmlType(TypeName = "PBRedPacketRewardShowInfo")]
    public class PBRedPacketRewardShowInfo : global::ProtoBuf.IExtensible
    {
        private string _sheet_name = string.Empty;        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("sheet_name")]
        public string sheet_name
        {
            get { return _sheet_name; }
            set { _sheet_name = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// A start and end pair kept as raw text. No parsing or ordering check happens in this class,
    /// so any format rules belong to whatever code reads these strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRedPacketTimeInfo")]
    [XmlType(TypeName = "PBRedPacketTimeInfo")]
    public class PBRedPacketTimeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both bounds default to string.Empty, so an unset bound reads back as an empty string,
        /// never null, after a round trip through either serializer.
        /// </summary>
        private string _start_time = string.Empty;        
        private string _end_time = string.Empty;        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("start_time")]
        public string start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("end_time")]
        public string end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Holds a list of named format entries. The only member is a repeated field under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigTextLink")]
    [XmlType(TypeName = "PBConfigTextLink")]
    public class PBConfigTextLink : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created here so deserialized link_info entries have a collection to be
        /// appended to, and an empty config yields an empty list.
        /// </summary>
        public PBConfigTextLink() { 
            this._link_info = new List<PBConfigLinkFormat>();
        }
        
        private List<PBConfigLinkFormat> _link_info;
        [global::ProtoBuf.ProtoMember(1, Name=@"link_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [XmlElement("link_info", Order = 1)]
        public List<PBConfigLinkFormat> link_info
        {
            get { return _link_info; }
            set { _link_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Pairs a name with a format string. Both default to empty and are omitted when empty, and
    /// nothing here enforces unique names across a link_info list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBConfigLinkFormat")]
    [XmlType(TypeName = "PBConfigLinkFormat")]
    public class PBConfigLinkFormat : global::ProtoBuf.IExtensible
    {
        private string _name = string.Empty;        
        private string _format = string.Empty;        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// The format text is stored verbatim. This class neither validates nor applies it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"format", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        [XmlAttribute("format")]
        public string format
        {
            get { return _format; }
            set { _format = value; }
        }
        /// <summary>
        /// Same extension store as the other contracts: unknown wire fields read into a
        /// PBConfigLinkFormat are kept here and written back out on the next serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
