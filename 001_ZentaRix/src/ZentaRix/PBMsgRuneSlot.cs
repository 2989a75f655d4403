/*
 * Groups an open-slot count with a list of PBMsgRuneItem entries, each of which names its own slot
 * index.
 */
namespace ZentaRix
{
  /// <summary>
  /// The runes a mount carries: how many rune slots are open and the rune in each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneSlot")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneSlot")]
  public class PBMsgRuneSlot : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneSlot() {}
    
    /// <summary>
    /// Unsigned; nothing in this class ties it to the number of entries in rune_item, so the list
    /// may hold fewer items than there are open slots.
    /// </summary>
    private uint _open_slot_num;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open_slot_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("open_slot_num")]
    public uint open_slot_num
    {
      get { return _open_slot_num; }
      set { _open_slot_num = value; }
    }
    /// <summary>
    /// Readonly list with no setter; deserialization appends each tag-2 submessage in stream order,
    /// and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgRuneItem> _rune_item = new global::System.Collections.Generic.List<PBMsgRuneItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rune_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rune_item", Order = 2)]
    public global::System.Collections.Generic.List<PBMsgRuneItem> rune_item
    {
      get { return _rune_item; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
