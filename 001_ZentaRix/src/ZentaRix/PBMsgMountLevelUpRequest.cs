/*
 * Describes a feed request as a protobuf-net message: the mount's slot and a repeated list of bag
 * slots whose items the mount consumes. An empty list is sent as no entries at all.
 */
namespace ZentaRix
{
  /// <summary>
  /// Feeds bag items to a mount: the mount's slot and the bag slots of the items it swallows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountLevelUpRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMountLevelUpRequest")]
  public class PBMsgMountLevelUpRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgMountLevelUpRequest() {}
    
    /// <summary>
    /// A slot id of 0 equals the default and is omitted, but it still reads back as 0.
    /// </summary>
    private int _mount_slotid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    /// <summary>
    /// Getter-only, so callers add slots to this list instead of assigning a new one; each entry is
    /// written as its own tag 2 field, in list order.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgSlot> _item_slots = new global::System.Collections.Generic.List<PBMsgSlot>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item_slots", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("item_slots", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgSlot> item_slots
    {
      get { return _item_slots; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
