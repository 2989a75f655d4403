/*
 * Pairs an open_count with a guild_money amount as one entry of PBGBossCfg's open_cost list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBOpenCost")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBOpenCost")]
  public class PBGBOpenCost : global::ProtoBuf.IExtensible
  {
    public PBGBOpenCost() {}
    
    /// <summary>
    /// Tags, not property names, identify these fields on the wire. Renaming a property keeps old
    /// data readable, but changing the number 1 or 2 does not.
    /// </summary>
    private int _open_count = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("open_count")]
    public int open_count
    {
      get { return _open_count; }
      set { _open_count = value; }
    }
    /// <summary>
    /// A guild_money of 1000 is written as 0x10 0xE8 0x07: the tag byte, then a two-byte varint.
    /// </summary>
    private int _guild_money = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guild_money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_money")]
    public int guild_money
    {
      get { return _guild_money; }
      set { _guild_money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
