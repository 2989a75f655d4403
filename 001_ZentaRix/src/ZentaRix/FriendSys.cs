/*
 * Friend-system records that protobuf-net serializes and XmlSerializer can also map.
 * PBCharFriendInfo is a standalone character profile. PBCharFriendBase holds per-character fields
 * that each list-entry class wraps as a nested message in field 1, char_base. PBCharFriendNormal
 * repeats PBCharFriendPositive's five fields and adds four more. The Negative, Black, Enemy and
 * Contact classes carry only char_base, so their bytes are interchangeable. Scalar members default
 * to 0 or "" and are not written at those values, while a null char_base is omitted.
 */
namespace ZentaRix
{
  /// <summary>
  /// This profile's numbering and types differ from PBCharFriendBase. guild_id is field 6 here but
  /// field 13 there, and char_gender is a plain-varint uint here but a ZigZag int there. Copying
  /// between the two classes needs a cast, and their serialized bytes do not decode as each other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendInfo")]
  public class PBCharFriendInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Strings start as "" rather than null, matching DefaultValue(""). An empty value is not
    /// written, and an absent field reads back as "".
    /// </summary>
    private string _char_name = "";
    /// <summary>
    /// For unsigned types, TwosComplement is a plain varint. For example, 300 takes two bytes, and
    /// 0 equals the default, so it is omitted.
    /// </summary>
    private uint _char_role = default(uint);
    private uint _char_gender = default(uint);
    private int _char_level = default(int);
    private int _char_head = default(int);
    /// <summary>
    /// The id is a ulong written as a plain varint, taking one to ten bytes depending on its
    /// magnitude. ZigZag is not needed because the type cannot hold a negative value.
    /// </summary>
    private ulong _guild_id = default(ulong);
    private string _guild_name = "";
    /// <summary>
    /// consort_id and consort_name are separate fields, and nothing in this class keeps the name in
    /// step with the id.
    /// </summary>
    private ulong _consort_id = default(ulong);
    private string _consort_name = "";
    private int _char_battlescore = default(int);
    private int _char_camp = default(int);
    private int _role_id = default(int);
    private string _head_icon = "";
    /// <summary>
    /// Unknown fields from the wire are kept here so they survive a round trip. The object is
    /// created only when protobuf-net asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendInfo()
    {
    }

