/*
 * Defines a one-field protobuf-net message that carries target_index as an unsigned varint under
 * tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Tells the server the client entered a dynamic place of the map.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEnterDynamicPlaceReport")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEnterDynamicPlaceReport")]
  public class PBMsgEnterDynamicPlaceReport : global::ProtoBuf.IExtensible
  {
    public PBMsgEnterDynamicPlaceReport() {}
    
    /// <summary>
    /// Unsigned varint: 300 is written as key 08 then AC 02, and values up to 127 take a single
    /// byte. 0 is the DefaultValue, so an index of 0 produces an empty message.
    /// </summary>
    private uint _target_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("target_index")]
    public uint target_index
    {
      get { return _target_index; }
      set { _target_index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
