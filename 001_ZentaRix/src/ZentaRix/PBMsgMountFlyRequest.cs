/*
 * Describes a request carrying one PBMsgFlyType value for changing the ridden mount's flight, as a
 * protobuf-net contract that also maps to XML.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks to change the ridden mount's flight (low or high flight).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountFlyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMountFlyRequest")]
  public class PBMsgMountFlyRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgMountFlyRequest() {}
    
    /// <summary>
    /// The enum's zero value is the declared default, so a request that asks for that value sends
    /// no field at all and the receiver reads that value back.
    /// </summary>
    private PBMsgFlyType _fly_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fly_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBMsgFlyType))]
    [global::System.Xml.Serialization.XmlAttribute("fly_type")]
    public PBMsgFlyType fly_type
    {
      get { return _fly_type; }
      set { _fly_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
