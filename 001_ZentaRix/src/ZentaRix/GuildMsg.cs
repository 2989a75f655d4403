/*
 * Defines guild data messages that protobuf-net encodes by field number and that XmlSerializer can
 * also write, with XML attributes for scalar fields and ordered elements for nested messages and
 * lists. PBGuildSummary carries a guild's public fields and can nest a PBGuildDetail, which in
 * turn holds the member and daily-record lists. PBCharGuildState is a separate small record keyed
 * by guild_id. The classes hold no logic: each property only reads or writes its backing field,
 * and each field that has a DefaultValue is initialized to that same value, so an omitted field
 * reads back as the value that caused it to be omitted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix
{
    /// <summary>
    /// Field numbers 1 to 10 hold the guild's basic fields, and 16 onward hold the join limits,
    /// nested sub-messages and leader data. Numbers 11 to 15 and 31 are not declared, so a message
    /// that carries them keeps them only in the extension object, not in a property.
    /// </summary>
    [Serializable, ProtoContract(Name = @"PBGuildSummary")]
  [XmlType(TypeName = "PBGuildSummary")]
  public class PBGuildSummary : IExtensible
  {
    /// <summary>
    /// Unsigned fields marked TwosComplement are written as plain varints. A zero id is not written
    /// at all because it equals DefaultValue, so a receiver cannot tell zero apart from absent.
    /// </summary>
    private ulong _guild_id;
    [XmlAttribute("guild_id"), DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, matching DefaultValue(""). An empty name is
    /// therefore left out of both protobuf and XML output and reads back as empty instead of null.
    /// </summary>
    private string _guild_name = string.Empty;
    [XmlAttribute("guild_name"), DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name=@"guild_name", DataFormat = DataFormat.Default)]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    private string _leader_name = string.Empty;
    [XmlAttribute("leader_name"), DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name=@"leader_name", DataFormat = DataFormat.Default)]
    public string leader_name
    {
      get { return _leader_name; }
      set { _leader_name = value; }
    }
    private string _manifesto = string.Empty;
    [XmlAttribute("manifesto"), DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"manifesto", DataFormat = DataFormat.Default)]
    public string manifesto
    {
      get { return _manifesto; }
      set { _manifesto = value; }
    }
    private int _icon_id;
    [XmlAttribute("icon_id"), DefaultValue(default(int))]
    [ProtoMember(5, IsRequired = false, Name=@"icon_id", DataFormat = DataFormat.TwosComplement)]
    public int icon_id
    {
      get { return _icon_id; }
      set { _icon_id = value; }
    }
    private int _member_num;
    [XmlAttribute("member_num"), DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"member_num", DataFormat = DataFormat.TwosComplement)]
    public int member_num
    {
      get { return _member_num; }
      set { _member_num = value; }
    }
    private int _max_member;
    [XmlAttribute("max_member"), DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"max_member", DataFormat = DataFormat.TwosComplement)]
    public int max_member
    {
      get { return _max_member; }
      set { _max_member = value; }
    }
    private int _city_id;
    [XmlAttribute("city_id"), DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"city_id", DataFormat = DataFormat.TwosComplement)]
    public int city_id
    {
      get { return _city_id; }
      set { _city_id = value; }
    }
    private int _guild_level;
    [XmlAttribute("guild_level"), DefaultValue(default(int))]
    [ProtoMember(9, IsRequired = false, Name=@"guild_level", DataFormat = DataFormat.TwosComplement)]
    public int guild_level
    {
      get { return _guild_level; }
      set { _guild_level = value; }
    }
    private int _guild_power;
    [XmlAttribute("guild_power"), DefaultValue(default(int))]
    [ProtoMember(10, IsRequired = false, Name=@"guild_power", DataFormat = DataFormat.TwosComplement)]
    public int guild_power
    {
      get { return _guild_power; }
      set { _guild_power = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue must name the same enum member. A value equal to
    /// DefaultValue is not written, so the receiver falls back on whatever the initializer sets.
    /// </summary>
    private PBEGuildJointLimitType _limit_type = PBEGuildJointLimitType.eGJT_None;
    [XmlAttribute("limit_type"), DefaultValue(PBEGuildJointLimitType.eGJT_None)]
    [ProtoMember(16, IsRequired = false, Name=@"limit_type", DataFormat = DataFormat.TwosComplement)]
    public PBEGuildJointLimitType limit_type
    {
      get { return _limit_type; }
      set { _limit_type = value; }
    }
    private int _limit_level;
    [XmlAttribute("limit_level"), DefaultValue(default(int))]
    [ProtoMember(17, IsRequired = false, Name=@"limit_level", DataFormat = DataFormat.TwosComplement)]
    public int limit_level
    {
      get { return _limit_level; }
      set { _limit_level = value; }
    }
    private int _limit_combat_power;
    [XmlAttribute("limit_combat_power"), DefaultValue(default(int))]
    [ProtoMember(18, IsRequired = false, Name=@"limit_combat_power", DataFormat = DataFormat.TwosComplement)]
    public int limit_combat_power
    {
      get { return _limit_combat_power; }
      set { _limit_combat_power = value; }
    }
    /// <summary>
    /// When field 19 is absent from the input, this stays null, as do guild_building, guild_boss
    /// and guild_battle, so readers must check before dereferencing. Once any element member in a
    /// type has an XmlElement Order, XmlSerializer requires every element member of that type to
    /// have one too.
    /// </summary>
    private PBGuildDetail _detail = null;
    [XmlElement("detail", Order = 19), DefaultValue(null)]
    [ProtoMember(19, IsRequired = false, Name=@"detail", DataFormat = DataFormat.Default)]
    public PBGuildDetail detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    private bool _is_payoff = false;
    [XmlAttribute("is_payoff"), DefaultValue(false)]
    [ProtoMember(20, IsRequired = false, Name=@"is_payoff", DataFormat = DataFormat.Default)]
    public bool is_payoff
    {
      get { return _is_payoff; }
      set { _is_payoff = value; }
    }
    /// <summary>
    /// Suppose the initializer were changed to another member while DefaultValue stayed
    /// eGuild_Average. A sender holding eGuild_Average would then omit field 21, and the receiver
    /// would read the new initializer instead.
    /// </summary>
    private PBEGuildPayoffType _last_payoff_type = PBEGuildPayoffType.eGuild_Average;
    [XmlAttribute("last_payoff_type"), DefaultValue(PBEGuildPayoffType.eGuild_Average)]
    [ProtoMember(21, IsRequired = false, Name=@"last_payoff_type", DataFormat = DataFormat.TwosComplement)]
    public PBEGuildPayoffType last_payoff_type
    {
      get { return _last_payoff_type; }
      set { _last_payoff_type = value; }
    }
    private PBGuildBuilding _guild_building = null;
    [XmlElement("guild_building", Order = 22), DefaultValue(null)]
    [ProtoMember(22, IsRequired = false, Name=@"guild_building", DataFormat = DataFormat.Default)]
    public PBGuildBuilding guild_building
    {
      get { return _guild_building; }
      set { _guild_building = value; }
    }
    private PBGuildBoss _guild_boss = null;
    /// <summary>
    /// Splitting DefaultValue onto its own attribute line has the same effect as combining it with
    /// XmlElement, as the neighbouring fields do.
    /// </summary>
    [XmlElement("guild_boss", Order = 23)]
    [ProtoMember(23, IsRequired = false, Name=@"guild_boss", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public PBGuildBoss guild_boss
    {
      get { return _guild_boss; }
      set { _guild_boss = value; }
    }
    private PBGuildBattle _guild_battle = null;
    [XmlElement("guild_battle", Order = 24), DefaultValue(null)]
    [ProtoMember(24, IsRequired = false, Name=@"guild_battle", DataFormat = DataFormat.Default)]
    public PBGuildBattle guild_battle
    {
      get { return _guild_battle; }
      set { _guild_battle = value; }
    }
    private ulong _camp_id;
    [XmlAttribute("camp_id"), DefaultValue(default(ulong))]
    [ProtoMember(25, IsRequired = false, Name=@"camp_id", DataFormat = DataFormat.TwosComplement)]
    public ulong camp_id
    {
      get { return _camp_id; }
      set { _camp_id = value; }
    }
    private uint _dismiss;
    [XmlAttribute("dismiss"), DefaultValue(default(uint))]
    [ProtoMember(26, IsRequired = false, Name=@"dismiss", DataFormat = DataFormat.TwosComplement)]
    public uint dismiss
    {
      get { return _dismiss; }
      set { _dismiss = value; }
    }
    private ulong _leader_char_id;
    [XmlAttribute("leader_char_id"), DefaultValue(default(ulong))]
    [ProtoMember(27, IsRequired = false, Name=@"leader_char_id", DataFormat = DataFormat.TwosComplement)]
    public ulong leader_char_id
    {
      get { return _leader_char_id; }
      set { _leader_char_id = value; }
    }
    private string _guild_icon = string.Empty;
    [XmlAttribute("guild_icon"), DefaultValue("")]
    [ProtoMember(28, IsRequired = false, Name=@"guild_icon", DataFormat = DataFormat.Default)]
    public string guild_icon
    {
      get { return _guild_icon; }
      set { _guild_icon = value; }
    }
    /// <summary>
    /// ZigZag maps signed values to small unsigned ones: -1 becomes 1 and 1 becomes 2. A negative
    /// value then takes one byte instead of the ten that a TwosComplement int needs. Changing the
    /// DataFormat on an existing field number would make old and new peers misread each other's
    /// values.
    /// </summary>
    private int _leader_sex;
    [XmlAttribute("leader_sex"), DefaultValue(default(int))]
    [ProtoMember(29, IsRequired = false, Name=@"leader_sex", DataFormat = DataFormat.ZigZag)]
    public int leader_sex
    {
      get { return _leader_sex; }
      set { _leader_sex = value; }
    }
    private int _direct_vip_level;
    [XmlAttribute("direct_vip_level"), DefaultValue(default(int))]
    [ProtoMember(30, IsRequired = false, Name=@"direct_vip_level", DataFormat = DataFormat.ZigZag)]
    public int direct_vip_level
    {
      get { return _direct_vip_level; }
      set { _direct_vip_level = value; }
    }
    /// <summary>
    /// Repeated field 32 is not marked packed, so each enum value is written as its own tagged
    /// varint. The list starts empty so that deserialization can add entries to it without a null
    /// check.
    /// </summary>
    private List<PBEGuildDirectJoin> _direct_limit = new List<PBEGuildDirectJoin>();
    [XmlElement("direct_limit", Order = 32)]
    [ProtoMember(32, Name=@"direct_limit", DataFormat = DataFormat.TwosComplement)]
    public List<PBEGuildDirectJoin> direct_limit
    {
      get { return _direct_limit; }
      set { _direct_limit = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that no property maps, so they can be written back out
    /// unchanged. Extensible.GetExtensionObject creates the holder on demand only when
    /// createIfMissing is true; otherwise it may return null.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field numbers 2 and 5 are unused here. members (13) is declared before levelup_cost (11) and
  /// levelup_maintenance_cost (12). protobuf-net writes fields in field-number order, not
  /// declaration order, so the source order does not change the binary output.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PBGuildDetail")]
  [XmlType(TypeName = "PBGuildDetail")]
  public class PBGuildDetail : IExtensible
  {
    /// <summary>
    /// Peers match on the ProtoMember number, so the Name strings can change without affecting the
    /// binary format. The XmlAttribute names, however, are what XML readers match on and must stay
    /// as they are.
    /// </summary>
    private uint _create_time;
    [XmlAttribute("create_time"), DefaultValue(default(uint))]
    [ProtoMember(1, IsRequired = false, Name=@"create_time", DataFormat = DataFormat.TwosComplement)]
    public uint create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    private int _guild_exp;
    [XmlAttribute("guild_exp"), DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name=@"guild_exp", DataFormat = DataFormat.TwosComplement)]
    public int guild_exp
    {
      get { return _guild_exp; }
      set { _guild_exp = value; }
    }
    private int _guild_money;
    [XmlAttribute("guild_money"), DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name=@"guild_money", DataFormat = DataFormat.TwosComplement)]
    public int guild_money
    {
      get { return _guild_money; }
      set { _guild_money = value; }
    }
    private int _guild_score;
    [XmlAttribute("guild_score"), DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"guild_score", DataFormat = DataFormat.TwosComplement)]
    public int guild_score
    {
      get { return _guild_score; }
      set { _guild_score = value; }
    }
    private int _city_member;
    [XmlAttribute("city_member"), DefaultValue(default(int))]
    [ProtoMember(7, IsRequired = false, Name=@"city_member", DataFormat = DataFormat.TwosComplement)]
    public int city_member
    {
      get { return _city_member; }
      set { _city_member = value; }
    }
    private int _next_maintenance_cost;
    [XmlAttribute("next_maintenance_cost"), DefaultValue(default(int))]
    [ProtoMember(8, IsRequired = false, Name=@"next_maintenance_cost", DataFormat = DataFormat.TwosComplement)]
    public int next_maintenance_cost
    {
      get { return _next_maintenance_cost; }
      set { _next_maintenance_cost = value; }
    }
    private uint _last_maintenance_time;
    [XmlAttribute("last_maintenance_time"), DefaultValue(default(uint))]
    [ProtoMember(9, IsRequired = false, Name=@"last_maintenance_time", DataFormat = DataFormat.TwosComplement)]
    public uint last_maintenance_time
    {
      get { return _last_maintenance_time; }
      set { _last_maintenance_time = value; }
    }
    /// <summary>
    /// Like the other strings, this starts empty, matching DefaultValue(""), so an empty bulletin
    /// is omitted rather than sent.
    /// </summary>
    private string _bulletin = string.Empty;
    [XmlAttribute("bulletin"), DefaultValue("")]
    [ProtoMember(10, IsRequired = false, Name=@"bulletin", DataFormat = DataFormat.Default)]
    public string bulletin
    {
      get { return _bulletin; }
      set { _bulletin = value; }
    }
    /// <summary>
    /// Each member is written as a separate length-delimited entry in list order. With an XML Order
    /// of 13, the members elements come before the daily_record elements (Order 14).
    /// </summary>
    private List<PBGuildMember> _members = new List<PBGuildMember>();
    [XmlElement("members", Order = 13)]
    [ProtoMember(13, Name=@"members", DataFormat = DataFormat.Default)]
    public List<PBGuildMember> members
    {
      get { return _members; }
      set { _members = value; }
    }
    /// <summary>
    /// levelup_cost is the only field in this class that uses ZigZag; levelup_maintenance_cost
    /// beside it uses TwosComplement. Each peer must use the same format for a given field number,
    /// so the two cannot be made consistent without breaking existing data.
    /// </summary>
    private int _levelup_cost;
    [XmlAttribute("levelup_cost"), DefaultValue(default(int))]
    [ProtoMember(11, IsRequired = false, Name=@"levelup_cost", DataFormat = DataFormat.ZigZag)]
    public int levelup_cost
    {
      get { return _levelup_cost; }
      set { _levelup_cost = value; }
    }
    private int _levelup_maintenance_cost;
    [XmlAttribute("levelup_maintenance_cost"), DefaultValue(default(int))]
    [ProtoMember(12, IsRequired = false, Name=@"levelup_maintenance_cost", DataFormat = DataFormat.TwosComplement)]
    public int levelup_maintenance_cost
    {
      get { return _levelup_maintenance_cost; }
      set { _levelup_maintenance_cost = value; }
    }
    /// <summary>
    /// Starts as an empty list for the same reason as members. A sender with no records writes
    /// nothing for field 14, and the receiver sees an empty list.
    /// </summary>
    private List<PBGuildDailyRecord> _daily_record = new List<PBGuildDailyRecord>();
    [XmlElement("daily_record", Order = 14)]
    [ProtoMember(14, Name=@"daily_record", DataFormat = DataFormat.Default)]
    public List<PBGuildDailyRecord> daily_record
    {
      get { return _daily_record; }
      set { _daily_record = value; }
    }
    /// <summary>
    /// A history_money of 0 equals DefaultValue and is not written, so 0 and absent are
    /// indistinguishable.
    /// </summary>
    private int _history_money;
    [XmlAttribute("history_money"), DefaultValue(default(int))]
    [ProtoMember(15, IsRequired = false, Name=@"history_money", DataFormat = DataFormat.TwosComplement)]
    public int history_money
    {
      get { return _history_money; }
      set { _history_money = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each field defaults to 0 and is omitted when 0, so an empty instance serializes to zero bytes
  /// and reads back with all three fields at 0.
  /// </summary>
  [Serializable, ProtoContract(Name = @"PBCharGuildState")]
  [XmlType(TypeName = "PBCharGuildState")]
  public class PBCharGuildState : IExtensible
  {
    private ulong _guild_id;
    [XmlAttribute("guild_id"), DefaultValue(default(ulong))]
    [ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
    public ulong guild_id
    {
      get { return _guild_id; }
      set { _guild_id = value; }
    }
    /// <summary>
    /// Both time fields are unsigned 32-bit values written as varints. Values above int.MaxValue
    /// stay positive on the wire, and a zero value cannot be told apart from an unset one.
    /// </summary>
    private uint _last_create_guild_time;
    [XmlAttribute("last_create_guild_time"), DefaultValue(default(uint))]
    [ProtoMember(2, IsRequired = false, Name=@"last_create_guild_time", DataFormat = DataFormat.TwosComplement)]
    public uint last_create_guild_time
    {
      get { return _last_create_guild_time; }
      set { _last_create_guild_time = value; }
    }
    private uint _last_quit_guild_time;
    [XmlAttribute("last_quit_guild_time"), DefaultValue(default(uint))]
    [ProtoMember(3, IsRequired = false, Name=@"last_quit_guild_time", DataFormat = DataFormat.TwosComplement)]
    public uint last_quit_guild_time
    {
      get { return _last_quit_guild_time; }
      set { _last_quit_guild_time = value; }
    }
    /// <summary>
    /// Each of the three classes holds its own extension object, separate from the others. An
    /// unknown field read into a nested PBGuildDetail stays with that detail object, not with the
    /// enclosing summary.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
