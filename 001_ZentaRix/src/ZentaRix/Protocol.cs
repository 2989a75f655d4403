/*
 * Declares protobuf-net message contracts for a client-server protocol: a device and graphics
 * capability report, account registration, passport generation, and game user authentication
 * requests and responses. Each class is a set of properties over private fields and has no logic
 * of its own. The serializer drives it: it calls the public parameterless constructor, lets the
 * field initializers set empty-string, zero and false defaults, then assigns each property whose
 * tag number appears in the input. The same types also map to XmlSerializer, with each property
 * written as an XML attribute. Each class keeps an extension object where the protobuf reader
 * stores fields with unknown tags, so those fields are written back out when the message is
 * serialized again.
 */
namespace ZentaRix {

/// <summary>
/// Client hardware and capability report with 32 optional fields tagged 1 through 32, with no gaps.
/// Only tag numbers and values travel in the binary form; the Name strings feed schema output and
/// XML. Renaming a C# property therefore keeps the binary layout, while renumbering a tag stops
/// readers built against the old number from finding the value.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBClientSystemInfo")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBClientSystemInfo")]
public class PBClientSystemInfo : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// XmlSerializer needs a public parameterless constructor. protobuf-net also creates instances
  /// through it here, because the contract does not ask to skip constructors, so the field
  /// initializers below always run before any input is applied.
  /// </summary>
  public PBClientSystemInfo() {}
  
  /// <summary>
  /// Starts as an empty string rather than null, so a message read without tag 1 still yields ""
  /// and callers can read the property without a null check. The setter stores null unchecked, and
  /// the getter then returns that null.
  /// </summary>
  private string _device_model = string.Empty;

  /// <summary>
  /// With IsRequired false and a DefaultValue of "", the serializer omits this field when it equals
  /// the default, so an empty model and a missing one look the same to the receiver. Strings use
  /// wire type 2: "abc" encodes as key 0x0A ((1 &lt;&lt; 3) | 2), length 0x03, then the UTF-8 bytes
  /// 61 62 63.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"device_model", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("device_model")]
  [global::System.ComponentModel.DefaultValue("")]
  public string device_model
  {
    get { return _device_model; }
    set { _device_model = value; }
  }
  /// <summary>
  /// Same pattern as device_model on tag 2: the key byte is 0x12 ((2 &lt;&lt; 3) | 2), followed by
  /// a length and UTF-8 bytes, and an empty name is never written.
  /// </summary>
  private string _device_name = string.Empty;

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"device_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("device_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string device_name
  {
    get { return _device_name; }
    set { _device_name = value; }
  }
  /// <summary>
  /// Defaults to zero, the same value the DefaultValue attribute names, so a device_type of 0 is
  /// never written and reads back as 0 from the initializer.
  /// </summary>
  private int _device_type = default(int);

