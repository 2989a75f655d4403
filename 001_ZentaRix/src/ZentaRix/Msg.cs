/*
 * Declares the data shapes for pet messages: a position notice, activate and deactivate requests
 * with their responses, a list of base properties, a full stat block and a skill list.
 * protobuf-net serializes them using the numbered ProtoMember tags, and XmlSerializer uses the
 * XmlAttribute and XmlElement names. The classes hold no logic and call no one another, except
 * that PBPetSkillList holds PBSkillInfo items. Each class keeps a private extension object so
 * protobuf-net can hold fields it does not recognise. Scalars start at their type's default, and
 * lists start empty rather than null.
 */
using System;

namespace ZentaRix
{
  /// <summary>
  /// The contract name is the message name protobuf-net uses for this type, while XmlType sets the
  /// XML element type name; both repeat the class name, so renaming the class alone leaves the
  /// serialized names unchanged.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetClientPosNotice")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetClientPosNotice")]
  public class PBPetClientPosNotice : global::ProtoBuf.IExtensible
  {
    public PBPetClientPosNotice() {}
    
    /// <summary>
    /// Every scalar backing field starts at the same default that its DefaultValue attribute
    /// declares; protobuf-net skips a non-required member whose value equals that default, so a
    /// zero coordinate adds no bytes to the message.
    /// </summary>
    private int _x = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so small positive values are short but any
    /// negative one is sign-extended to ten bytes; for example x = 5 takes one byte while x = -1
    /// takes ten. The tag number 1, not the property name, is what goes on the wire, so it must not
    /// change while other code still reads this message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("x")]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("y")]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _z = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("z")]
    public int z
    {
      get { return _z; }
      set { _z = value; }
    }
    private float _heading = default(float);
    /// <summary>
    /// FixedSize makes the float a 4-byte fixed32 value whatever its magnitude; a heading of
    /// exactly 0.0 equals the declared default and is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"heading", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("heading")]
    public float heading
    {
      get { return _heading; }
      set { _heading = value; }
    }
    private uint _map_id = default(uint);
    /// <summary>
    /// The map id is unsigned, so it is written as an ordinary varint with no sign extension;
    /// values below 128 fit in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("map_id")]
    public uint map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    /// <summary>
    /// Holds unknown fields that protobuf-net meets while reading, so that serializing the same
    /// object again can write them back instead of dropping them; it stays null until the library
    /// asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Implemented explicitly, so it is reachable only through the IExtensible interface; the
    /// library helper creates the backing extension on demand when createIfMissing is true and
    /// otherwise may return the current, possibly null, field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Unlike the position notice, which sends x, y and z as plain varints, this request sends its
  /// coordinates with ZigZag, so the two messages cost different amounts for negative positions
  /// even though both use int in C#.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetActiveRequest")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetActiveRequest")]
  public class PBPetActiveRequest : global::ProtoBuf.IExtensible
  {
    public PBPetActiveRequest() {}
    
