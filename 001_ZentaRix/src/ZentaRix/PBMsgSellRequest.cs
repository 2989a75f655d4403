/*
 * Holds a single repeated field of PBMsgSlotQuantity submessages at tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to sell the listed quantities of bag slots.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSellRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgSellRequest")]
  public class PBMsgSellRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgSellRequest() {}
    
    /// <summary>
    /// The list object is readonly and has no setter, so callers fill it with Add. An empty list
    /// serializes to nothing, and duplicate entries are written and read back as separate items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgSlotQuantity> _slot_list = new global::System.Collections.Generic.List<PBMsgSlotQuantity>();
    [global::ProtoBuf.ProtoMember(1, Name=@"slot_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("slot_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgSlotQuantity> slot_list
    {
      get { return _slot_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
