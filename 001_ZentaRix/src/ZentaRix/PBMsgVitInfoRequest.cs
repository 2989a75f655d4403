/*
 * Sends one nested PBMsgSlot as optional tag 1 and nothing else.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks for the vitality state of the item in slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVitInfoRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVitInfoRequest")]
  public class PBMsgVitInfoRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgVitInfoRequest() {}
    
    /// <summary>
    /// Null by default and not written when null, so a request built without setting slot
    /// serializes to zero bytes and the receiver sees slot as null.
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
