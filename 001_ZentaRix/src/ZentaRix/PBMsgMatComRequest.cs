/*
 * Describes a request to combine materials combine_count times using the designer item in
 * designer_slot, with a bind flag, as a protobuf-net contract that also maps to XML. The nested
 * slot is optional and reads back as null, while the count and the flag fall back to 0 and false.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to combine materials combine_count times by the designer item in designer_slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMatComRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMatComRequest")]
  public class PBMsgMatComRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgMatComRequest() {}
    
    /// <summary>
    /// Stays null unless the sender supplies tag 1, so readers must null-check the slot before
    /// using it.
    /// </summary>
    private PBMsgSlot _designer_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"designer_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("designer_slot", Order = 1)]
    public PBMsgSlot designer_slot
    {
      get { return _designer_slot; }
      set { _designer_slot = value; }
    }
    /// <summary>
    /// A count of 0 is the default and is not written, so a missing count and an explicit 0 look
    /// the same to the receiver.
    /// </summary>
    private int _combine_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"combine_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("combine_count")]
    public int combine_count
    {
      get { return _combine_count; }
      set { _combine_count = value; }
    }
    /// <summary>
    /// Encoded as a varint of 0 or 1; false equals the default and is left off the wire.
    /// </summary>
    private bool _is_bind;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_bind")]
    public bool is_bind
    {
      get { return _is_bind; }
      set { _is_bind = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
