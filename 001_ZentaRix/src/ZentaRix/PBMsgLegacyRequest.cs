/*
 * Describes a request that names two slots, old_item and new_item, each as a nested PBMsgSlot
 * message, for passing a legacy from one item to the other. Both slots are optional on the wire
 * and read back as null when absent.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to pass the legacy of old_item on to new_item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgLegacyRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgLegacyRequest")]
  public class PBMsgLegacyRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgLegacyRequest() {}
    
    /// <summary>
    /// Null is the default, so an unset slot is not written, and a reader must check for null
    /// before using either slot.
    /// </summary>
    private PBMsgSlot _old_item = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"old_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("old_item", Order = 1)]
    public PBMsgSlot old_item
    {
      get { return _old_item; }
      set { _old_item = value; }
    }
    /// <summary>
    /// Serialized as its own length-prefixed message under tag 2, so changes inside PBMsgSlot do
    /// not move this tag.
    /// </summary>
    private PBMsgSlot _new_item = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("new_item", Order = 2)]
    public PBMsgSlot new_item
    {
      get { return _new_item; }
      set { _new_item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