  /// <summary>
  /// TwosComplement writes the int as a plain varint. For example, 5 encodes as key 0x18 ((3
  /// &lt;&lt; 3) | 0) then 0x05. A negative value such as -1 is sign-extended to 64 bits and costs
  /// ten bytes.
  /// </summary>
  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"device_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("device_type")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int device_type
  {
    get { return _device_type; }
    set { _device_type = value; }
  }
  private string _device_unique_identifier = string.Empty;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"device_unique_identifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("device_unique_identifier")]
  [global::System.ComponentModel.DefaultValue("")]
  public string device_unique_identifier
  {
    get { return _device_unique_identifier; }
    set { _device_unique_identifier = value; }
  }
  /// <summary>
  /// Numeric graphics identifiers are held as signed ints under TwosComplement, so they follow the
  /// same rules as device_type: 0 is omitted, small positive values cost one byte after the key,
  /// and negatives cost ten.
  /// </summary>
  private int _graphics_device_id = default(int);

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"graphics_device_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_device_id")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int graphics_device_id
  {
    get { return _graphics_device_id; }
    set { _graphics_device_id = value; }
  }
  private string _graphics_device_name = string.Empty;

  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"graphics_device_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_device_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string graphics_device_name
  {
    get { return _graphics_device_name; }
    set { _graphics_device_name = value; }
  }
  private string _graphics_device_vendor = string.Empty;

  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"graphics_device_vendor", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_device_vendor")]
  [global::System.ComponentModel.DefaultValue("")]
  public string graphics_device_vendor
  {
    get { return _graphics_device_vendor; }
    set { _graphics_device_vendor = value; }
  }
  private int _graphics_device_vendor_id = default(int);

  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"graphics_device_vendor_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_device_vendor_id")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int graphics_device_vendor_id
  {
    get { return _graphics_device_vendor_id; }
    set { _graphics_device_vendor_id = value; }
  }
  private string _graphics_device_version = string.Empty;

  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"graphics_device_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_device_version")]
  [global::System.ComponentModel.DefaultValue("")]
  public string graphics_device_version
  {
    get { return _graphics_device_version; }
    set { _graphics_device_version = value; }
  }
  /// <summary>
  /// Held as a 32-bit signed int, so the reported size, in whatever unit the sender fills in, must
  /// not exceed 2147483647. A zero is left out of the output and reads back as zero.
  /// </summary>
  private int _graphics_memory_size = default(int);

  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"graphics_memory_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_memory_size")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int graphics_memory_size
  {
    get { return _graphics_memory_size; }
    set { _graphics_memory_size = value; }
  }
  private int _graphics_pixel_fillrate = default(int);

  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"graphics_pixel_fillrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_pixel_fillrate")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int graphics_pixel_fillrate
  {
    get { return _graphics_pixel_fillrate; }
    set { _graphics_pixel_fillrate = value; }
  }
  private int _graphics_shader_level = default(int);

  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"graphics_shader_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("graphics_shader_level")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int graphics_shader_level
  {
    get { return _graphics_shader_level; }
    set { _graphics_shader_level = value; }
  }
  private int _max_texture_size = default(int);

  [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"max_texture_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("max_texture_size")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int max_texture_size
  {
    get { return _max_texture_size; }
    set { _max_texture_size = value; }
  }
  /// <summary>
  /// An int rather than a bool, so it can carry more than two states. As with every int here, only
  /// a nonzero value reaches the wire.
  /// </summary>
  private int _npot_support = default(int);

  [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"npot_support", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("npot_support")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int npot_support
  {
    get { return _npot_support; }
    set { _npot_support = value; }
  }
  /// <summary>
  /// Free-text string on tag 15, with no length or format check in the setter; the key is the
  /// single byte 0x7A ((15 &lt;&lt; 3) | 2).
  /// </summary>
  private string _operating_system = string.Empty;

  [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"operating_system", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("operating_system")]
  [global::System.ComponentModel.DefaultValue("")]
  public string operating_system
  {
    get { return _operating_system; }
    set { _operating_system = value; }
  }
  private int _processor_count = default(int);

  /// <summary>
  /// From tag 16 on, the field key no longer fits in one byte: (16 &lt;&lt; 3) | 0 = 128 encodes as
  /// the varint 0x80 0x01. Each present value in fields 16 to 32 therefore costs one extra byte.
  /// </summary>
  [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"processor_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("processor_count")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int processor_count
  {
    get { return _processor_count; }
    set { _processor_count = value; }
  }
  private string _processor_type = string.Empty;

  [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"processor_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("processor_type")]
  [global::System.ComponentModel.DefaultValue("")]
  public string processor_type
  {
    get { return _processor_type; }
    set { _processor_type = value; }
  }
  /// <summary>
  /// Count held as a signed int; nothing here bounds it, so any int the sender assigns is encoded
  /// as is.
  /// </summary>
  private int _supported_render_target_count = default(int);

  [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"supported_render_target_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supported_render_target_count")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int supported_render_target_count
  {
    get { return _supported_render_target_count; }
    set { _supported_render_target_count = value; }
  }
  private bool _supports_3d_textures = default(bool);

  /// <summary>
  /// Bools are sent as varint 0 or 1 under tag 19, whose key (19 &lt;&lt; 3) | 0 = 152 takes two
  /// bytes, 0x98 0x01. True is then written as 0x01; false matches the default and is left out
  /// entirely.
  /// </summary>
  [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"supports_3d_textures", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_3d_textures")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_3d_textures
  {
    get { return _supports_3d_textures; }
    set { _supports_3d_textures = value; }
  }
  private bool _supports_accelerometer = default(bool);

  [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"supports_accelerometer", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_accelerometer")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_accelerometer
  {
    get { return _supports_accelerometer; }
    set { _supports_accelerometer = value; }
  }
  private bool _supports_compute_shaders = default(bool);

  [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"supports_compute_shaders", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_compute_shaders")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_compute_shaders
  {
    get { return _supports_compute_shaders; }
    set { _supports_compute_shaders = value; }
  }
  private bool _supports_gyroscope = default(bool);

  [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"supports_gyroscope", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_gyroscope")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_gyroscope
  {
    get { return _supports_gyroscope; }
    set { _supports_gyroscope = value; }
  }
  private bool _supports_image_effects = default(bool);

  [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"supports_image_effects", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_image_effects")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_image_effects
  {
    get { return _supports_image_effects; }
    set { _supports_image_effects = value; }
  }
  private bool _supports_instancing = default(bool);

  [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"supports_instancing", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_instancing")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_instancing
  {
    get { return _supports_instancing; }
    set { _supports_instancing = value; }
  }
  private bool _supports_location_service = default(bool);

  [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"supports_location_service", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_location_service")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_location_service
  {
    get { return _supports_location_service; }
    set { _supports_location_service = value; }
  }
  private bool _supports_render_textures = default(bool);

  [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"supports_render_textures", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_render_textures")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_render_textures
  {
    get { return _supports_render_textures; }
    set { _supports_render_textures = value; }
  }
  private bool _supports_render_to_cubemap = default(bool);

  [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"supports_render_to_cubemap", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_render_to_cubemap")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_render_to_cubemap
  {
    get { return _supports_render_to_cubemap; }
    set { _supports_render_to_cubemap = value; }
  }
  private bool _supports_shadows = default(bool);

  [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"supports_shadows", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_shadows")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_shadows
  {
    get { return _supports_shadows; }
    set { _supports_shadows = value; }
  }
  /// <summary>
  /// Unlike the neighbouring supports_* members, this one is an int rather than a bool, so it can
  /// carry values other than 0 and 1. It is encoded as a signed varint, and 0 is omitted as the
  /// default.
  /// </summary>
  private int _supports_stencil = default(int);

  [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"supports_stencil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_stencil")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int supports_stencil
  {
    get { return _supports_stencil; }
    set { _supports_stencil = value; }
  }
  private bool _supports_vertex_programs = default(bool);

  [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"supports_vertex_programs", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_vertex_programs")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_vertex_programs
  {
    get { return _supports_vertex_programs; }
    set { _supports_vertex_programs = value; }
  }
  private bool _supports_vibration = default(bool);

  [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"supports_vibration", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("supports_vibration")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool supports_vibration
  {
    get { return _supports_vibration; }
    set { _supports_vibration = value; }
  }
  private int _system_memory_size = default(int);

  /// <summary>
  /// Highest tag in the class: key (32 &lt;&lt; 3) | 0 = 256 encodes as 0x80 0x02. A new field
  /// added after it would need tag 33 or above to avoid colliding with an existing number.
  /// </summary>
  [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"system_memory_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("system_memory_size")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int system_memory_size
  {
    get { return _system_memory_size; }
    set { _system_memory_size = value; }
  }
  /// <summary>
  /// Holds, lazily, the buffer of fields read with tags this class does not declare. It stays null
  /// until the reader meets such a field or a caller asks for it to be created.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  /// <summary>
  /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
  /// The shared Extensible helper takes the field by ref, so when createIfMissing is true and
  /// nothing is stored yet it can allocate a new extension and keep it in the field.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Account registration request with six optional fields: five strings and the client address as an
/// unsigned number. The setters store every value exactly as given, with no trimming, validation or
/// transformation.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBRegisterAccountRequest")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBRegisterAccountRequest")]
public class PBRegisterAccountRequest : global::ProtoBuf.IExtensible
{
  public PBRegisterAccountRequest() {}
  
  /// <summary>
  /// Account name on tag 1, defaulting to ""; an empty account name is indistinguishable on the
  /// wire from one that was never set.
  /// </summary>
  private string _account = string.Empty;

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("account")]
  [global::System.ComponentModel.DefaultValue("")]
  public string account
  {
    get { return _account; }
    set { _account = value; }
  }
  /// <summary>
  /// Password string on tag 2, held and serialized like any other string field, as its length
  /// followed by its UTF-8 bytes.
  /// </summary>
  private string _password = string.Empty;

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("password")]
  [global::System.ComponentModel.DefaultValue("")]
  public string password
  {
    get { return _password; }
    set { _password = value; }
  }
  /// <summary>
  /// The address is carried as a single unsigned 32-bit number rather than text. TwosComplement on
  /// a uint gives a plain varint, so 4294967295 takes five bytes (FF FF FF FF 0F), and 0 is omitted
  /// as the default.
  /// </summary>
  private uint _user_ip = default(uint);

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_ip")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint user_ip
  {
    get { return _user_ip; }
    set { _user_ip = value; }
  }
  /// <summary>
  /// id_number, real_name and email_addr are plain free-text strings on tags 4 to 6 with no checks.
  /// Each one is written only when it is non-empty.
  /// </summary>
  private string _id_number = string.Empty;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id_number", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("id_number")]
  [global::System.ComponentModel.DefaultValue("")]
  public string id_number
  {
    get { return _id_number; }
    set { _id_number = value; }
  }
  private string _real_name = string.Empty;

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"real_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("real_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string real_name
  {
    get { return _real_name; }
    set { _real_name = value; }
  }
  private string _email_addr = string.Empty;

  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"email_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("email_addr")]
  [global::System.ComponentModel.DefaultValue("")]
  public string email_addr
  {
    get { return _email_addr; }
    set { _email_addr = value; }
  }
  /// <summary>
  /// Same role as in PBClientSystemInfo: each contract class keeps its own extension buffer for
  /// unknown tags.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Reply to a registration request that carries only a numeric outcome.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBRegisterAccountResponse")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBRegisterAccountResponse")]
public class PBRegisterAccountResponse : global::ProtoBuf.IExtensible
{
  public PBRegisterAccountResponse() {}
  
  /// <summary>
  /// Because 0 equals the default, a result_code of 0 is not sent, and an empty message decodes to
  /// 0. The value 0 and a reply with no result therefore cannot be told apart on the wire.
  /// </summary>
  private int _result_code = default(int);

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("result_code")]
  [global::System.ComponentModel.DefaultValue(default(int))]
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
/// Passport generation request: a user name plus the client address as an unsigned number, on tags
/// 1 and 2.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBGeneratePassportRequest")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGeneratePassportRequest")]
public class PBGeneratePassportRequest : global::ProtoBuf.IExtensible
{
  public PBGeneratePassportRequest() {}
  
  /// <summary>
  /// Sent only when non-empty. The key byte is 0x0A, as for every string on tag 1.
  /// </summary>
  private string _user_name = string.Empty;

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string user_name
  {
    get { return _user_name; }
    set { _user_name = value; }
  }
  private uint _user_ip = default(uint);

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_ip")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint user_ip
  {
    get { return _user_ip; }
    set { _user_ip = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Passport generation reply. It returns a user name and password together with two separate status
/// fields: result_code as a signed int and is_success as an unsigned int. Nothing in the class ties
/// these two fields to each other.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBGeneratePassportResponse")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGeneratePassportResponse")]
public class PBGeneratePassportResponse : global::ProtoBuf.IExtensible
{
  public PBGeneratePassportResponse() {}
  
  private string _user_name = string.Empty;

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string user_name
  {
    get { return _user_name; }
    set { _user_name = value; }
  }
  /// <summary>
  /// Returned password on tag 2, key 0x12. An empty value is omitted, so a reader sees "" from the
  /// initializer.
  /// </summary>
  private string _password = string.Empty;

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("password")]
  [global::System.ComponentModel.DefaultValue("")]
  public string password
  {
    get { return _password; }
    set { _password = value; }
  }
  private int _result_code = default(int);

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"result_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("result_code")]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int result_code
  {
    get { return _result_code; }
    set { _result_code = value; }
  }
  /// <summary>
  /// An unsigned integer rather than a bool, so it can hold any value up to 4294967295. Since 0
  /// equals the default and is omitted, a missing field reads as 0.
  /// </summary>
  private uint _is_success = default(uint);

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_success", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("is_success")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint is_success
  {
    get { return _is_success; }
    set { _is_success = value; }
  }
  /// <summary>
  /// String on tag 5, key 0x2A, handled like the other strings: it defaults to "" and is dropped
  /// from the output when empty.
  /// </summary>
  private string _pad = string.Empty;

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pad", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("pad")]
  [global::System.ComponentModel.DefaultValue("")]
  public string pad
  {
    get { return _pad; }
    set { _pad = value; }
  }
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Game user authentication request with twelve optional fields: game, gateway, address and
/// client-type numbers as uints; user name, password, token and version strings; three device
/// identifier strings; and one flag.
/// </summary>
[global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"PBGameUserAuthRequest")]
[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBGameUserAuthRequest")]
public class PBGameUserAuthRequest : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Parameterless constructor used by both serializers before any field from the input is
  /// assigned.
  /// </summary>
  public PBGameUserAuthRequest() {}
  
  /// <summary>
  /// Unsigned varint on tag 1. A game_id of 0 is never written, so the receiver cannot distinguish
  /// 0 from an unset id.
  /// </summary>
  private uint _game_id = default(uint);

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("game_id")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint game_id
  {
    get { return _game_id; }
    set { _game_id = value; }
  }
  private string _user_name = string.Empty;

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_name")]
  [global::System.ComponentModel.DefaultValue("")]
  public string user_name
  {
    get { return _user_name; }
    set { _user_name = value; }
  }
  /// <summary>
  /// Plain string on tag 3, stored unchanged by the setter.
  /// </summary>
  private string _password = string.Empty;

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"password", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("password")]
  [global::System.ComponentModel.DefaultValue("")]
  public string password
  {
    get { return _password; }
    set { _password = value; }
  }
  /// <summary>
  /// Token string sent alongside user_name and password. The class marks none of the three as
  /// required, so a message may carry the token alone, the credentials alone, or both.
  /// </summary>
  private string _cp_token = string.Empty;

  [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cp_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("cp_token")]
  [global::System.ComponentModel.DefaultValue("")]
  public string cp_token
  {
    get { return _cp_token; }
    set { _cp_token = value; }
  }
  /// <summary>
  /// Unsigned number on tag 5. Like the other uints it costs one byte after the key for values
  /// under 128, for example 100 becomes 0x28 0x64.
  /// </summary>
  private uint _gateway_id = default(uint);

  [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gateway_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("gateway_id")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint gateway_id
  {
    get { return _gateway_id; }
    set { _gateway_id = value; }
  }
  /// <summary>
  /// Same unsigned 32-bit address encoding as in the registration and passport requests, on tag 6
  /// here.
  /// </summary>
  private uint _user_ip = default(uint);

  [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"user_ip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("user_ip")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint user_ip
  {
    get { return _user_ip; }
    set { _user_ip = value; }
  }
  /// <summary>
  /// Unsigned number whose meaning is not defined in this class; 0 is not written.
  /// </summary>
  private uint _client_type = default(uint);

  [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"client_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("client_type")]
  [global::System.ComponentModel.DefaultValue(default(uint))]
  public uint client_type
  {
    get { return _client_type; }
    set { _client_type = value; }
  }
  /// <summary>
  /// Version text on tag 8; it is only sent when non-empty.
  /// </summary>
  private string _sdk_version = string.Empty;

  [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"sdk_version", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("sdk_version")]
  [global::System.ComponentModel.DefaultValue("")]
  public string sdk_version
  {
    get { return _sdk_version; }
    set { _sdk_version = value; }
  }
  /// <summary>
  /// adid, udid and idfa are three independent device identifier strings on tags 9 to 11. Each is
  /// sent only when non-empty, so a client that fills in one of them leaves the others at "".
  /// </summary>
  private string _adid = string.Empty;

  [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"adid", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("adid")]
  [global::System.ComponentModel.DefaultValue("")]
  public string adid
  {
    get { return _adid; }
    set { _adid = value; }
  }
  private string _udid = string.Empty;

  [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"udid", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("udid")]
  [global::System.ComponentModel.DefaultValue("")]
  public string udid
  {
    get { return _udid; }
    set { _udid = value; }
  }
  private string _idfa = string.Empty;

  [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"idfa", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("idfa")]
  [global::System.ComponentModel.DefaultValue("")]
  public string idfa
  {
    get { return _idfa; }
    set { _idfa = value; }
  }
  /// <summary>
  /// Flag on tag 12, with key (12 &lt;&lt; 3) | 0 = 96 (0x60). Only true is written, as 0x60 0x01;
  /// false leaves the field out.
  /// </summary>
  private bool _get_role_info = default(bool);

  [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"get_role_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.Xml.Serialization.XmlAttributeAttribute("get_role_info")]
  [global::System.ComponentModel.DefaultValue(default(bool))]
  public bool get_role_info
  {
    get { return _get_role_info; }
    set { _get_role_info = value; }
  }
  /// <summary>
  /// Extension buffer for unknown tags, kept per instance like the one in each class above.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

}
