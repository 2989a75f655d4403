/*
 * Defines an empty protobuf-net message with no fields of its own, so it serializes to zero bytes.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks how many golden bags can still be opened today.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGoldenBagTimesRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGoldenBagTimesRequest")]
  public class PBMsgGoldenBagTimesRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgGoldenBagTimesRequest() {}
    
    /// <summary>
    /// Keeps fields with unknown tags seen while reading, so they are not lost if the object is
    /// written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
