/*
 * Pairs a guild_level with a creature_level as one entry of PBGBossCfg's creature_grow_up list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBossGrowUp")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBossGrowUp")]
  public class PBGBossGrowUp : global::ProtoBuf.IExtensible
  {
    public PBGBossGrowUp() {}
    
    /// <summary>
    /// Each level is a varint, so values up to 127 take one byte after the tag, while 128 takes two
    /// (0x80 0x01).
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
    /// A creature_level of 0 equals the default and is omitted. A reader cannot tell that apart
    /// from a row that never set the value.
    /// </summary>
    private int _creature_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"creature_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("creature_level")]
    public int creature_level
    {
      get { return _creature_level; }
      set { _creature_level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
