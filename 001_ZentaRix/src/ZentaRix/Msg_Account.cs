/*
 * Defines plain data classes that protobuf-net and XmlSerializer can both read and write, for an
 * authentication reply and a gateway-selection request and reply. Each class only stores values
 * behind get/set properties. The ProtoMember tag on each property, not its name or position in the
 * file, decides how it is encoded. PBGameUserAuthResponse holds a repeated list of
 * PBGameRoleSummary entries. PBSelectGameGatewayResponse nests a PBLoginToken, which is declared
 * in Msg_C2S_Enter.cs, so any change to that class changes this reply as well. No state is shared
 * between instances, and no call order is required.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBGameUserAuthResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGameUserAuthResponse")]
  public partial class PBGameUserAuthResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The int uses TwosComplement, which is a plain varint: a value of 0 matches the DefaultValue
    /// and is not written, and a negative code is sign-extended to 64 bits, so it takes 10 bytes on
    /// the wire.
    /// </summary>
    private int _result_code;
    /// <summary>
    /// Tag 1 identifies this field on the wire, so renaming the property keeps old data readable,
    /// but changing the number or reusing it for another field does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("result_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }

    /// <summary>
    /// A uint varint uses 7 bits per byte: 100 fits in one byte, and 300 takes two (0xAC 0x02), up
    /// to five bytes for the largest values.
    /// </summary>
    private uint _game_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("game_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    private uint _user_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    /// <summary>
    /// Starting at "" makes the field match its DefaultValue(""), so a new object and a decoded
    /// message that lacked field 4 both read as an empty string rather than null, and an empty
    /// string is skipped when writing.
    /// </summary>
    private string _user_name = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("user_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }

    /// <summary>
    /// Tag 5 is a length-prefixed UTF-8 string, so its size on the wire grows with the text and has
    /// no fixed limit here.
    /// </summary>
    private string _cp_ret_msg = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"cp_ret_msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("cp_ret_msg")]
    [global::System.ComponentModel.DefaultValue("")]
    public string cp_ret_msg
    {
      get { return _cp_ret_msg; }
      set { _cp_ret_msg = value; }
    }

    private uint _timestamp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("timestamp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }

    /// <summary>
    /// The same token appears as tag 5 in PBSelectGameGatewayRequest, so copying it between the two
    /// messages is done through the property, never by reusing raw bytes.
    /// </summary>
    private string _game_token = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("game_token")]
    [global::System.ComponentModel.DefaultValue("")]
    public string game_token
    {
      get { return _game_token; }
      set { _game_token = value; }
    }

    /// <summary>
    /// The list is created up front, so callers can Add without a null check, and decoding fills
    /// this instance's list. Each entry is written as its own length-delimited field 8 in list
    /// order, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<PBGameRoleSummary> _role_list = new global::System.Collections.Generic.List<PBGameRoleSummary>();
    /// <summary>
    /// There is no IsRequired or DefaultValue here because a repeated field has neither. XmlElement
    /// with Order 8 makes the roles child elements, while every scalar above becomes an XML
    /// attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name = @"role_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("role_list", Order = 8)]
    public global::System.Collections.Generic.List<PBGameRoleSummary> role_list
    {
      get { return _role_list; }
      set { _role_list = value; }
    }

    /// <summary>
    /// Holds any fields whose tags this class does not declare, so a message read and written again
    /// keeps them instead of dropping them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member used by protobuf-net; Extensible.GetExtensionObject creates the
    /// store in extensionObject only when createIfMissing is true, and otherwise leaves it unset.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBGameRoleSummary")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGameRoleSummary")]
  public partial class PBGameRoleSummary : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Tag numbers restart at 1 in every class, so gateway_id here and gateway_id in
    /// PBSelectGameGatewayRequest share the number only by choice; neither depends on the other.
    /// </summary>
    private uint _gateway_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gateway_id
    {
      get { return _gateway_id; }
      set { _gateway_id = value; }
    }

    private uint _role_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    private string _role_name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("role_name")]
    [global::System.ComponentModel.DefaultValue("")]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }

    private uint _role_level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"role_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_level")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_level
    {
      get { return _role_level; }
      set { _role_level = value; }
    }

    private uint _role_gender;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"role_gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_gender")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_gender
    {
      get { return _role_gender; }
      set { _role_gender = value; }
    }

    private uint _role_occupation;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"role_occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_occupation")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_occupation
    {
      get { return _role_occupation; }
      set { _role_occupation = value; }
    }

    /// <summary>
    /// Being a 32-bit uint, this field holds at most 4294967295; a wider value must be narrowed
    /// before it is assigned.
    /// </summary>
    private uint _role_create_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"role_create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("role_create_time")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint role_create_time
    {
      get { return _role_create_time; }
      set { _role_create_time = value; }
    }
    /// <summary>
    /// Each class keeps its own unknown-field store; nested roles preserve their unknown fields
    /// separately from the outer response.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSelectGameGatewayRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSelectGameGatewayRequest")]
  public partial class PBSelectGameGatewayRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The request reuses the scalar fields of the auth response, but under different tags
    /// (timestamp is 4 here and 6 there), so the two encodings are not interchangeable.
    /// </summary>
    private uint _gateway_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("gateway_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gateway_id
    {
      get { return _gateway_id; }
      set { _gateway_id = value; }
    }

    private uint _game_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("game_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint game_id
    {
      get { return _game_id; }
      set { _game_id = value; }
    }

    private uint _user_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("user_id")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private uint _timestamp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("timestamp")]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }

    private string _game_token = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlAttribute("game_token")]
    [global::System.ComponentModel.DefaultValue("")]
    public string game_token
    {
      get { return _game_token; }
      set { _game_token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBSelectGameGatewayResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBSelectGameGatewayResponse")]
  public partial class PBSelectGameGatewayResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// As in the auth response, a result_code of 0 is omitted on the wire and reads back as 0.
    /// </summary>
    private int _result_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("result_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result_code
    {
      get { return _result_code; }
      set { _result_code = value; }
    }

    /// <summary>
    /// A nested message that starts as null and is written only when set; if field 2 is absent the
    /// property stays null after decoding, so readers must check it before use.
    /// </summary>
    private PBLoginToken _login_token = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"login_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("login_token", Order = 2)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBLoginToken login_token
    {
      get { return _login_token; }
      set { _login_token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
