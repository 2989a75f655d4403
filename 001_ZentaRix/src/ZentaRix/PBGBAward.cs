/*
 * Pairs a consume_type with a count. PBGBLevelInfo keeps a list of these in luck_award.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBAward")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBAward")]
  public class PBGBAward : global::ProtoBuf.IExtensible
  {
    public PBGBAward() {}
    
    private int _consume_type = default(int);
    /// <summary>
    /// Both fields use plain varint encoding, so negative values take ten bytes each. XML writes
    /// them as attributes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"consume_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("consume_type")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consume_type
    {
      get { return _consume_type; }
      set { _consume_type = value; }
    }
    private int _count = default(int);
    /// <summary>
    /// A count of 300 is written as tag byte 0x10 followed by 0xAC 0x02. A count of 0 is omitted
    /// entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("count")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
