/*
 * Defines a protobuf-net message holding a repeated PBMsgInvSlot list under tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// The slots of the group warehouse.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalStoreItemInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalStoreItemInfo")]
  public class PBMsgImmortalStoreItemInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalStoreItemInfo() {}
    
    /// <summary>
    /// Has no setter, so readers add into this list. Elements are written in list order, each under
    /// key 0A, and an empty list produces zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgInvSlot> _item_list = new global::System.Collections.Generic.List<PBMsgInvSlot>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("item_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgInvSlot> item_list
    {
      get { return _item_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
