/*
 * Defines the messages a client sends to enter the game, plus the nested types they carry, as
 * classes that protobuf-net and XmlSerializer can both use. PBEnterGameRequest embeds a
 * PBLoginToken and a PBClientDeviceInfo as length-delimited submessages. PBLoginToken is also the
 * type carried by PBSelectGameGatewayResponse and PBPlayerEnterGame, and PBPosition is used by
 * PBPlayerEnterGame. Changing a tag or type in these classes therefore alters every message that
 * nests them. The classes hold only values, with no behaviour and no required call order.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBPosition")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBPosition")]
  public partial class PBPosition : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A uint varint; 0 is the DefaultValue and is left off the wire, so an unset map and map 0
    /// decode the same.
    /// </summary>
    private uint _map_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("map_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }

    private uint _line_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"line_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("line_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint line_id
    {
      get { return _line_id; }
      set { _line_id = value; }
    }

    /// <summary>
    /// A 64-bit ulong varint; values above 2^56 take the full 9 or 10 bytes, while small ids take
    /// one or two.
    /// </summary>
    private ulong _dungeon_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dungeon_id
    {
      get { return _dungeon_id; }
      set { _dungeon_id = value; }
    }

    /// <summary>
    /// ZigZag maps signed values to unsigned before varint encoding: 0→0, -1→1, 1→2, -3→5. Small
    /// negative coordinates therefore stay one byte, while TwosComplement would spend 10. The field
    /// key for tag 4 is (4&lt;&lt;3)|0 = 0x20.
    /// </summary>
    private int _x;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("x")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }

    /// <summary>
    /// Uses the same ZigZag rule as x; changing the format of one axis would make old data decode
    /// to wrong values, for example 5 would read as -3.
    /// </summary>
    private int _y;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("y")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }

    private int _z;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("z")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int z
    {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// Holds fields with tags this class does not declare, so positions written with extra fields
    /// survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBEnterGameRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBEnterGameRequest")]
  public partial class PBEnterGameRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts at "" to match DefaultValue(""), so an empty account is not written, and decoding
    /// never leaves it null.
    /// </summary>
    private string _account = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("account")]
    [global::System.ComponentModel.DefaultValue("")]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }

    private string _language = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("language")]
    [global::System.ComponentModel.DefaultValue("")]
    public string language
    {
      get { return _language; }
      set { _language = value; }
    }

    private uint _gateway_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gateway_id
    {
      get { return _gateway_id; }
      set { _gateway_id = value; }
    }

    /// <summary>
    /// Null until assigned. When set, the whole PBLoginToken is written as field 4 with a length
    /// prefix, and when it is absent the property stays null after decoding.
    /// </summary>
    private PBLoginToken _login_token = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"login_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("login_token", Order = 4)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBLoginToken login_token
    {
      get { return _login_token; }
      set { _login_token = value; }
    }

    /// <summary>
    /// Like login_token, this is null by default and omitted when null, so code reading a decoded
    /// request must check it before use.
    /// </summary>
    private PBClientDeviceInfo _device_info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"device_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("device_info", Order = 5)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBClientDeviceInfo device_info
    {
      get { return _device_info; }
      set { _device_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLoginToken")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBLoginToken")]
  public partial class PBLoginToken : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each token field is an independent uint varint; any field left at 0 is not written, so a
    /// token with every field at 0 encodes as an empty submessage.
    /// </summary>
    private uint _user_addr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_addr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_addr")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_addr
    {
      get { return _user_addr; }
      set { _user_addr = value; }
    }

    private uint _user_key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_key")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_key
    {
      get { return _user_key; }
      set { _user_key = value; }
    }

    private uint _game_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("game_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    private uint _user_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    /// <summary>
    /// char_id is 64-bit while role_id below is 32-bit; moving a value from char_id into a uint
    /// needs an explicit cast, which drops the upper 32 bits.
    /// </summary>
    private ulong _char_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("char_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    private uint _role_id;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Lets a token keep unknown fields when it is copied between the messages that nest it, as
    /// long as the same instance is passed along.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBClientDeviceInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBClientDeviceInfo")]
  public partial class PBClientDeviceInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A string field defaulting to "", so a device with no value sends nothing for tag 1.
    /// </summary>
    private string _mac_addr = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"mac_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("mac_addr")]
    [global::System.ComponentModel.DefaultValue("")]
    public string mac_addr
    {
      get { return _mac_addr; }
      set { _mac_addr = value; }
    }

    /// <summary>
    /// A ulong varint, not a string, so any leading zeros or separators are not kept.
    /// </summary>
    private ulong _phone_no;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"phone_no", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("phone_no")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong phone_no
    {
      get { return _phone_no; }
      set { _phone_no = value; }
    }

    private string _idfa = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"idfa", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("idfa")]
    [global::System.ComponentModel.DefaultValue("")]
    public string idfa
    {
      get { return _idfa; }
      set { _idfa = value; }
    }

    private string _desc = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("desc")]
    [global::System.ComponentModel.DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }

    /// <summary>
    /// A uint varint whose 0 default is omitted, so a client that sends 0 cannot be told apart from
    /// one that never set the field.
    /// </summary>
    private uint _client_type;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"client_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("client_type")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint client_type
    {
      get { return _client_type; }
      set { _client_type = value; }
    }

    /// <summary>
    /// Stored as a single uint varint, so any split into parts has to be packed into one number
    /// before it is assigned.
    /// </summary>
    private uint _app_version;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"app_version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("app_version")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint app_version
    {
      get { return _app_version; }
      set { _app_version = value; }
    }
    /// <summary>
    /// Preserves unknown device fields across a read and rewrite of this object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
