/*
 * Declares message classes that protobuf-net converts to and from Protocol Buffers bytes, and that
 * XmlSerializer can also map to XML. They cover guild mine ranks, justice and evil values, line
 * changes, world level rank lists and awards, character icons and stats, and command requests and
 * notices. None of the classes holds logic: each field is a private backing value behind a get/set
 * property, and its ProtoMember number and DataFormat fix how it is written. Data nests downward:
 * PBMsgWorldLevelInfoResponse holds a PBWLAllRankInfo, which holds PBWLSingleRankInfo entries,
 * each holding PBWLPlayerInfo entries, and PBWorldLevelAward reuses PBWLPlayerInfo. Every class
 * keeps unknown incoming fields in its own extension object, so they survive a read followed by a
 * rewrite.
 */
namespace ZentaRix
{
  /// <summary>
  /// Guild mine rank reply with four ZigZag ints and a repeated PBMsgRankGuildNode list. The
  /// ProtoContract Name and the XmlType name set the message name used by both serializers, so
  /// renaming the C# class alone does not change it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGuildMineRankResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGuildMineRankResponse")]
  public class PBMsgGuildMineRankResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to build an instance before it fills
    /// members, and protobuf-net uses it by default too, so it must stay even though it is empty.
    /// </summary>
    public PBMsgGuildMineRankResponse() {}
    
