/*
 * Holds two integers, open_count and guild_contri, as a message that both protobuf-net and
 * XmlSerializer can read and write. Each int is an XML attribute and a varint field tagged 1 or 2.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBanquetCost")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBBanquetCost")]
  public class PBBanquetCost : global::ProtoBuf.IExtensible
  {
    public PBBanquetCost() {}
    
    private int _open_count = default(int);
    /// <summary>
    /// The DefaultValue matches the initializer, so a zero is left off the wire and a missing field
    /// reads back as zero. An open_count of 3 is written as the bytes 0x08 0x03.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("open_count")]
    public int open_count
    {
      get { return _open_count; }
      set { _open_count = value; }
    }
    private int _guild_contri = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guild_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_contri")]
    public int guild_contri
    {
      get { return _guild_contri; }
      set { _guild_contri = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
