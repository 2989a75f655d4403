/*
 * Describes a request to use count items of one bag slot through a numeric logic code rather than
 * a text parameter, as a protobuf-net contract that also maps to XML. The three int fields are
 * varint-encoded and are written only when they are non-zero.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to use count items of a bag slot through a special logic code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemUseSpecialRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemUseSpecialRequest")]
  public class PBMsgItemUseSpecialRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemUseSpecialRequest() {}
    
    /// <summary>
    /// Negative values are legal for these int fields, but a negative int is sign-extended on the
    /// wire: -1 takes ten bytes, while 1 takes one.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count")]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// A logic code of 0 is the default and is omitted on write, so the receiver reads 0 both for
    /// an explicit 0 and for a sender that left the field out.
    /// </summary>
    private int _logic_code;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logic_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("logic_code")]
    public int logic_code
    {
      get { return _logic_code; }
      set { _logic_code = value; }
    }
    /// <summary>
    /// Created lazily by protobuf-net only when createIfMissing is true; it keeps unrecognised
    /// fields so they are not lost on a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
