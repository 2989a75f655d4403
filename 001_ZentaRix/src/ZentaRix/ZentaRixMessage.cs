/*
 * Declares message contracts for protobuf-net that are also mapped for XmlSerializer, as plain
 * data holders with no logic of their own. Each class pairs private fields with properties, and
 * attributes fix each value's protobuf field number, wire encoding and XML name. Each field's
 * initializer equals its DefaultValue, so values left unset are omitted on the wire and come back
 * as the same defaults on read. Nested messages and lists are serialized recursively, so
 * PBGuildBossDamageNotice writes its PBGuildDamage entries inline. Each instance keeps its own
 * extension buffer for unknown fields, and no state is shared between instances.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Text;
using global::ProtoBuf;
namespace ZentaRix
{
/// <summary>
/// The contract Name is the message name protobuf-net uses when it emits a schema. Encoded bytes
/// carry only field numbers, so renaming this Name or the class leaves the wire format unchanged,
/// while changing any ProtoMember number or DataFormat does not.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBGuildInviteNotice")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildInviteNotice")]
public class PBGuildInviteNotice : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// The parameterless constructor is needed because protobuf-net and XmlSerializer both create an
  /// empty instance first and then assign properties as they read each field.
  /// </summary>
  public PBGuildInviteNotice() {}
  
  /// <summary>
  /// guild_id is written as field 1 in plain varint form (TwosComplement). For example, 300 encodes
  /// as key byte 0x08 followed by 0xAC 0x02. The value 0 equals DefaultValue and is not written, so
  /// a reader sees 0 whether it was sent or not.
  /// </summary>
  private ulong _guild_id = default(ulong);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
[global::System.ComponentModel.DefaultValue(default(ulong))]
  [global::System.Xml.Serialization.XmlAttribute("guild_id")]
  public ulong guild_id
  {
    get { return _guild_id; }
    set { _guild_id = value; }
  }
  /// <summary>
  /// The field starts as "" to match DefaultValue(""), so an unset name is not written, and a
  /// reader that receives no field 2 keeps "" rather than null. When present, it goes out as key
  /// 0x12, then the byte length, then the UTF-8 bytes.
  /// </summary>
  private string _player_name = "";
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("player_name")]
  public string player_name
  {
    get { return _player_name; }
    set { _player_name = value; }
  }
  /// <summary>
  /// guild_name uses the same length-delimited layout as field 3, with key (3 &lt;&lt; 3) | 2 =
  /// 0x1A.
  /// </summary>
  private string _guild_name = "";
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("guild_name")]
  public string guild_name
  {
    get { return _guild_name; }
    set { _guild_name = value; }
  }
  /// <summary>
  /// Holds fields read from the wire whose numbers this contract does not declare, so that they are
  /// written out again if the same instance is serialized. It stays null until protobuf-net asks
  /// for it with createIfMissing set.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Explicit IExtensible implementation. Extensible.GetExtensionObject stores a new buffer in
  /// extensionObject only when createIfMissing is true; otherwise it returns what is already there,
  /// which may be null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Holds one string under field 1. PBEnterGuildBossReport and the dungeon_id part of
/// PBGuildBossEndNotice use the same number and encoding, so for the same dungeon_id the first two
/// produce identical bytes, and the bytes alone do not tell those types apart.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBOpenGuildBossRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOpenGuildBossRequest")]
public class PBOpenGuildBossRequest : global::ProtoBuf.IExtensible
{
  public PBOpenGuildBossRequest() {}
  
  /// <summary>
  /// Example: dungeon_id "ab" encodes as 0x0A 0x02 0x61 0x62. The key is (1 &lt;&lt; 3) | 2 = 10,
  /// then the length 2, then the UTF-8 bytes; an empty string writes nothing.
  /// </summary>
  private string _dungeon_id = "";
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
  public string dungeon_id
  {
    get { return _dungeon_id; }
    set { _dungeon_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries a ZigZag ret_code as field 1 and an optional nested PBGuildBossInfo as field 2.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBOpenGuildBossResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOpenGuildBossResponse")]
public class PBOpenGuildBossResponse : global::ProtoBuf.IExtensible
{
  public PBOpenGuildBossResponse() {}
  
  /// <summary>
  /// The field has no initializer, but an int starts at 0, which matches DefaultValue, so 0 is
  /// omitted. ZigZag maps -1 to 1 and 1 to 2, so a small negative code takes one byte instead of
  /// the ten that a plain varint needs for any negative int.
  /// </summary>
  private int _ret_code;
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ret_code")]
  public int ret_code
  {
    get { return _ret_code; }
    set { _ret_code = value; }
  }
  /// <summary>
  /// boss_info is written as a length-delimited sub-message under field 2. When it is null nothing
  /// is written, and when the field is absent on read it stays null, so code that reads it must
  /// check for null first.
  /// </summary>
  private PBGuildBossInfo _boss_info = null;
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue(null)]
  [global::System.Xml.Serialization.XmlElement("boss_info", Order=2)]
  public PBGuildBossInfo boss_info
  {
    get { return _boss_info; }
    set { _boss_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has the same single-field layout as PBOpenGuildBossRequest: dungeon_id as field 1, omitted when
/// "".
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBEnterGuildBossReport")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBEnterGuildBossReport")]
public class PBEnterGuildBossReport : global::ProtoBuf.IExtensible
{
  public PBEnterGuildBossReport() {}
  
  private string _dungeon_id = "";
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
  public string dungeon_id
  {
    get { return _dungeon_id; }
    set { _dungeon_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// This contract declares no field 1. boss_info keeps number 2, the same number and type as in
/// PBOpenGuildBossResponse, so the nested bytes match between the two. A field 1 arriving here is
/// kept in the extension buffer, not mapped to a property.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBOpenGuildBossNotice")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBOpenGuildBossNotice")]
public class PBOpenGuildBossNotice : global::ProtoBuf.IExtensible
{
  public PBOpenGuildBossNotice() {}
  
  /// <summary>
  /// Null by default, so a notice with no boss_info set serializes to zero bytes.
  /// </summary>
  private PBGuildBossInfo _boss_info = null;
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue(null)]
  [global::System.Xml.Serialization.XmlElement("boss_info", Order=2)]
  public PBGuildBossInfo boss_info
  {
    get { return _boss_info; }
    set { _boss_info = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Four optional fields. The booleans and guild_contri are skipped while at false or 0, so a
/// message with only dungeon_id set carries just field 1.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBGuildBossEndNotice")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildBossEndNotice")]
public class PBGuildBossEndNotice : global::ProtoBuf.IExtensible
{
  public PBGuildBossEndNotice() {}
  
  private string _dungeon_id = "";
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
  public string dungeon_id
  {
    get { return _dungeon_id; }
    set { _dungeon_id = value; }
  }
  /// <summary>
  /// is_fail set to true encodes as 0x10 0x01: key (2 &lt;&lt; 3) | 0 = 16, then varint 1. False
  /// writes nothing, so a reader cannot tell false from absent.
  /// </summary>
  private bool _is_fail = default(bool);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_fail", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue(default(bool))]
  [global::System.Xml.Serialization.XmlAttribute("is_fail")]
  public bool is_fail
  {
    get { return _is_fail; }
    set { _is_fail = value; }
  }
  /// <summary>
  /// guild_contri uses ZigZag, so 3 becomes 6 on the wire and -3 becomes 5. The peer must decode
  /// field 3 as a ZigZag signed integer; otherwise it reads 6 or 5 instead.
  /// </summary>
  private int _guild_contri = default(int);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild_contri", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("guild_contri")]
  public int guild_contri
  {
    get { return _guild_contri; }
    set { _guild_contri = value; }
  }
  /// <summary>
  /// luck_dog is field 4 with key 0x20 when true. Like is_fail, false is never written.
  /// </summary>
  private bool _luck_dog = default(bool);
[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"luck_dog", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue(default(bool))]
  [global::System.Xml.Serialization.XmlAttribute("luck_dog")]
  public bool luck_dog
  {
    get { return _luck_dog; }
    set { _luck_dog = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Combines a repeated list of PBGuildDamage, a separate optional PBGuildDamage under self, and
/// boss_hp.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBGuildBossDamageNotice")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildBossDamageNotice")]
public class PBGuildBossDamageNotice : global::ProtoBuf.IExtensible
{
  public PBGuildBossDamageNotice() {}
  /// <summary>
  /// The list starts empty rather than null, so callers can Add without a null check and
  /// protobuf-net can append entries while reading. Each element is written as its own field-1
  /// sub-message in list order, and an empty list writes nothing.
  /// </summary>
  private global::System.Collections.Generic.List<PBGuildDamage> _rank = new global::System.Collections.Generic.List<PBGuildDamage>();
/// <summary>
/// No DefaultValue or IsRequired here, because repeated fields have no single default: presence is
/// simply the count of entries.
/// </summary>
[global::ProtoBuf.ProtoMember(1, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlElement("rank", Order=1)]
  public global::System.Collections.Generic.List<PBGuildDamage> rank
  {
    get { return _rank; }
    set { _rank = value; }
  }
  
  /// <summary>
  /// self is a second PBGuildDamage under field 2, apart from the rank list. When null nothing is
  /// written, and a reader that gets no field 2 keeps null.
  /// </summary>
  private PBGuildDamage _self = null;
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue(null)]
  [global::System.Xml.Serialization.XmlElement("self", Order=2)]
  public PBGuildDamage self
  {
    get { return _self; }
    set { _self = value; }
  }
  /// <summary>
  /// boss_hp is ZigZag encoded. For example, 1000 becomes 2000 before varint encoding and takes two
  /// bytes. A value of 0 is omitted, so a reader gets 0 for both an explicit 0 and a missing field.
  /// </summary>
  private int _boss_hp = default(int);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("boss_hp")]
  public int boss_hp
  {
    get { return _boss_hp; }
    set { _boss_hp = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// The entry type used both for each element of PBGuildBossDamageNotice.rank and for its self
/// field, with a name string, a ZigZag damage value and a fixed-size rate.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBGuildDamage")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGuildDamage")]
public class PBGuildDamage : global::ProtoBuf.IExtensible
{
  public PBGuildDamage() {}
  
  private string _player_name = "";
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
[global::System.ComponentModel.DefaultValue("")]
  [global::System.Xml.Serialization.XmlAttribute("player_name")]
  public string player_name
  {
    get { return _player_name; }
    set { _player_name = value; }
  }
  /// <summary>
  /// ZigZag doubles a non-negative value before varint encoding. For example, 70 becomes 140, which
  /// needs two bytes.
  /// </summary>
  private int _damage = default(int);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("damage")]
  public int damage
  {
    get { return _damage; }
    set { _damage = value; }
  }
  /// <summary>
  /// rate is a float written FixedSize: four bytes after key 0x1D, which is (3 &lt;&lt; 3) | 5. For
  /// example, 0.5f always takes those four bytes, while 0 is omitted because it equals
  /// DefaultValue.
  /// </summary>
  private float _rate = default(float);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
[global::System.ComponentModel.DefaultValue(default(float))]
  [global::System.Xml.Serialization.XmlAttribute("rate")]
  public float rate
  {
    get { return _rate; }
    set { _rate = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Has no members besides the extension buffer, so a fresh instance serializes to zero bytes. It
/// writes bytes only if it kept unknown fields from an earlier read.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildBossStatusRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildBossStatusRequest")]
public class PBMsgGuildBossStatusRequest : global::ProtoBuf.IExtensible
{
  public PBMsgGuildBossStatusRequest() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries only the repeated closed_boss list.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildBossStatusResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildBossStatusResponse")]
public class PBMsgGuildBossStatusResponse : global::ProtoBuf.IExtensible
{
  public PBMsgGuildBossStatusResponse() {}
  /// <summary>
  /// IsPacked is not set, so each uint is written as a separate field-1 varint. For example, [3, 7]
  /// gives 0x08 0x03 0x08 0x07. An empty list writes nothing, and a reader that receives no entries
  /// leaves the list empty rather than null.
  /// </summary>
  private global::System.Collections.Generic.List<uint> _closed_boss = new global::System.Collections.Generic.List<uint>();
[global::ProtoBuf.ProtoMember(1, Name=@"closed_boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlElement("closed_boss", Order=1)]
  public global::System.Collections.Generic.List<uint> closed_boss
  {
    get { return _closed_boss; }
    set { _closed_boss = value; }
  }
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// An empty message, like PBMsgGuildBossStatusRequest: zero bytes unless unknown fields were kept
/// from a read.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMSGApplyJoinConfirmNotice")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMSGApplyJoinConfirmNotice")]
public class PBMSGApplyJoinConfirmNotice : global::ProtoBuf.IExtensible
{
  public PBMSGApplyJoinConfirmNotice() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty as well, so on the wire it carries nothing beyond what the transport adds around it.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildMemberKillRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildMemberKillRequest")]
public class PBMsgGuildMemberKillRequest : global::ProtoBuf.IExtensible
{
  public PBMsgGuildMemberKillRequest() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Seven ZigZag ints numbered 1 to 7. PBMsgGuildMemberHelpTelportResponse repeats the same names at
/// numbers 3 to 8 after ret_code and char_id, so the bytes of one type do not decode correctly as
/// the other.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildMemberKillResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildMemberKillResponse")]
public class PBMsgGuildMemberKillResponse : global::ProtoBuf.IExtensible
{
  public PBMsgGuildMemberKillResponse() {}
  
  private int _ret_code = default(int);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ret_code")]
  public int ret_code
  {
    get { return _ret_code; }
    set { _ret_code = value; }
  }
  /// <summary>
  /// map_id, ins_number and line_id are each omitted when 0, so a reader cannot tell an explicit 0
  /// from an absent field.
  /// </summary>
  private int _map_id = default(int);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("map_id")]
  public int map_id
  {
    get { return _map_id; }
    set { _map_id = value; }
  }
  private int _ins_number = default(int);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ins_number")]
  public int ins_number
  {
    get { return _ins_number; }
    set { _ins_number = value; }
  }
  private int _line_id = default(int);
[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("line_id")]
  public int line_id
  {
    get { return _line_id; }
    set { _line_id = value; }
  }
  /// <summary>
  /// pos_x and pos_y are ZigZag, so -5 becomes 9 and 5 becomes 10. A coordinate of 0 is not
  /// written, and a reader gets the same 0 from the default.
  /// </summary>
  private int _pos_x = default(int);
[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("pos_x")]
  public int pos_x
  {
    get { return _pos_x; }
    set { _pos_x = value; }
  }
  private int _pos_y = default(int);
[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("pos_y")]
  public int pos_y
  {
    get { return _pos_y; }
    set { _pos_y = value; }
  }
  private int _camp_id = default(int);
[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"camp_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("camp_id")]
  public int camp_id
  {
    get { return _camp_id; }
    set { _camp_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries a single ulong char_id as field 1.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildMemberHelpTelportRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildMemberHelpTelportRequest")]
public class PBMsgGuildMemberHelpTelportRequest : global::ProtoBuf.IExtensible
{
  public PBMsgGuildMemberHelpTelportRequest() {}
  
  /// <summary>
  /// char_id uses plain varint, so any ulong round-trips. A value of 2^63 or above takes ten bytes,
  /// while values under 128 take one.
  /// </summary>
  private ulong _char_id = default(ulong);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
[global::System.ComponentModel.DefaultValue(default(ulong))]
  [global::System.Xml.Serialization.XmlAttribute("char_id")]
  public ulong char_id
  {
    get { return _char_id; }
    set { _char_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Adds char_id to the layout of PBMsgGuildMemberKillResponse, which moves map_id and each later
/// field up by one number.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildMemberHelpTelportResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildMemberHelpTelportResponse")]
public class PBMsgGuildMemberHelpTelportResponse : global::ProtoBuf.IExtensible
{
  public PBMsgGuildMemberHelpTelportResponse() {}
  
  private int _ret_code = default(int);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ret_code")]
  public int ret_code
  {
    get { return _ret_code; }
    set { _ret_code = value; }
  }
  /// <summary>
  /// Here char_id is field 2, whereas the request puts it at field 1. Each side must use this
  /// contract, not the request's, to find it.
  /// </summary>
  private ulong _char_id = default(ulong);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
[global::System.ComponentModel.DefaultValue(default(ulong))]
  [global::System.Xml.Serialization.XmlAttribute("char_id")]
  public ulong char_id
  {
    get { return _char_id; }
    set { _char_id = value; }
  }
  /// <summary>
  /// From here the field numbers are 3 to 8, one higher than the same names in
  /// PBMsgGuildMemberKillResponse.
  /// </summary>
  private int _map_id = default(int);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("map_id")]
  public int map_id
  {
    get { return _map_id; }
    set { _map_id = value; }
  }
  private int _ins_number = default(int);
[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ins_number")]
  public int ins_number
  {
    get { return _ins_number; }
    set { _ins_number = value; }
  }
  private int _line_id = default(int);
[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("line_id")]
  public int line_id
  {
    get { return _line_id; }
    set { _line_id = value; }
  }
  private int _pos_x = default(int);
[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("pos_x")]
  public int pos_x
  {
    get { return _pos_x; }
    set { _pos_x = value; }
  }
  private int _pos_y = default(int);
[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("pos_y")]
  public int pos_y
  {
    get { return _pos_y; }
    set { _pos_y = value; }
  }
  private int _camp_id = default(int);
[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"camp_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("camp_id")]
  public int camp_id
  {
    get { return _camp_id; }
    set { _camp_id = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Another empty message; like the other empty requests, it serializes to zero bytes on a fresh
/// instance.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildDismissRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildDismissRequest")]
public class PBMsgGuildDismissRequest : global::ProtoBuf.IExtensible
{
  public PBMsgGuildDismissRequest() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Holds ret_code and left_cd, both as ZigZag ints.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildDismissResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildDismissResponse")]
public class PBMsgGuildDismissResponse : global::ProtoBuf.IExtensible
{
  public PBMsgGuildDismissResponse() {}
  
  private int _ret_code = default(int);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ret_code")]
  public int ret_code
  {
    get { return _ret_code; }
    set { _ret_code = value; }
  }
  /// <summary>
  /// left_cd is field 2 in ZigZag, so 30 goes out as 60. A value of 0 is omitted, so an explicit 0
  /// and an absent field read back the same.
  /// </summary>
  private int _left_cd = default(int);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("left_cd")]
  public int left_cd
  {
    get { return _left_cd; }
    set { _left_cd = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Empty message with only the extension buffer.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildCancelDismissRequest")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildCancelDismissRequest")]
public class PBMsgGuildCancelDismissRequest : global::ProtoBuf.IExtensible
{
  public PBMsgGuildCancelDismissRequest() {}
  
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Carries only ret_code, with the same field-1 ZigZag encoding as the other responses.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgGuildCancelDismissResponse")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgGuildCancelDismissResponse")]
public class PBMsgGuildCancelDismissResponse : global::ProtoBuf.IExtensible
{
  public PBMsgGuildCancelDismissResponse() {}
  
  private int _ret_code = default(int);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("ret_code")]
  public int ret_code
  {
    get { return _ret_code; }
    set { _ret_code = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Holds activityID as a ulong varint, plus last_time and liveness as ZigZag ints.
/// </summary>
[global::ProtoBuf.ProtoContractAttribute(Name=@"PBActivityData")]
[global::System.Serializable, global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBActivityData")]
public class PBActivityData : global::ProtoBuf.IExtensible
{
  public PBActivityData() {}
  
  /// <summary>
  /// activityID is field 1 in plain varint form. For example, 1 encodes as 0x08 0x01, and 0 is
  /// omitted.
  /// </summary>
  private ulong _activityID = default(ulong);
[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
[global::System.ComponentModel.DefaultValue(default(ulong))]
  [global::System.Xml.Serialization.XmlAttribute("activityID")]
  public ulong activityID
  {
    get { return _activityID; }
    set { _activityID = value; }
  }
  /// <summary>
  /// last_time and liveness are ZigZag. Switching either to TwosComplement would make existing
  /// bytes decode differently: a stored 2 goes out as 4 and would read back as 4.
  /// </summary>
  private int _last_time = default(int);
[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("last_time")]
  public int last_time
  {
    get { return _last_time; }
    set { _last_time = value; }
  }
  /// <summary>
  /// liveness is field 3, key 0x18. Negative values stay compact under ZigZag, for example -1 is a
  /// single byte.
  /// </summary>
  private int _liveness = default(int);
[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"liveness", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
[global::System.ComponentModel.DefaultValue(default(int))]
  [global::System.Xml.Serialization.XmlAttribute("liveness")]
  public int liveness
  {
    get { return _liveness; }
    set { _liveness = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}
}