    /// <summary>
    /// ZigZag maps a value before writing it as a varint: 0→0, -1→1, 1→2, -2→3, so small negative
    /// numbers take one byte. Sender and receiver must use the same format. A 1 sent as ZigZag goes
    /// out as 2, and a TwosComplement reader would read it as 2. With IsRequired false and
    /// DefaultValue 0, a value of 0 is not written at all, so 0 and "absent" read back the same.
    /// </summary>
    private int _rank_scope;
    [global::System.Xml.Serialization.XmlAttribute("rank_scope")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_scope", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rank_scope
    {
      get { return _rank_scope; }
      set { _rank_scope = value; }
    }
    /// <summary>
    /// Same ZigZag and default-0 rules as rank_scope, at field number 2.
    /// </summary>
    private int _rank_ty;
    [global::System.Xml.Serialization.XmlAttribute("rank_ty")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rank_ty
    {
      get { return _rank_ty; }
      set { _rank_ty = value; }
    }
    private int _rank_mine;
    [global::System.Xml.Serialization.XmlAttribute("rank_mine")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank_mine", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rank_mine
    {
      get { return _rank_mine; }
      set { _rank_mine = value; }
    }
    /// <summary>
    /// Field numbers 1 to 4 are the wire contract for these ints. Moving the properties around in
    /// the class is harmless, but renumbering them makes older peers read values into the wrong
    /// members.
    /// </summary>
    private int _rank_begin;
    [global::System.Xml.Serialization.XmlAttribute("rank_begin")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank_begin", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rank_begin
    {
      get { return _rank_begin; }
      set { _rank_begin = value; }
    }
    /// <summary>
    /// The list is created up front, so reading a message with no rank_guilds entries leaves an
    /// empty list rather than null. With no IsPacked setting, each element is written as its own
    /// length-delimited entry under tag 5, and a reader appends them in arrival order. XmlElement
    /// without a wrapper writes one rank_guilds element per item.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgRankGuildNode> _rank_guilds = new global::System.Collections.Generic.List<PBMsgRankGuildNode>();
    [global::ProtoBuf.ProtoMember(5, Name=@"rank_guilds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rank_guilds", Order=5)]
    public global::System.Collections.Generic.List<PBMsgRankGuildNode> rank_guilds
    {
      get { return _rank_guilds; }
      set { _rank_guilds = value; }
    }
    /// <summary>
    /// Holds fields read from the wire that have no matching member here, so they are written back
    /// out on the next serialize. It stays null until something asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through IExtensible.
    /// Extensible.GetExtensionObject creates the store when createIfMissing is true and the field
    /// is null. It takes the field by ref, so the created store is kept in extensionObject for
    /// later calls.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice carrying eight justice and evil ints, all TwosComplement rather than ZigZag.
  /// Non-negative values cost about the same as ZigZag, but a negative int such as -1 is
  /// sign-extended to a 64-bit varint and takes ten bytes instead of one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgJusticeInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgJusticeInfoNotice")]
  public class PBMsgJusticeInfoNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgJusticeInfoNotice() {}
    
    /// <summary>
    /// Each of the eight ints defaults to 0 and is omitted when 0. Numbers 1 to 8 must match the
    /// peer's definition exactly.
    /// </summary>
    private int _justice_value;
    [global::System.Xml.Serialization.XmlAttribute("justice_value")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"justice_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_value
    {
      get { return _justice_value; }
      set { _justice_value = value; }
    }
    private int _justice_level;
    [global::System.Xml.Serialization.XmlAttribute("justice_level")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"justice_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_level
    {
      get { return _justice_level; }
      set { _justice_level = value; }
    }
    private int _justice_dayValue;
    [global::System.Xml.Serialization.XmlAttribute("justice_dayValue")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"justice_dayValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_dayValue
    {
      get { return _justice_dayValue; }
      set { _justice_dayValue = value; }
    }
    private int _justice_limitvalue;
    [global::System.Xml.Serialization.XmlAttribute("justice_limitvalue")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"justice_limitvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_limitvalue
    {
      get { return _justice_limitvalue; }
      set { _justice_limitvalue = value; }
    }
    private int _justice_upvalue;
    [global::System.Xml.Serialization.XmlAttribute("justice_upvalue")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"justice_upvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int justice_upvalue
    {
      get { return _justice_upvalue; }
      set { _justice_upvalue = value; }
    }
    /// <summary>
    /// The evil fields take numbers 6 to 8 in the same message as the justice fields. Nothing in
    /// this class ties their values to the justice values or to each other.
    /// </summary>
    private int _evil_value;
    [global::System.Xml.Serialization.XmlAttribute("evil_value")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"evil_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evil_value
    {
      get { return _evil_value; }
      set { _evil_value = value; }
    }
    private int _evil_level;
    [global::System.Xml.Serialization.XmlAttribute("evil_level")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"evil_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evil_level
    {
      get { return _evil_level; }
      set { _evil_level = value; }
    }
    private int _evil_upvalue;
    [global::System.Xml.Serialization.XmlAttribute("evil_upvalue")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"evil_upvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int evil_upvalue
    {
      get { return _evil_upvalue; }
      set { _evil_upvalue = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice with a single TwosComplement int. When line is 0, nothing is written, and the
  /// serialized message is zero bytes long unless extension data is present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgChangeLineNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgChangeLineNotice")]
  public class PBMsgChangeLineNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgChangeLineNotice() {}
    
    private int _line;
    [global::System.Xml.Serialization.XmlAttribute("line")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"line", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int line
    {
      get { return _line; }
      set { _line = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request carrying a repeated ZigZag int list. Because the list is not packed, each id gets its
  /// own tag. For example, ids {3, -1} are written as 08 06 08 01: tag 08 for field 1 varint, then
  /// 3→6 and -1→1 after ZigZag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWorldLevelInfoRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWorldLevelInfoRequest")]
  public class PBMsgWorldLevelInfoRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgWorldLevelInfoRequest() {}
    
    /// <summary>
    /// An empty list writes nothing. Duplicates are neither removed nor checked; each entry is
    /// written and read back as sent.
    /// </summary>
    private global::System.Collections.Generic.List<int> _wl_ids = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"wl_ids", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlElement("wl_ids", Order=1)]
    public global::System.Collections.Generic.List<int> wl_ids
    {
      get { return _wl_ids; }
      set { _wl_ids = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply pairing a nested PBWLAllRankInfo with its own current_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgWorldLevelInfoResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgWorldLevelInfoResponse")]
  public class PBMsgWorldLevelInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgWorldLevelInfoResponse() {}
    
    /// <summary>
    /// Defaults to null and is written only when set. A reader that gets no field 1 is left with
    /// null here, so code reaching for infos.ranks must handle the null case.
    /// </summary>
    private PBWLAllRankInfo _infos;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("infos", Order=1)]
    public PBWLAllRankInfo infos
    {
      get { return _infos; }
      set { _infos = value; }
    }
    /// <summary>
    /// This current_id defaults to 0, while PBWLAllRankInfo.current_id defaults to -1. An absent
    /// field therefore reads as 0 here and as -1 in the nested message.
    /// </summary>
    private int _current_id;
    [global::System.Xml.Serialization.XmlAttribute("current_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int current_id
    {
      get { return _current_id; }
      set { _current_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Rank collection holding a list of single rank entries and a current_id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWLAllRankInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWLAllRankInfo")]
  public class PBWLAllRankInfo : global::ProtoBuf.IExtensible
  {
    public PBWLAllRankInfo() {}
    
    /// <summary>
    /// The list is pre-created, so an absent field yields an empty list. Entries keep their wire
    /// order, and no sorting or deduplication by wl_id happens here.
    /// </summary>
    private global::System.Collections.Generic.List<PBWLSingleRankInfo> _ranks = new global::System.Collections.Generic.List<PBWLSingleRankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("ranks", Order=1)]
    public global::System.Collections.Generic.List<PBWLSingleRankInfo> ranks
    {
      get { return _ranks; }
      set { _ranks = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue are both -1, and they must stay equal. protobuf-net skips
    /// writing a value equal to DefaultValue, and a reader that finds no field keeps the
    /// initializer. If they diverged, for example initializer -1 and DefaultValue 0, a sent 0 would
    /// be omitted and read back as -1.
    /// </summary>
    private int _current_id = (int)-1;
    [global::System.Xml.Serialization.XmlAttribute("current_id")]
    [global::System.ComponentModel.DefaultValue((int)-1)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int current_id
    {
      get { return _current_id; }
      set { _current_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One rank entry: an id, its players, and a start_time whose default is uint.MaxValue rather
  /// than 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWLSingleRankInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWLSingleRankInfo")]
  public class PBWLSingleRankInfo : global::ProtoBuf.IExtensible
  {
    public PBWLSingleRankInfo() {}
    
    private int _wl_id;
    [global::System.Xml.Serialization.XmlAttribute("wl_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wl_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int wl_id
    {
      get { return _wl_id; }
      set { _wl_id = value; }
    }
    /// <summary>
    /// Repeated PBWLPlayerInfo entries, written one tagged message each. Their order is the order
    /// in the list.
    /// </summary>
    private global::System.Collections.Generic.List<PBWLPlayerInfo> _players = new global::System.Collections.Generic.List<PBWLPlayerInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("players", Order=2)]
    public global::System.Collections.Generic.List<PBWLPlayerInfo> players
    {
      get { return _players; }
      set { _players = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue both use uint.MaxValue, so that value is not written, and
    /// an absent field reads back as uint.MaxValue. A value of 0 is written. TwosComplement on a
    /// uint is a plain unsigned varint, so uint.MaxValue would cost five bytes if it were sent.
    /// </summary>
    private uint _start_time = uint.MaxValue;
    [global::System.Xml.Serialization.XmlAttribute("start_time")]
    [global::System.ComponentModel.DefaultValue(uint.MaxValue)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Player record shared by PBWLSingleRankInfo.players and PBWorldLevelAward.players. Changing its
  /// numbers or formats affects both messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWLPlayerInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWLPlayerInfo")]
  public class PBWLPlayerInfo : global::ProtoBuf.IExtensible
  {
    public PBWLPlayerInfo() {}
    
    /// <summary>
    /// A ulong under TwosComplement is a plain varint, taking up to ten bytes for values at the top
    /// of its range. A value of 0 is omitted.
    /// </summary>
    private ulong _player_id;
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// Numbering jumps from 1 to 3, and no member here uses field 2. If a peer sends field 2, it is
    /// kept in extensionObject and re-emitted rather than dropped.
    /// </summary>
    private int _player_level;
    [global::System.Xml.Serialization.XmlAttribute("player_level")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int player_level
    {
      get { return _player_level; }
      set { _player_level = value; }
    }
    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8. The empty-string default means an empty
    /// name is not written, and an absent field reads back as "" rather than null.
    /// </summary>
    private string _player_name = "";
    [global::System.Xml.Serialization.XmlAttribute("player_name")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    private int _camp_type;
    [global::System.Xml.Serialization.XmlAttribute("camp_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"camp_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int camp_type
    {
      get { return _camp_type; }
      set { _camp_type = value; }
    }
    private int _sex;
    [global::System.Xml.Serialization.XmlAttribute("sex")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    /// <summary>
    /// rank uses ZigZag like the other ints in this class. Nothing here checks that rank matches
    /// the player's position in the enclosing list.
    /// </summary>
    private int _rank;
    [global::System.Xml.Serialization.XmlAttribute("rank")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _role_type;
    [global::System.Xml.Serialization.XmlAttribute("role_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"role_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int role_type
    {
      get { return _role_type; }
      set { _role_type = value; }
    }
    /// <summary>
    /// Same string rules as player_name: "" is the default and is omitted.
    /// </summary>
    private string _icon = "";
    [global::System.Xml.Serialization.XmlAttribute("icon")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Award message with an id, a first-time flag and a player list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWorldLevelAward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWorldLevelAward")]
  public class PBWorldLevelAward : global::ProtoBuf.IExtensible
  {
    public PBWorldLevelAward() {}
    
    private int _wl_id;
    [global::System.Xml.Serialization.XmlAttribute("wl_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"wl_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int wl_id
    {
      get { return _wl_id; }
      set { _wl_id = value; }
    }
    /// <summary>
    /// A bool defaults to false and is omitted then. Only true is written, as the varint 1 under
    /// field 2.
    /// </summary>
    private bool _is_first = default(bool);
    [global::System.Xml.Serialization.XmlAttribute("is_first")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_first", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_first
    {
      get { return _is_first; }
      set { _is_first = value; }
    }
    /// <summary>
    /// Reuses PBWLPlayerInfo at field 3, so the same player encoding applies as in rank entries.
    /// </summary>
    private global::System.Collections.Generic.List<PBWLPlayerInfo> _players = new global::System.Collections.Generic.List<PBWLPlayerInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("players", Order=3)]
    public global::System.Collections.Generic.List<PBWLPlayerInfo> players
    {
      get { return _players; }
      set { _players = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Icon change carrying a player id and an icon string. The encodings match PBWLPlayerInfo fields
  /// 1 and 9, but the numbers here are 1 and 2, so the two messages cannot be read as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharIconChange")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharIconChange")]
  public class PBMsgCharIconChange : global::ProtoBuf.IExtensible
  {
    public PBMsgCharIconChange() {}
    
    private ulong _player_id;
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    private string _icon = "";
    [global::System.Xml.Serialization.XmlAttribute("icon")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Base character info: an icon string and three uint values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharBaseInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharBaseInfo")]
  public class PBMsgCharBaseInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgCharBaseInfo() {}
    
    private string _head_icon = "";
    [global::System.Xml.Serialization.XmlAttribute("head_icon")]
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string head_icon
    {
      get { return _head_icon; }
      set { _head_icon = value; }
    }
    /// <summary>
    /// A uint under TwosComplement is an unsigned varint with no sign mapping. 0 is the default and
    /// is not written.
    /// </summary>
    private uint _role;
    [global::System.Xml.Serialization.XmlAttribute("role")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint role
    {
      get { return _role; }
      set { _role = value; }
    }
    private uint _gender;
    [global::System.Xml.Serialization.XmlAttribute("gender")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint gender
    {
      get { return _gender; }
      set { _gender = value; }
    }
    /// <summary>
    /// server_camp is a uint here, whereas PBWLPlayerInfo.camp_type is a ZigZag int. Copying
    /// between them needs a cast, and the wire formats differ.
    /// </summary>
    private uint _server_camp;
    [global::System.Xml.Serialization.XmlAttribute("server_camp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"server_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint server_camp
    {
      get { return _server_camp; }
      set { _server_camp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Report with no fields of its own. It serializes to zero bytes unless its extension object
  /// holds unknown fields read earlier.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClientLoadRoleOKReport")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgClientLoadRoleOKReport")]
  public class PBMsgClientLoadRoleOKReport : global::ProtoBuf.IExtensible
  {
    public PBMsgClientLoadRoleOKReport() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice with four uint stat values, each omitted when 0. The code does not check how hp relates
  /// to max_hp or mp to max_mp.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSomeCharInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgSomeCharInfoNotice")]
  public class PBMsgSomeCharInfoNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgSomeCharInfoNotice() {}
    
    private uint _hp;
    [global::System.Xml.Serialization.XmlAttribute("hp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    private uint _max_hp;
    [global::System.Xml.Serialization.XmlAttribute("max_hp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private uint _mp;
    [global::System.Xml.Serialization.XmlAttribute("mp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint mp
    {
      get { return _mp; }
      set { _mp = value; }
    }
    private uint _max_mp;
    [global::System.Xml.Serialization.XmlAttribute("max_mp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint max_mp
    {
      get { return _max_mp; }
      set { _max_mp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Notice with a command type, a code, a confirmation flag and a string parameter list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgClientDoSomethingNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgClientDoSomethingNotice")]
  public class PBMsgClientDoSomethingNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgClientDoSomethingNotice() {}
    
    /// <summary>
    /// The initializer and DefaultValue both use enPBCmdType_PBMessage, so that member is never
    /// written, and an absent field reads back as it. Other members go out as the varint of their
    /// underlying value.
    /// </summary>
    private PBCmdType _cmd_type = PBCmdType.enPBCmdType_PBMessage;
    [global::System.Xml.Serialization.XmlAttribute("cmd_type")]
    [global::System.ComponentModel.DefaultValue(PBCmdType.enPBCmdType_PBMessage)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PBCmdType cmd_type
    {
      get { return _cmd_type; }
      set { _cmd_type = value; }
    }
    /// <summary>
    /// ZigZag int, default 0 and omitted when 0.
    /// </summary>
    private int _show_code;
    [global::System.Xml.Serialization.XmlAttribute("show_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"show_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int show_code
    {
      get { return _show_code; }
      set { _show_code = value; }
    }
    /// <summary>
    /// Only true is written; false and absent both read back as false.
    /// </summary>
    private bool _need_confirm = default(bool);
    [global::System.Xml.Serialization.XmlAttribute("need_confirm")]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"need_confirm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool need_confirm
    {
      get { return _need_confirm; }
      set { _need_confirm = value; }
    }
    /// <summary>
    /// Repeated strings, each written under tag 4 in list order. An empty list writes nothing, and
    /// empty strings inside the list are still written as zero-length entries.
    /// </summary>
    private global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("parameters", Order=4)]
    public global::System.Collections.Generic.List<string> parameters
    {
      get { return _parameters; }
      set { _parameters = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with the same cmd_type contract at field 1, but parameters sits at field 2 here versus
  /// field 4 in PBMsgClientDoSomethingNotice. The two messages are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDoCmdRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDoCmdRequest")]
  public class PBMsgDoCmdRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgDoCmdRequest() {}
    
    private PBCmdType _cmd_type = PBCmdType.enPBCmdType_PBMessage;
    [global::System.Xml.Serialization.XmlAttribute("cmd_type")]
    [global::System.ComponentModel.DefaultValue(PBCmdType.enPBCmdType_PBMessage)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cmd_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public PBCmdType cmd_type
    {
      get { return _cmd_type; }
      set { _cmd_type = value; }
    }
    /// <summary>
    /// The parameter list is pre-created and written one tagged string per entry, keeping order and
    /// any duplicates.
    /// </summary>
    private global::System.Collections.Generic.List<string> _parameters = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"parameters", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("parameters", Order=2)]
    public global::System.Collections.Generic.List<string> parameters
    {
      get { return _parameters; }
      set { _parameters = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
