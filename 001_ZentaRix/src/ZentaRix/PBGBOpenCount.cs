/*
 * Pairs a guild_level with a count as one entry of PBGuildBossCfg's open_count list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBOpenCount")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBOpenCount")]
  public class PBGBOpenCount : global::ProtoBuf.IExtensible
  {
    public PBGBOpenCount() {}
    
    /// <summary>
    /// Nothing here keeps guild_level unique across the list. Two entries with the same level are
    /// both kept, in the order they were read.
    /// </summary>
    private int _guild_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guild_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_level")]
    public int guild_level
    {
      get { return _guild_level; }
      set { _guild_level = value; }
    }
    /// <summary>
    /// Zero is both the initializer and the DefaultValue for count. It is never written, and it
    /// reads back as zero when absent.
    /// </summary>
    private int _count = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count")]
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
