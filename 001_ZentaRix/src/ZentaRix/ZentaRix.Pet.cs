/*
 * Defines the pet-related messages exchanged as Protocol Buffers through protobuf-net, with each
 * type also mapped for XmlSerializer so the same objects can be written as XML. PBPetInfo is the
 * full per-pet record, and PBPetListNotice carries a list of them. The remaining types come in
 * Request/Response pairs: each request that names a pet does so by a ulong entity_id, and each
 * response reports a uint ret_code. Wire identity comes only from the ProtoMember field numbers,
 * so reordering members in source changes nothing on the wire, while renumbering breaks
 * compatibility with any peer that uses the old numbers. Every type keeps an extension object so
 * that unknown fields survive a decode-then-encode round trip.
 */
namespace ZentaRix
{
  /// <summary>
  /// The ProtoContract name and the XmlType name both repeat the class name, and the protobuf
  /// schema and XML output take their type name from these strings. Renaming the C# class alone
  /// therefore changes neither. protobuf-net leaves a member off the wire when its value equals its
  /// DefaultValue. A fresh instance with only entity_id set to a non-zero value encodes just field
  /// 1, because the empty name, zero numbers, null sub-messages and empty list are all skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetInfo")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetInfo")]
  public class PBPetInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A field absent from the payload keeps its initializer value after decoding. This is why each
    /// initializer here must agree with the DefaultValue attribute on its property: otherwise an
    /// omitted field would decode to something other than the value that caused it to be omitted.
    /// </summary>
    private ulong _entity_id;
    private uint _modify_type;
    private uint _level;
    /// <summary>
    /// Starts as the empty string rather than null, so readers get "" when the payload omits field
    /// 4. It also matches DefaultValue(""), so an empty name is never written.
    /// </summary>
    private string _name = "";
    private uint _sheet_id;
    /// <summary>
    /// exp and the int members from grow_status onward use ZigZag, which maps signed values to
    /// small unsigned ones before varint encoding: 0→0, -1→1, 1→2, -2→3. A value of -1 therefore
    /// takes one byte instead of the ten bytes a two's-complement negative varint needs.
    /// </summary>
    private long _exp;
    /// <summary>
    /// Nested messages default to null and are written only when set. On decode, a second
    /// occurrence of the same field number merges into the existing object instead of replacing it,
    /// following protobuf merge rules.
    /// </summary>
    private PBPetProperty _property = null;
    /// <summary>
    /// Starts as an empty list so callers can Add without a null check. Each element is written as
    /// its own field-8 entry, and an empty list writes nothing. Merging a second payload into the
    /// same instance appends to this list rather than clearing it.
    /// </summary>
    private global::System.Collections.Generic.List<PBPetSkillList> _skill_list = new global::System.Collections.Generic.List<PBPetSkillList>();
    /// <summary>
    /// grow_pro_temp and grow_pro share the PBPetBaseProperty type but sit under field numbers 9
    /// and 11, with grow_status (10) between them. They are independent objects on the wire, and
    /// nothing in this code derives one from the other.
    /// </summary>
    private PBPetBaseProperty _grow_pro_temp = null;
    /// <summary>
    /// The int fields start at 0, matching DefaultValue(default(int)). A zero is never transmitted,
    /// so a receiver cannot tell an explicit 0 from a missing field.
    /// </summary>
    private int _grow_status = default(int);
    private PBPetBaseProperty _grow_pro = null;
    private int _life = default(int);
    private int _battle_score = default(int);
    private int _grow_battle = default(int);
    private int _grow_battle_max = default(int);
    private int _savvy = default(int);
    private int _savvy_item_count = default(int);
    private int _bind = default(int);
    /// <summary>
    /// Holds fields whose numbers this class does not declare. protobuf-net stores them here on
    /// decode and writes them back on encode, so fields from a newer peer are not lost when this
    /// object is passed on. It stays null until GetExtensionObject is asked to create it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// The XML mapping uses attributes for scalar members and ordered elements for nested messages
    /// and lists. XmlSerializer requires that, once one element in a type has Order set, every
    /// element in that type has it. A new element member added here therefore needs an Order as
    /// well.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    /// <summary>
    /// modify_type and the other unsigned members use TwosComplement, which for uint and ulong is
    /// the plain varint. For example, 1 encodes as one byte, and 300 encodes as the two bytes 0xAC
    /// 0x02.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("modify_type")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"modify_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint modify_type
    {
      get { return _modify_type; }
      set { _modify_type = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("level")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Written as a length-prefixed UTF-8 string under field 4. Because the initializer is also "",
    /// a decoded message without a name yields "" rather than null.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("name")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    /// <summary>
    /// exp is a long with ZigZag encoding, so it covers the full signed 64-bit range. For example,
    /// 300 becomes 600 after ZigZag and is sent as the two-byte varint 0xD8 0x04.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("exp")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Order 7 matches the protobuf field number, keeping XML element order in step with wire
    /// order. A null property adds no element and no protobuf field.
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("property", Order = 7)]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"property", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBPetProperty property
    {
      get { return _property; }
      set { _property = value; }
    }
    /// <summary>
    /// Lists carry neither IsRequired nor DefaultValue. The setter replaces the whole list, so
    /// assigning null here would make a later skill_list.Add throw; callers that replace the list
    /// must supply a non-null one.
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("skill_list", Order = 8)]
    [global::ProtoBuf.ProtoMember(8, Name=@"skill_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBPetSkillList> skill_list
    {
      get { return _skill_list; }
      set { _skill_list = value; }
    }
  
    [global::System.Xml.Serialization.XmlElement("grow_pro_temp", Order = 9)]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"grow_pro_temp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBPetBaseProperty grow_pro_temp
    {
      get { return _grow_pro_temp; }
      set { _grow_pro_temp = value; }
    }
    /// <summary>
    /// ZigZag keeps negative grow_status values as short as positive ones of the same size. Its XML
    /// form is an attribute even though it sits between two element members.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("grow_status")]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"grow_status", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grow_status
    {
      get { return _grow_status; }
      set { _grow_status = value; }
    }
    [global::System.Xml.Serialization.XmlElement("grow_pro", Order = 11)]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"grow_pro", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBPetBaseProperty grow_pro
    {
      get { return _grow_pro; }
      set { _grow_pro = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("life")]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"life", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int life
    {
      get { return _life; }
      set { _life = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("battle_score")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_score
    {
      get { return _battle_score; }
      set { _battle_score = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("grow_battle")]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"grow_battle", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grow_battle
    {
      get { return _grow_battle; }
      set { _grow_battle = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("grow_battle_max")]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"grow_battle_max", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grow_battle_max
    {
      get { return _grow_battle_max; }
      set { _grow_battle_max = value; }
    }
    /// <summary>
    /// Fields 16 through 18 need a two-byte tag. The tag is the field number shifted left by three,
    /// combined with wire type 0: field 16 gives 128, which no longer fits in one varint byte,
    /// while field 15 gives 120 and does.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("savvy")]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"savvy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int savvy
    {
      get { return _savvy; }
      set { _savvy = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("savvy_item_count")]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"savvy_item_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int savvy_item_count
    {
      get { return _savvy_item_count; }
      set { _savvy_item_count = value; }
    }
    /// <summary>
    /// bind is field 18 and the highest number in PBPetInfo. Numbers 1 to 18 are all taken, so a
    /// new member needs 19 or above.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("bind")]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"bind", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bind
    {
      get { return _bind; }
      set { _bind = value; }
    }
      /// <summary>
      /// protobuf-net calls this explicit interface implementation to reach the extension store.
      /// With createIfMissing false it returns the current value, which may be null. With true it
      /// creates an extension object if needed and stores it in extensionObject through the ref
      /// argument.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a batch of PBPetInfo records together with op_type, active_id and buy_slot, so a
  /// single notice can deliver many pets at once. How op_type is interpreted is left to the code
  /// that reads the notice.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetListNotice")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetListNotice")]
  public class PBPetListNotice : global::ProtoBuf.IExtensible
  {
    private uint _op_type;
    /// <summary>
    /// Each PBPetInfo is written as a length-delimited field-2 entry in list order and decoded in
    /// the same order. An empty list adds no bytes.
    /// </summary>
    private global::System.Collections.Generic.List<PBPetInfo> _pet_list = new global::System.Collections.Generic.List<PBPetInfo>();
    private ulong _active_id;
    private uint _buy_slot;
    [global::System.Xml.Serialization.XmlAttribute("op_type")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    /// <summary>
    /// Like skill_list, the setter replaces the list reference, and decoding into an existing
    /// notice adds to whatever the list already holds.
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("pet_list", Order = 2)]
    [global::ProtoBuf.ProtoMember(2, Name=@"pet_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBPetInfo> pet_list
    {
      get { return _pet_list; }
      set { _pet_list = value; }
    }
  
    /// <summary>
    /// active_id has the same ulong type and plain-varint encoding as PBPetInfo.entity_id. Zero is
    /// its default and is not written.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttribute("active_id")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"active_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong active_id
    {
      get { return _active_id; }
      set { _active_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("buy_slot")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint buy_slot
    {
      get { return _buy_slot; }
      set { _buy_slot = value; }
    }
    /// <summary>
    /// Here the extension field is declared after the properties rather than before. Declaration
    /// order has no effect, because protobuf-net goes by the ProtoMember numbers.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends only the ulong entity_id under field 1. An entity_id of 0 equals the default and is
  /// omitted, so such a request encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetDeleteRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetDeleteRequest")]
  public class PBPetDeleteRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs ret_code (field 1) with entity_id (field 2), so the reply itself names the pet it refers
  /// to, alongside the result code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetDeleteResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetDeleteResponse")]
  public class PBPetDeleteResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private ulong _entity_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no members, so a fresh instance encodes to an empty payload. Only data held in its
  /// extension object would add bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetReliveRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetReliveRequest")]
  public class PBPetReliveRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// ret_code is a uint with default 0, which protobuf-net does not write. A response whose
  /// ret_code is 0 therefore also encodes to an empty payload, the same bytes as an empty
  /// PBPetReliveRequest.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetReliveResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetReliveResponse")]
  public class PBPetReliveResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the target entity_id under field 1 and the new name string under field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetRenameRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetRenameRequest")]
  public class PBPetRenameRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    /// <summary>
    /// Initialized to "" to match DefaultValue(""). An omitted field 2 decodes as an empty string,
    /// and an empty rename is never sent.
    /// </summary>
    private string _rename = "";
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("rename")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rename
    {
      get { return _rename; }
      set { _rename = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetRenameResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetRenameResponse")]
  public class PBPetRenameResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries entity_id, item_id and item_number as three independent varints under fields 1 to 3.
  /// Any of them left at 0 is dropped from the payload and decodes back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetGrowRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetGrowRequest")]
  public class PBPetGrowRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private uint _item_id;
    private uint _item_number;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("item_id")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("item_number")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint item_number
    {
      get { return _item_number; }
      set { _item_number = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a ret_code. The reply does not echo the entity_id or item fields, unlike
  /// PBPetDeleteResponse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetGrowResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetGrowResponse")]
  public class PBPetGrowResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Names the pet by entity_id and a book_id under field 2, both plain varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillLearnRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillLearnRequest")]
  public class PBPetSkillLearnRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private uint _book_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("book_id")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"book_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint book_id
    {
      get { return _book_id; }
      set { _book_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillLearnResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillLearnResponse")]
  public class PBPetSkillLearnResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// book_sheet_id sits at field 2 with the same uint type as book_id in PBPetSkillLearnRequest.
  /// With equal values, the two requests therefore encode to identical bytes even though their
  /// property names differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillForgetRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillForgetRequest")]
  public class PBPetSkillForgetRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private uint _book_sheet_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
    [global::System.Xml.Serialization.XmlAttribute("book_sheet_id")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"book_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint book_sheet_id
    {
      get { return _book_sheet_id; }
      set { _book_sheet_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response with a ret_code only, laid out exactly like the other single-field responses in this
  /// namespace.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillForgetResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillForgetResponse")]
  public class PBPetSkillForgetResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The ProtoContract and XmlType names repeat the class name exactly as spelled, so schema-based
  /// peers and XML consumers see that same spelling. The body holds only entity_id under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillRelpaceRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillRelpaceRequest")]
  public class PBPetSkillRelpaceRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its single ret_code field matches PBPetSkillRelpaceRequest's entity_id in number only. The
  /// types differ, uint here versus ulong there, though both use varint encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetSkillRelpaceResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetSkillRelpaceResponse")]
  public class PBPetSkillRelpaceResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same shape as PBPetDeleteRequest and PBPetSkillRelpaceRequest: one ulong entity_id
  /// under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetEvolveRequest")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetEvolveRequest")]
  public class PBPetEvolveRequest : global::ProtoBuf.IExtensible
  {
    private ulong _entity_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("entity_id")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong entity_id
    {
      get { return _entity_id; }
      set { _entity_id = value; }
    }
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reports the outcome of PBPetEvolveRequest with a ret_code alone. A zero ret_code yields an
  /// empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPetEvolveResponse")]
  [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBPetEvolveResponse")]
  public class PBPetEvolveResponse : global::ProtoBuf.IExtensible
  {
    private uint _ret_code;
    private global::ProtoBuf.IExtension extensionObject;
    
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
      /// <summary>
      /// Same extension hook as every other type here. It returns null until some caller passes
      /// createIfMissing as true.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
