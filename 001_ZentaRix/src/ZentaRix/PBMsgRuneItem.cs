/*
 * Pairs a rune slot number with the rune item stored in it, as two optional protobuf fields.
 */
namespace ZentaRix
{
  /// <summary>
  /// One rune set in a rune slot: the slot index and the rune item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneItem")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneItem")]
  public class PBMsgRuneItem : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneItem() {}
    
    /// <summary>
    /// Tag 1 varint; index 0 is the default and is not sent, though it still reads back as 0.
    /// </summary>
    private uint _rune_index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rune_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("rune_index")]
    public uint rune_index
    {
      get { return _rune_index; }
      set { _rune_index = value; }
    }
    /// <summary>
    /// A nested message that stays null until set or received. Null is not written, so a slot sent
    /// without an item reads back with item null, and callers must check it before use.
    /// </summary>
    private PBMsgItem _item = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item", Order = 2)]
    public PBMsgItem item
    {
      get { return _item; }
      set { _item = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
