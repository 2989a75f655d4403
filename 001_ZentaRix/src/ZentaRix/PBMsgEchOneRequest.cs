/*
 * Defines one protobuf-net message with two fields: a nested PBMsgSlot under tag 1 and an int
 * ech_type under tag 2. The XML attributes let the same object also pass through XmlSerializer,
 * which needs the public parameterless constructor.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to enchant one property of the item in item_slot, in the way ech_type says.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEchOneRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEchOneRequest")]
  public class PBMsgEchOneRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgEchOneRequest() {}
    
    /// <summary>
    /// Null until set. A null slot is left out of the output, so a reader of a message without tag
    /// 1 gets null here and must check for it.
    /// </summary>
    private PBMsgSlot _item_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item_slot", Order = 1)]
    public PBMsgSlot item_slot
    {
      get { return _item_slot; }
      set { _item_slot = value; }
    }
    /// <summary>
    /// Written as a plain varint after key byte 0x10 (field 2, wire type 0), so ech_type 3 becomes
    /// 10 03. A value of 0 equals the DefaultValue and is not written at all.
    /// </summary>
    private int _ech_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ech_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ech_type")]
    public int ech_type
    {
      get { return _ech_type; }
      set { _ech_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
