/*
 * Defines messages about a player entering the game and queueing to log in, as classes that
 * protobuf-net and XmlSerializer can both use. PBPlayerEnterGame repeats the account, language and
 * gateway values of PBEnterGameRequest under shifted tags. It adds a player id, a privilege value
 * and a server_list_ip, and it nests the PBLoginToken, PBClientDeviceInfo and PBPosition types
 * from Msg_C2S_Enter.cs. PBAccountInfo and PBLoginPosition are small stand-alone messages. The
 * classes hold values only, with no required call order.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBAccountInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBAccountInfo")]
  public partial class PBAccountInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A uint varint; a privilege of 0 is omitted on the wire and reads back as 0.
    /// </summary>
    private uint _privilege;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"privilege", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("privilege")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint privilege
    {
      get { return _privilege; }
      set { _privilege = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBPlayerEnterGame")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBPlayerEnterGame")]
  public partial class PBPlayerEnterGame : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A 64-bit ulong varint, so it can hold the 64-bit char_id of PBLoginToken without a cast.
    /// </summary>
    private ulong _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }

    /// <summary>
    /// Tag 2 here, whereas account is tag 1 in PBEnterGameRequest, so copying between the two
    /// messages has to go property by property.
    /// </summary>
    private string _account = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("account")]
    [global::System.ComponentModel.DefaultValue("")]
    public string account
    {
      get { return _account; }
      set { _account = value; }
    }

    private string _language = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("language")]
    [global::System.ComponentModel.DefaultValue("")]
    public string language
    {
      get { return _language; }
      set { _language = value; }
    }

    private uint _gateway_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gateway_id
    {
      get { return _gateway_id; }
      set { _gateway_id = value; }
    }

    private uint _privilege;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"privilege", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("privilege")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint privilege
    {
      get { return _privilege; }
      set { _privilege = value; }
    }

    /// <summary>
    /// Nested messages start as null and are written only when set; after decoding, any that were
    /// absent remain null.
    /// </summary>
    private PBLoginToken _login_token = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"login_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("login_token", Order = 6)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBLoginToken login_token
    {
      get { return _login_token; }
      set { _login_token = value; }
    }

    private PBClientDeviceInfo _device_info = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"device_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("device_info", Order = 7)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBClientDeviceInfo device_info
    {
      get { return _device_info; }
      set { _device_info = value; }
    }

    /// <summary>
    /// The type is PBPosition (map, line, dungeon and coordinates), not the PBLoginPosition class
    /// declared below.
    /// </summary>
    private PBPosition _login_position = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"login_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("login_position", Order = 8)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBPosition login_position
    {
      get { return _login_position; }
      set { _login_position = value; }
    }

    /// <summary>
    /// A plain uint varint, so values of 2^28 and above take the full five bytes; this class does
    /// not set how the number is interpreted.
    /// </summary>
    private uint _server_list_ip;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"server_list_ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("server_list_ip")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint server_list_ip
    {
      get { return _server_list_ip; }
      set { _server_list_ip = value; }
    }
    /// <summary>
    /// Keeps unknown fields so that forwarding a decoded PBPlayerEnterGame does not lose them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBLoginPosition")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBLoginPosition")]
  public partial class PBLoginPosition : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ZigZag keeps small negative positions to one byte, for example -2 is encoded as 3.
    /// </summary>
    private int _position;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("position")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }

    /// <summary>
    /// Unlike position, this int uses TwosComplement, so any negative wait costs 10 bytes, while 0
    /// to 127 costs one.
    /// </summary>
    private int _wait_seconds;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wait_seconds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("wait_seconds")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wait_seconds
    {
      get { return _wait_seconds; }
      set { _wait_seconds = value; }
    }
    /// <summary>
    /// Preserves unknown fields across a read and rewrite, like the other classes here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
