/*
 * Defines a protobuf-net message carrying a repeated list of int slot numbers under tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to dismantle the items in the listed bag slots.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemDisRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemDisRequest")]
  public class PBMsgItemDisRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemDisRequest() {}
    
    /// <summary>
    /// Not packed, so each entry gets its own key: slots 3 and 5 are written as 08 03 08 05. With
    /// no setter, readers add to this list, and an empty list sends nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _slot_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"slot_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("slot_list", Order = 1)]
    public global::System.Collections.Generic.List<int> slot_list
    {
      get { return _slot_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
