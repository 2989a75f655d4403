/*
 * Tower-rush data contracts that protobuf-net serializes and XmlSerializer can also map. Each
 * request class declares no members, so it serializes to an empty payload and only its type tells
 * the receiver what is asked. Each response carries a ZigZag-encoded ret_code in field 1. The
 * state response adds five more ZigZag integers in fields 2 to 6. Every class keeps wire fields it
 * does not declare in a lazily created extension object, so those fields survive a read-then-write
 * round trip.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTowerRushStateResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTowerRushStateResponse")]
  public class PBMsgTowerRushStateResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each field starts at 0 to match the DefaultValue on its property. protobuf-net omits a
    /// non-required member whose value equals its DefaultValue, so a 0 is never written, and a
    /// reader that finds the field absent also sees 0.
    /// </summary>
    private int _ret_code = default(int);
    private int _rush_state = default(int);
    private int _rush_cd = default(int);
    private int _cur_layer = default(int);
    private int _max_layer = default(int);
    private int _client_layer = default(int);
    /// <summary>
    /// Holds wire fields this contract does not declare. It stays null until protobuf-net requests
    /// it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public PBMsgTowerRushStateResponse()
    {
    }

    /// <summary>
    /// ZigZag maps signed values to small unsigned varints: 0→0, -1→1, 1→2, -2→3. A negative
    /// ret_code therefore costs one byte, not the ten a plain varint would need for a negative int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }

    /// <summary>
    /// The wire layout depends on the field numbers 1 to 6, not on the property names. Renaming a
    /// property keeps decoding intact, but renumbering or reusing a number breaks it against peers
    /// built with the old numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rush_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("rush_state")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rush_state
    {
      get { return this._rush_state; }
      set { this._rush_state = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rush_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("rush_cd")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rush_cd
    {
      get { return this._rush_cd; }
      set { this._rush_cd = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cur_layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("cur_layer")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_layer
    {
      get { return this._cur_layer; }
      set { this._cur_layer = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("max_layer")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_layer
    {
      get { return this._max_layer; }
      set { this._max_layer = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"client_layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("client_layer")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int client_layer
    {
      get { return this._client_layer; }
      set { this._client_layer = value; }
    }
    /// <summary>
    /// This is an explicit IExtensible implementation that protobuf-net calls to read or store
    /// unknown fields. Passing the field by ref lets Extensible create the object on first use and
    /// store it back into extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// The class has no members, so with no extension data it serializes to zero bytes and the
  /// message type alone carries the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTowerRushClearCDRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTowerRushClearCDRequest")]
  public class PBMsgTowerRushClearCDRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public PBMsgTowerRushClearCDRequest()
    {
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTowerRushClearCDResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTowerRushClearCDResponse")]
  public class PBMsgTowerRushClearCDResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// ret_code uses the same field number and ZigZag format as in the other responses in this
    /// file, so any of these responses' bytes decode to the same ret_code when read as another.
    /// </summary>
    private int _ret_code = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    public PBMsgTowerRushClearCDResponse()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// This request has the same empty shape as PBMsgTowerRushClearCDRequest. The two can be told
  /// apart only by the contract type the receiver expects, not by their bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTowerRushCancalRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTowerRushCancalRequest")]
  public class PBMsgTowerRushCancalRequest : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public PBMsgTowerRushCancalRequest()
    {
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTowerRushCancalResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTowerRushCancalResponse")]
  public class PBMsgTowerRushCancalResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only ret_code is declared. An unset or zero value leaves the serialized response empty, and
    /// it decodes back to 0.
    /// </summary>
    private int _ret_code = default(int);
    private global::ProtoBuf.IExtension extensionObject;
    public PBMsgTowerRushCancalResponse()
    {
    }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return this._ret_code; }
      set { this._ret_code = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