    private ulong _entity_id = default(ulong);
    /// <summary>
    /// The 64-bit id is written as a varint of up to ten bytes; an id of 0 equals the default and
    /// is left out, so a reader sees it exactly as if the field were never set.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [System.Xml.Serialization.XmlAttribute("entity_id")]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    private int _pos_x = default(int);
    /// <summary>
    /// ZigZag maps signed values onto unsigned ones before varint encoding: 0 becomes 0, -1 becomes
    /// 1, 1 becomes 2, -2 becomes 3, so pos_x = -1 takes one byte instead of the ten that
    /// TwosComplement would need.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("pos_x")]
    public int pos_x
    {
      get { return _pos_x; }
      set { _pos_x = value; }
    }
    private int _pos_y = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("pos_y")]
    public int pos_y
    {
      get { return _pos_y; }
      set { _pos_y = value; }
    }
    private int _ins_number = default(int);
    /// <summary>
    /// Uses the same ZigZag encoding as the two position fields, so negative values stay compact.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ins_number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("ins_number")]
    public int ins_number
    {
      get { return _ins_number; }
      set { _ins_number = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a return code with the entity id it refers to; nothing here says which ret_code values
  /// mean success.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetActiveResponse")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetActiveResponse")]
  public class PBPetActiveResponse : global::ProtoBuf.IExtensible
  {
    public PBPetActiveResponse() {}
    
    private uint _ret_code = default(uint);
    /// <summary>
    /// A ret_code of 0 is the default and is not written, so a receiver gets 0 both when the sender
    /// set 0 and when it never set the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("ret_code")]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private ulong _entity_id = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [System.Xml.Serialization.XmlAttribute("entity_id")]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries only the entity id; an empty message, with entity_id at 0, deserializes to the default
  /// instance.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetDeactiveRequest")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetDeactiveRequest")]
  public class PBPetDeactiveRequest : global::ProtoBuf.IExtensible
  {
    public PBPetDeactiveRequest() {}
    
    private ulong _entity_id = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [System.Xml.Serialization.XmlAttribute("entity_id")]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Compared with the activate response, adds a third field, reason, under tag 3; tags 1 and 2
  /// match PBPetActiveResponse, but protobuf-net treats the two types as separate contracts.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetDeactiveResponse")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetDeactiveResponse")]
  public class PBPetDeactiveResponse : global::ProtoBuf.IExtensible
  {
    public PBPetDeactiveResponse() {}
    
    private uint _ret_code = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("ret_code")]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private ulong _entity_id = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [System.Xml.Serialization.XmlAttribute("entity_id")]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    private uint _reason = default(uint);
    /// <summary>
    /// Unsigned varint like ret_code; as with the other defaulted scalars, a reason of 0 cannot be
    /// told apart from an absent one after a round trip.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("reason")]
    public uint reason
    {
      get { return _reason; }
      set { _reason = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds an unnamed list of signed integers; which index means which stat is not defined by this
  /// type.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetBaseProperty")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetBaseProperty")]
  public class PBPetBaseProperty : global::ProtoBuf.IExtensible
  {
    public PBPetBaseProperty() {}

    /// <summary>
    /// The list is created up front so callers can Add to it without a null check; when
    /// protobuf-net reads into an existing instance, repeated fields follow protobuf merge rules
    /// and new items are appended to what is already there.
    /// </summary>
    private global::System.Collections.Generic.List<int> _property = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Each element is written as its own tag-1 entry, ZigZag-encoded, so a list of [-1, 3]
    /// produces two entries carrying the encoded values 1 and 6; the member has no IsRequired or
    /// DefaultValue, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"property", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [System.Xml.Serialization.XmlElement("property", Order = 1)]
    public global::System.Collections.Generic.List<int> property
    {
      get { return _property; }
      set { _property = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Each stat is a separate optional unsigned field with tags 1 to 25; any stat left at 0 adds no
  /// bytes, so a sparse stat block stays small on the wire.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetProperty")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetProperty")]
  public class PBPetProperty : global::ProtoBuf.IExtensible
  {
    public PBPetProperty() {}
    
    /// <summary>
    /// All stats are uint, so a negative value cannot be represented; code that computes one in a
    /// signed type has to clamp or check it before assigning here.
    /// </summary>
    private uint _str = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"str", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("str")]
    public uint str
    {
      get { return _str; }
      set { _str = value; }
    }
    private uint _con = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"con", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("con")]
    public uint con
    {
      get { return _con; }
      set { _con = value; }
    }
    private uint _sta = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sta", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("sta")]
    public uint sta
    {
      get { return _sta; }
      set { _sta = value; }
    }
    private uint _wis = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"wis", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("wis")]
    public uint wis
    {
      get { return _wis; }
      set { _wis = value; }
    }
    private uint _spr = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"spr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("spr")]
    public uint spr
    {
      get { return _spr; }
      set { _spr = value; }
    }
    private uint _cur_hp = default(uint);
    /// <summary>
    /// No code here keeps cur_hp within max_hp, or cur_mp and cur_ap within their maxima; the class
    /// stores whatever the caller sets.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cur_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("cur_hp")]
    public uint cur_hp
    {
      get { return _cur_hp; }
      set { _cur_hp = value; }
    }
    private uint _max_hp = default(uint);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"max_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("max_hp")]
    public uint max_hp
    {
      get { return _max_hp; }
      set { _max_hp = value; }
    }
    private uint _cur_mp = default(uint);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cur_mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("cur_mp")]
    public uint cur_mp
    {
      get { return _cur_mp; }
      set { _cur_mp = value; }
    }
    private uint _max_mp = default(uint);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"max_mp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("max_mp")]
    public uint max_mp
    {
      get { return _max_mp; }
      set { _max_mp = value; }
    }
    private uint _cur_ap = default(uint);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"cur_ap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("cur_ap")]
    public uint cur_ap
    {
      get { return _cur_ap; }
      set { _cur_ap = value; }
    }
    private uint _max_ap = default(uint);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"max_ap", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("max_ap")]
    public uint max_ap
    {
      get { return _max_ap; }
      set { _max_ap = value; }
    }
    private uint _phy_attack_max = default(uint);
    /// <summary>
    /// Tag 12 holds the maximum and tag 13 the minimum, so the wire order is max before min;
    /// nothing checks that phy_attack_min is at most phy_attack_max, and the same holds for the
    /// magic pair below.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"phy_attack_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_attack_max")]
    public uint phy_attack_max
    {
      get { return _phy_attack_max; }
      set { _phy_attack_max = value; }
    }
    private uint _phy_attack_min = default(uint);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"phy_attack_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_attack_min")]
    public uint phy_attack_min
    {
      get { return _phy_attack_min; }
      set { _phy_attack_min = value; }
    }
    private uint _mag_Attack_max = default(uint);
    /// <summary>
    /// The capital A in mag_Attack_max is part of both the protobuf member name and the XML
    /// attribute name, so changing it changes the XML output and any lookups by member name, though
    /// not the binary tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"mag_Attack_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_Attack_max")]
    public uint mag_Attack_max
    {
      get { return _mag_Attack_max; }
      set { _mag_Attack_max = value; }
    }
    private uint _mag_Attack_min = default(uint);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"mag_Attack_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_Attack_min")]
    public uint mag_Attack_min
    {
      get { return _mag_Attack_min; }
      set { _mag_Attack_min = value; }
    }
    private uint _phy_defence = default(uint);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"phy_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_defence")]
    public uint phy_defence
    {
      get { return _phy_defence; }
      set { _phy_defence = value; }
    }
    private uint _mag_defence = default(uint);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"mag_defence", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_defence")]
    public uint mag_defence
    {
      get { return _mag_defence; }
      set { _mag_defence = value; }
    }
    private uint _phy_dodge = default(uint);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"phy_dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_dodge")]
    public uint phy_dodge
    {
      get { return _phy_dodge; }
      set { _phy_dodge = value; }
    }
    private uint _mag_dodge = default(uint);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"mag_dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_dodge")]
    public uint mag_dodge
    {
      get { return _mag_dodge; }
      set { _mag_dodge = value; }
    }
    private uint _phy_accurate = default(uint);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"phy_accurate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_accurate")]
    public uint phy_accurate
    {
      get { return _phy_accurate; }
      set { _phy_accurate = value; }
    }
    private uint _mag_accurate = default(uint);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"mag_accurate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_accurate")]
    public uint mag_accurate
    {
      get { return _mag_accurate; }
      set { _mag_accurate = value; }
    }
    private uint _phy_bonus = default(uint);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"phy_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("phy_bonus")]
    public uint phy_bonus
    {
      get { return _phy_bonus; }
      set { _phy_bonus = value; }
    }
    private uint _mag_bonus = default(uint);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"mag_bonus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("mag_bonus")]
    public uint mag_bonus
    {
      get { return _mag_bonus; }
      set { _mag_bonus = value; }
    }
    private uint _break = default(uint);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"break", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("break")]
    public uint @break
    {
      get { return _break; }
      set { _break = value; }
    }
    private uint _parry = default(uint);
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("parry")]
    public uint parry
    {
      get { return _parry; }
      set { _parry = value; }
    }
    /// <summary>
    /// As in the other classes, holds unrecognised protobuf fields for this message only; extension
    /// data is not shared between instances.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Keeps two independent lists of PBSkillInfo under tags 1 and 2; nothing here links an entry in
  /// replace_skill to one in skill.
  /// </summary>
  [Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillList")]
  [System.Xml.Serialization.XmlType(TypeName=@"PBPetSkillList")]
  public class PBPetSkillList : global::ProtoBuf.IExtensible
  {
    public PBPetSkillList() {}

    /// <summary>
    /// Each PBSkillInfo is written as a length-prefixed nested message with DataFormat.Default; the
    /// list starts empty, and on merge new items are appended after the existing ones.
    /// </summary>
    private global::System.Collections.Generic.List<PBSkillInfo> _skill = new global::System.Collections.Generic.List<PBSkillInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("skill", Order = 1)]
    public global::System.Collections.Generic.List<PBSkillInfo> skill
    {
      get { return _skill; }
      set { _skill = value; }
    }

    /// <summary>
    /// XmlElement with Order 2 places these elements after the skill elements in XML output;
    /// XmlSerializer then expects the elements of this type in that order.
    /// </summary>
    private global::System.Collections.Generic.List<PBSkillInfo> _replace_skill = new global::System.Collections.Generic.List<PBSkillInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"replace_skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("replace_skill", Order = 2)]
    public global::System.Collections.Generic.List<PBSkillInfo> replace_skill
    {
      get { return _replace_skill; }
      set { _replace_skill = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns this message's own extension store through the same lazy helper as every class
    /// above, so unknown fields in a skill list survive a read and rewrite.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
