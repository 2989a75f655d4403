/*
 * Describes a request for the quarter card gift that has no fields of its own, so it serializes to
 * an empty payload unless it carries extension data.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks for the gift of the quarter card.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgQuarterGiftRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgQuarterGiftRequest")]
  public class PBMsgQuarterGiftRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgQuarterGiftRequest() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