    /// <summary>
    /// With DataFormat.Default, a string is written as a length-prefixed UTF-8 field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("char_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string char_name
    {
      get { return _char_name; }
      set { _char_name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_role", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_role")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint char_role
    {
      get { return this._char_role; }
      set { this._char_role = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_gender")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint char_gender
    {
      get { return this._char_gender; }
      set { this._char_gender = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_level")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_level
    {
      get { return this._char_level; }
      set { this._char_level = value; }
    }
    /// <summary>
    /// char_head (a ZigZag int in field 5) and head_icon (a string in field 13) are encoded and
    /// defaulted independently. Either one can be set without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"char_head", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_head")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_head
    {
      get { return this._char_head; }
      set { this._char_head = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong guild_id
    {
      get { return this._guild_id; }
      set { this._guild_id = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("guild_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"consort_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("consort_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong consort_id
    {
      get { return this._consort_id; }
      set { this._consort_id = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"consort_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("consort_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string consort_name
    {
      get { return _consort_name; }
      set { _consort_name = value; }
    }
    /// <summary>
    /// Example of the ZigZag size cost: a score of 100 maps to 200, which needs two varint bytes,
    /// while scores from -64 to 63 fit in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"char_battlescore", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_battlescore")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_battlescore
    {
      get { return this._char_battlescore; }
      set { this._char_battlescore = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"char_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_camp")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_camp
    {
      get { return this._char_camp; }
      set { this._char_camp = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("role_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int role_id
    {
      get { return this._role_id; }
      set { this._role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("head_icon")]
    [global::System.ComponentModel.DefaultValue("")]
    public string head_icon
    {
      get { return _head_icon; }
      set { _head_icon = value; }
    }
    /// <summary>
    /// This explicit interface member is how protobuf-net reaches the extension storage. Passing
    /// the field by ref lets the helper create and store the object on first use.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This per-character record is embedded as char_base by every list-entry class in this file.
  /// Those classes carry char_id only through it, so an entry whose char_base is null names no
  /// character.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendBase")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendBase")]
  public class PBCharFriendBase : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// char_id is field 1. Because 0 is its default and is not sent, a receiver cannot tell an
    /// unset id from an id of 0.
    /// </summary>
    private ulong _char_id = default(ulong);
    private string _char_name = "";
    private int _char_level = default(int);
    private int _char_job = default(int);
    /// <summary>
    /// In this class char_gender is a ZigZag int, unlike the uint of the same name on
    /// PBCharFriendInfo.
    /// </summary>
    private int _char_gender = default(int);
    private int _char_head = default(int);
    /// <summary>
    /// add_time is a signed 64-bit value written with ZigZag, so a negative value stays short on
    /// the wire. This code fixes no unit or epoch for it.
    /// </summary>
    private long _add_time = default(long);
    /// <summary>
    /// char_state is a uint written as a plain varint, and the default 0 is not sent.
    /// </summary>
    private uint _char_state = default(uint);
    private int _char_battlescore = default(int);
    private int _char_camp = default(int);
    private int _role_id = default(int);
    private string _head_icon = "";
    /// <summary>
    /// guild_id here is independent of the guild_id field on PBCharFriendNormal and
    /// PBCharFriendPositive. Nothing in these classes keeps the copies equal.
    /// </summary>
    private ulong _guild_id = default(ulong);
    private string _guild_name = "";
    /// <summary>
    /// intimate_num is the last field, number 15, and uses ZigZag like the other signed ints.
    /// </summary>
    private int _intimate_num = default(int);
    /// <summary>
    /// Holds fields this contract does not declare, so a newer peer's extra fields pass through
    /// unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendBase()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong char_id
    {
      get { return this._char_id; }
      set { this._char_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("char_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string char_name
    {
      get { return _char_name; }
      set { _char_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_level")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_level
    {
      get { return this._char_level; }
      set { this._char_level = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"char_job", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_job")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_job
    {
      get { return this._char_job; }
      set { this._char_job = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"char_gender", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_gender")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_gender
    {
      get { return this._char_gender; }
      set { this._char_gender = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"char_head", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_head")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_head
    {
      get { return this._char_head; }
      set { this._char_head = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"add_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("add_time")]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long add_time
    {
      get { return this._add_time; }
      set { this._add_time = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"char_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_state")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint char_state
    {
      get { return this._char_state; }
      set { this._char_state = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"char_battlescore", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_battlescore")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_battlescore
    {
      get { return this._char_battlescore; }
      set { this._char_battlescore = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"char_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("char_camp")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_camp
    {
      get { return this._char_camp; }
      set { this._char_camp = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("role_id")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int role_id
    {
      get { return this._role_id; }
      set { this._role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("head_icon")]
    [global::System.ComponentModel.DefaultValue("")]
    public string head_icon
    {
      get { return _head_icon; }
      set { _head_icon = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong guild_id
    {
      get { return this._guild_id; }
      set { this._guild_id = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("guild_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild_name
    {
      get { return _guild_name; }
      set { _guild_name = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"intimate_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("intimate_num")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int intimate_num
    {
      get { return this._intimate_num; }
      set { this._intimate_num = value; }
    }
    /// <summary>
    /// protobuf-net calls this member to read or append unknown fields. It delegates to Extensible
    /// with the field passed by ref.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Fields 1 to 5 match PBCharFriendPositive in number, type and format. A Positive payload
  /// therefore parses as Normal with fields 6 to 9 left at 0. A Normal payload parsed as Positive
  /// keeps fields 6 to 9 in its extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendNormal")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendNormal")]
  public class PBCharFriendNormal : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// char_base defaults to null and a null nested message is not written. A received entry may
    /// therefore lack char_base, and callers must check it before reading values such as
    /// char_base.char_id.
    /// </summary>
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private string _char_sign = "";
    private int _focus_state = default(int);
    private int _friend_val = default(int);
    private ulong _guild_id = default(ulong);
    private int _give_energy = default(int);
    private uint _give_state = default(uint);
    private int _gather_energy = default(int);
    private uint _gather_state = default(uint);
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendNormal()
    {
    }

    /// <summary>
    /// XmlSerializer writes the nested message as a child element with Order = 1, while the scalar
    /// members become attributes. protobuf-net writes it as a length-prefixed submessage under
    /// field 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("char_sign")]
    [global::System.ComponentModel.DefaultValue("")]
    public string char_sign
    {
      get { return _char_sign; }
      set { _char_sign = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"focus_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("focus_state")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int focus_state
    {
      get { return this._focus_state; }
      set { this._focus_state = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friend_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("friend_val")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friend_val
    {
      get { return this._friend_val; }
      set { this._friend_val = value; }
    }
    /// <summary>
    /// This guild_id is a separate copy from char_base.guild_id and can hold a different value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong guild_id
    {
      get { return this._guild_id; }
      set { this._guild_id = value; }
    }
    /// <summary>
    /// Each energy amount has a separate uint state field. The amount uses ZigZag and the state
    /// uses a plain varint, and each is omitted on its own when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"give_energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("give_energy")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int give_energy
    {
      get { return this._give_energy; }
      set { this._give_energy = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"give_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("give_state")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint give_state
    {
      get { return this._give_state; }
      set { this._give_state = value; }
    }
    /// <summary>
    /// The gather_energy and gather_state pair mirrors give_energy and give_state, in fields 8 and
    /// 9.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gather_energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("gather_energy")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gather_energy
    {
      get { return this._gather_energy; }
      set { this._gather_energy = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gather_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gather_state")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gather_state
    {
      get { return this._gather_state; }
      set { this._gather_state = value; }
    }
    /// <summary>
    /// Unknown fields, including fields 6 to 9 when this class reads another layout, are stored
    /// through this member.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Fields 1 to 5 match the first five fields of PBCharFriendNormal, so the two classes read each
  /// other's bytes. This one keeps any fields 6 to 9 it receives in its extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendPositive")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendPositive")]
  public class PBCharFriendPositive : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null char_base is omitted on write and stays null after a read that did not include it.
    /// </summary>
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private string _char_sign = "";
    private int _focus_state = default(int);
    private int _friend_val = default(int);
    private ulong _guild_id = default(ulong);
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendPositive()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("char_sign")]
    [global::System.ComponentModel.DefaultValue("")]
    public string char_sign
    {
      get { return _char_sign; }
      set { _char_sign = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"focus_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("focus_state")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int focus_state
    {
      get { return this._focus_state; }
      set { this._focus_state = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"friend_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("friend_val")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int friend_val
    {
      get { return this._friend_val; }
      set { this._friend_val = value; }
    }
    /// <summary>
    /// This guild_id is stored apart from the guild_id inside char_base. No code here copies one
    /// into the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("guild_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong guild_id
    {
      get { return this._guild_id; }
      set { this._guild_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The class carries only char_base in field 1, as do PBCharFriendBlack, PBCharFriendEnemy and
  /// PBCharFriendContact. Bytes from any of these four decode as any other, so the receiver must
  /// take the expected type from context.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendNegative")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendNegative")]
  public class PBCharFriendNegative : global::ProtoBuf.IExtensible
  {
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendNegative()
    {
    }

    /// <summary>
    /// If char_base is null, nothing is written and the serialized message is empty, unless
    /// extension data is present.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This class has the same single-field layout as PBCharFriendNegative. Only the contract type
  /// distinguishes it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendBlack")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendBlack")]
  public class PBCharFriendBlack : global::ProtoBuf.IExtensible
  {
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendBlack()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This class has the same single-field layout as PBCharFriendNegative and PBCharFriendBlack.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendEnemy")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendEnemy")]
  public class PBCharFriendEnemy : global::ProtoBuf.IExtensible
  {
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendEnemy()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This class has the same single-field layout as the Negative, Black and Enemy classes. An empty
  /// or null char_base gives an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharFriendContact")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharFriendContact")]
  public class PBCharFriendContact : global::ProtoBuf.IExtensible
  {
    private global::ZentaRix.PBCharFriendBase _char_base = null;
    private global::ProtoBuf.IExtension extensionObject;
    public PBCharFriendContact()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_base", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_base", Order = 1)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::ZentaRix.PBCharFriendBase char_base
    {
      get { return _char_base; }
      set { _char_base = value; }
    }
    /// <summary>
    /// As in the other classes, unknown fields go to the extension object, which is created lazily
    /// through the ref field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
