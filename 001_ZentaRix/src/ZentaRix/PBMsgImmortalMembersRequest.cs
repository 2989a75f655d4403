/*
 * Defines an empty protobuf-net message with no declared fields, so it is zero bytes on the wire.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks for the members of the immortal group.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalMembersRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalMembersRequest")]
  public class PBMsgImmortalMembersRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalMembersRequest() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
