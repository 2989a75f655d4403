/*
 * Sends one request as a protobuf-net message that XmlSerializer can also handle: item_slot goes
 * as field 1, a nested message, and vit_slot as field 2, a varint, so vit_slot 2 is the key byte
 * 0x10 then 0x02. Both serializers leave out a member equal to its DefaultValue, so a null slot or
 * a zero vit_slot is absent and the reader keeps its own initial value.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to feed vitality of level vit_slot to the item in item_slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVitRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVitRequest")]
  public class PBMsgVitRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgVitRequest() {}
    
    private PBMsgSlot _item_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item_slot", Order = 1)]
    public PBMsgSlot item_slot
    {
      get { return _item_slot; }
      set { _item_slot = value; }
    }
    private int _vit_slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vit_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("vit_slot")]
    public int vit_slot
    {
      get { return _vit_slot; }
      set { _vit_slot = value; }
    }
    /// <summary>
    /// Stores fields read from the wire that this class does not know, so they go back out on the
    /// next write; it is only created when GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
