/*
 * Declares message contracts that protobuf-net and XmlSerializer read and write through public
 * properties. Each class only holds fields and has no logic of its own. The ProtoMember numbers
 * and DataFormat choices fix the binary layout, so whatever decodes these messages must use the
 * same field numbers and the same signed encodings. A field left at its DefaultValue is left out
 * when written and comes back as its initializer when read. Each class also keeps an extension
 * object, so fields it does not declare survive a read and a rewrite.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;
        
namespace ZentaRix
{
    /// <summary>
    /// Holds a character id, a key_type and three value fields of different types. Nothing in the
    /// class ties a key_type to one value field, so each value field is written whenever it differs
    /// from its default, and the reader must choose among them. XmlType and ProtoContract give the
    /// contract name as a fixed string, so renaming the class leaves the name on the wire
    /// unchanged.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendUpdateTFriendsNotice"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendUpdateTFriendsNotice")]
  public class PBMsgFriendUpdateTFriendsNotice : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Public parameterless constructor: XmlSerializer requires one, and protobuf-net by default
    /// uses it to create the instance before filling fields from the stream.
    /// </summary>
    public PBMsgFriendUpdateTFriendsNotice() {}

    /// <summary>
    /// Unsigned id on field 1, written as a plain varint, since zigzag only applies to signed
    /// types. A value of 0 equals the default and is not written, so a reader that finds no field 1
    /// gets 0.
    /// </summary>
    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    /// <summary>
    /// ZigZag maps signed values to unsigned ones before the varint step, so -1 becomes 1 and fits
    /// in one byte, while a plain int32 varint for -1 takes ten bytes. The decoder must also treat
    /// field 2 as sint32, or a sent -1 reads back as 1.
    /// </summary>
    private int _friend_type;
    [XmlAttribute("friend_type")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"friend_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int friend_type
    {
      get { return _friend_type; }
      set { _friend_type = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue both name EFriendUpdateType_Level, so a Level value is
    /// never written, and a message without field 3 reads back as Level. If one changed without the
    /// other, an omitted field and a sent one would read back differently. The enum goes out as its
    /// integer value in a plain varint.
    /// </summary>
    private ZentaRix.EFriendUpdateType _key_type = ZentaRix.EFriendUpdateType.EFriendUpdateType_Level;
    [XmlAttribute("key_type")]
    [DefaultValue(ZentaRix.EFriendUpdateType.EFriendUpdateType_Level)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"key_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ZentaRix.EFriendUpdateType key_type
    {
      get { return _key_type; }
      set { _key_type = value; }
    }

    /// <summary>
    /// 32-bit signed value in zigzag form on field 4; 0 is left out.
    /// </summary>
    private int _sint_val;
    [XmlAttribute("sint_val")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sint_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int sint_val
    {
      get { return _sint_val; }
      set { _sint_val = value; }
    }

    /// <summary>
    /// 64-bit value on field 5, also zigzag: -2 is written as 3 and 2 as 4, each in one byte.
    /// </summary>
    private long _sint64_val;
    [XmlAttribute("sint64_val")]
    [DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sint64_val", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long sint64_val
    {
      get { return _sint64_val; }
      set { _sint64_val = value; }
    }

    /// <summary>
    /// Starts as string.Empty, so a message without field 6 reads as an empty string rather than
    /// null. An empty string matches the DefaultValue and is not written.
    /// </summary>
    private string _str_val = string.Empty;
    [XmlAttribute("str_val")]
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"str_val", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string str_val
    {
      get { return _str_val; }
      set { _str_val = value; }
    }

    /// <summary>
    /// Holds fields whose numbers this contract does not declare. protobuf-net stores them here
    /// when reading and writes them back when the same instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through IExtensible. With
    /// createIfMissing false, the helper returns the stored object, which is null if no unknown
    /// field was read. With true, it creates one and stores it in extensionObject through the ref
    /// argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Wraps one PBCharFriendData as a child message under field 1. The child's own fields follow
    /// that type's contract, so this class adds only the length-delimited wrapper around them.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendFriendDataNotice"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendFriendDataNotice")]
  public class PBMsgFriendFriendDataNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendFriendDataNotice() {}

    /// <summary>
    /// The field is null by default, and a null child matches DefaultValue(null) and is not
    /// written. A received notice without field 1 therefore leaves friend_data null, and readers
    /// must check it before use. It is an XmlElement because a complex type cannot be an XML
    /// attribute.
    /// </summary>
    private ZentaRix.PBCharFriendData _friend_data;
    [XmlElement("friend_data", Order = 1)]
    [DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friend_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ZentaRix.PBCharFriendData friend_data
    {
      get { return _friend_data; }
      set { _friend_data = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with only a character id on field 1. If it is left at 0, the whole message encodes to
  /// zero bytes, because that value is the default and is left out.
  /// </summary>
  [global::System.Serializable, XmlType(TypeName="PBMsgFriendCharZoneRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendCharZoneRequest")]
  public class PBMsgFriendCharZoneRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendCharZoneRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Pairs a ret_code with an optional nested PBCharFriendZone. In XML, ret_code becomes an
    /// attribute and char_zone a child element.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendCharZoneResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendCharZoneResponse")]
  public class PBMsgFriendCharZoneResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendCharZoneResponse() {}

    /// <summary>
    /// ret_code uses zigzag, so negative codes stay short on the wire. Because 0 is the default and
    /// is left out, a reader cannot tell a sent 0 from a missing field; both give 0.
    /// </summary>
    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    /// <summary>
    /// May be null after reading, if field 2 was absent. Order = 2 only sets the XML element order;
    /// the protobuf field number comes from ProtoMember alone.
    /// </summary>
    private ZentaRix.PBCharFriendZone _char_zone;
    [XmlElement("char_zone", Order = 2)]
    [DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_zone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public ZentaRix.PBCharFriendZone char_zone
    {
      get { return _char_zone; }
      set { _char_zone = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    /// <summary>
    /// Three varint fields: an unsigned char_id, and from_ty and to_ty as signed int32 without
    /// zigzag. The class does no range check on any of them.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendMoveTargetRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendMoveTargetRequest")]
  public class PBMsgFriendMoveTargetRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendMoveTargetRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    /// <summary>
    /// Unlike most signed ints in this file, this uses TwosComplement, which is protobuf int32. A
    /// negative value is sign-extended to 64 bits and costs ten bytes, and the peer must decode
    /// field 2 as int32, not sint32, to get the same number back.
    /// </summary>
    private int _from_ty;
    [XmlAttribute("from_ty")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from_ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int from_ty
    {
      get { return _from_ty; }
      set { _from_ty = value; }
    }

    /// <summary>
    /// Same encoding as from_ty, on field 3; a value of 0 is left out like the others.
    /// </summary>
    private int _to_ty;
    [XmlAttribute("to_ty")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"to_ty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int to_ty
    {
      get { return _to_ty; }
      set { _to_ty = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only a zigzag ret_code; a response left at 0 encodes to an empty message.
  /// </summary>
  [global::System.Serializable, XmlType(TypeName="PBMsgFriendMoveTargetResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendMoveTargetResponse")]
  public class PBMsgFriendMoveTargetResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendMoveTargetResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
  /// Same wire layout as the other id-only requests here: one unsigned varint on field 1. For equal
  /// ids, these types produce identical bytes, so the message type cannot be read from the payload
  /// and must be known before decoding.
  /// </summary>
  [global::System.Serializable, XmlType(TypeName="PBMsgFriendAddFriendWithAckRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddFriendWithAckRequest")]
  public class PBMsgFriendAddFriendWithAckRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendAddFriendWithAckRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Single zigzag ret_code on field 1, laid out like the other ret_code-only responses.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendAddFriendWithAckResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddFriendWithAckResponse")]
  public class PBMsgFriendAddFriendWithAckResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendAddFriendWithAckResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
    /// Carries a character id on field 1 and a name on field 2. Either one is left out when it
    /// still holds its default of 0 or an empty string.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendAddFriendAskTargetNotice"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddFriendAskTargetNotice")]
  public class PBMsgFriendAddFriendAskTargetNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendAddFriendAskTargetNotice() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    /// <summary>
    /// Strings use DataFormat.Default, which writes UTF-8 bytes after a length prefix. If field 2
    /// is absent, the property keeps its initial empty string.
    /// </summary>
    private string _char_name = string.Empty;
    [XmlAttribute("char_name")]
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string char_name
    {
      get { return _char_name; }
      set { _char_name = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Holds a character id and is_agree, an int written as plain int32 on field 2. The type is
    /// int, not bool, so any value passes through unchanged, and 0 is left out.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendAddFriendAckRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddFriendAckRequest")]
  public class PBMsgFriendAddFriendAckRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendAddFriendAckRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    private int _is_agree;
    [XmlAttribute("is_agree")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int is_agree
    {
      get { return _is_agree; }
      set { _is_agree = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// ret_code and a free-form str_param, on fields 1 and 2. Each is left out while it holds 0 or
    /// an empty string.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendAddFriendAckResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendAddFriendAckResponse")]
  public class PBMsgFriendAddFriendAckResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendAddFriendAckResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private string _str_param = string.Empty;
    [XmlAttribute("str_param")]
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string str_param
    {
      get { return _str_param; }
      set { _str_param = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Id-only request with the same layout as the others: an unsigned char_id on field 1, left out
    /// at 0.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendRemoveFriendRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendRemoveFriendRequest")]
  public class PBMsgFriendRemoveFriendRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendRemoveFriendRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
    /// Zigzag ret_code on field 1, the only member besides the extension store.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendRemoveFriendResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendRemoveFriendResponse")]
  public class PBMsgFriendRemoveFriendResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendRemoveFriendResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
    /// is_all is a zigzag sint32 on field 1, and target_id a zigzag sint64 on field 2. target_id is
    /// a signed long, unlike the ulong char_id fields, so it holds values only up to long.MaxValue.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendGiveEnergyRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendGiveEnergyRequest")]
  public class PBMsgFriendGiveEnergyRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendGiveEnergyRequest() {}

    private int _is_all;
    [XmlAttribute("is_all")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_all", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int is_all
    {
      get { return _is_all; }
      set { _is_all = value; }
    }

    /// <summary>
    /// Worked value: a target_id of 5 is written as zigzag 10 in one varint byte; -5 becomes 9.
    /// </summary>
    private long _target_id;
    [XmlAttribute("target_id")]
    [DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same field numbers, types and encodings as the add-ack response, so a ret_code with a
  /// str_param encodes identically in both.
  /// </summary>
  [global::System.Serializable, XmlType(TypeName="PBMsgFriendGiveEnergyResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendGiveEnergyResponse")]
  public class PBMsgFriendGiveEnergyResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendGiveEnergyResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private string _str_param = string.Empty;
    [XmlAttribute("str_param")]
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"str_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string str_param
    {
      get { return _str_param; }
      set { _str_param = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Same field numbers, types and encodings as the give-energy request, so both types produce
    /// the same bytes for the same values.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgFriendGatherEnergyRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendGatherEnergyRequest")]
  public class PBMsgFriendGatherEnergyRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendGatherEnergyRequest() {}

    private int _is_all;
    [XmlAttribute("is_all")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_all", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int is_all
    {
      get { return _is_all; }
      set { _is_all = value; }
    }

    private long _target_id;
    [XmlAttribute("target_id")]
    [DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds only a zigzag ret_code on field 1, encoded to zero bytes when it is 0.
  /// </summary>
  [global::System.Serializable, XmlType(TypeName="PBMsgFriendGatherEnergyResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgFriendGatherEnergyResponse")]
  public class PBMsgFriendGatherEnergyResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgFriendGatherEnergyResponse() {}

    private int _ret_code;
    [XmlAttribute("ret_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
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
    /// update is a bool written as a varint 0 or 1 on field 1. False is the default and is left
    /// out, so only true appears in the encoded message. head_icon is a string on field 2 that is
    /// left out while empty.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgChangeHeadIconRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgChangeHeadIconRequest")]
  public class PBMsgChangeHeadIconRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgChangeHeadIconRequest() {}

    private bool _update;
    [XmlAttribute("update")]
    [DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"update", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool update
    {
      get { return _update; }
      set { _update = value; }
    }

    private string _head_icon = string.Empty;
    [XmlAttribute("head_icon")]
    [DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string head_icon
    {
      get { return _head_icon; }
      set { _head_icon = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// The member is named result_code rather than ret_code, but it is the same zigzag int on field
    /// 1, so the bytes match a ret_code response that holds the same number.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgChangeHeadIconResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgChangeHeadIconResponse")]
  public class PBMsgChangeHeadIconResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgChangeHeadIconResponse() {}

    private int _result_code;
    [XmlAttribute("result_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// One zigzag operate_type on field 1; the class puts no limit on its values.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgHeadIconIsInCheckingRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgHeadIconIsInCheckingRequest")]
  public class PBMsgHeadIconIsInCheckingRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgHeadIconIsInCheckingRequest() {}

    private int _operate_type;
    [XmlAttribute("operate_type")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int operate_type
    {
      get { return _operate_type; }
      set { _operate_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// result_code on field 1 and operate_type on field 2, both zigzag. operate_type has the same
    /// int type and encoding as in the request, though here it sits on field 2 instead of field 1.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgHeadIconIsInCheckingResponse"), global::ProtoBuf.ProtoContract(Name=@"PBMsgHeadIconIsInCheckingResponse")]
  public class PBMsgHeadIconIsInCheckingResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgHeadIconIsInCheckingResponse() {}

    private int _result_code;
    [XmlAttribute("result_code")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }

    private int _operate_type;
    [XmlAttribute("operate_type")]
    [DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"operate_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int operate_type
    {
      get { return _operate_type; }
      set { _operate_type = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Id-only request: char_id on field 1, encoded like the other id-only requests. The contract
    /// name is the fixed string given in XmlType and ProtoContract, so it must match the peer's
    /// name exactly as written.
    /// </summary>
    [global::System.Serializable, XmlType(TypeName="PBMsgAddContachRequest"), global::ProtoBuf.ProtoContract(Name=@"PBMsgAddContachRequest")]
  public class PBMsgAddContachRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgAddContachRequest() {}

    private ulong _char_id;
    [XmlAttribute("char_id")]
    [DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    /// <summary>
    /// Keeps unknown fields for this message, like the extension stores in the other classes; a new
    /// instance starts with none until a read fills it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
