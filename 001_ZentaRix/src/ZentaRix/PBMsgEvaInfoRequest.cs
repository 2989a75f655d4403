/*
 * Defines a protobuf-net message whose only field is a nested PBMsgSlot under tag 1, also mapped
 * for XmlSerializer as the element slot.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks for the identify state of the item in slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEvaInfoRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEvaInfoRequest")]
  public class PBMsgEvaInfoRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgEvaInfoRequest() {}
    
    /// <summary>
    /// Null unless set. With slot null the message has no fields and serializes to zero bytes, and
    /// a receiver then sees slot as null.
    /// </summary>
    private PBMsgSlot _slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("slot", Order = 1)]
    public PBMsgSlot slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
