/*
 * Describes one row of PBGBossCfg's level_info list: a guild level range, three NPC level values,
 * a list of PBGBAward entries and two contribution amounts. Scalars are varint fields that XML
 * writes as attributes. luck_award is a repeated nested message that XML writes as child elements.
 * Nothing in the class relates the values to each other, so any range or ordering is up to the
 * code that reads them.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBLevelInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBLevelInfo")]
  public class PBGBLevelInfo : global::ProtoBuf.IExtensible
  {
    public PBGBLevelInfo() {}
    
    /// <summary>
    /// guild_level_start and guild_level_end are stored as given. A start greater than the end is
    /// accepted and serialized unchanged.
    /// </summary>
    private int _guild_level_start = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guild_level_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_level_start")]
    public int guild_level_start
    {
      get { return _guild_level_start; }
      set { _guild_level_start = value; }
    }
    private int _guild_level_end = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guild_level_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_level_end")]
    public int guild_level_end
    {
      get { return _guild_level_end; }
      set { _guild_level_end = value; }
    }
    /// <summary>
    /// min_npc_level, max_npc_level and base_npc_level likewise carry no checks between them. Each
    /// is written only when non-zero.
    /// </summary>
    private int _min_npc_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"min_npc_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("min_npc_level")]
    public int min_npc_level
    {
      get { return _min_npc_level; }
      set { _min_npc_level = value; }
    }
    private int _max_npc_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"max_npc_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_npc_level")]
    public int max_npc_level
    {
      get { return _max_npc_level; }
      set { _max_npc_level = value; }
    }
    private int _base_npc_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"base_npc_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("base_npc_level")]
    public int base_npc_level
    {
      get { return _base_npc_level; }
      set { _base_npc_level = value; }
    }
    /// <summary>
    /// Each award is written as a separate record that starts with tag byte 0x32 (field 6, wire
    /// type 2) and a length, so two awards produce two such records. On reading, awards are added
    /// to the existing list, which starts empty.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBAward> _luck_award = new global::System.Collections.Generic.List<PBGBAward>();
    [global::ProtoBuf.ProtoMember(6, Name=@"luck_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("luck_award", Order = 6)]
    public global::System.Collections.Generic.List<PBGBAward> luck_award
    {
      get { return _luck_award; }
      set { _luck_award = value; }
    }
  
    /// <summary>
    /// guild_contribution and min_guild_contribution use tags 7 and 8, after the list. protobuf-net
    /// matches fields by tag, so the order in which they arrive does not matter.
    /// </summary>
    private int _guild_contribution = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"guild_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("guild_contribution")]
    public int guild_contribution
    {
      get { return _guild_contribution; }
      set { _guild_contribution = value; }
    }
    private int _min_guild_contribution = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"min_guild_contribution", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("min_guild_contribution")]
    public int min_guild_contribution
    {
      get { return _min_guild_contribution; }
      set { _min_guild_contribution = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
