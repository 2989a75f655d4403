/*
 * Sits at the top of the guild boss configuration tree. It holds max_count, limit_level and
 * rank_notice integers, plus lists of PBGBossCfg, PBGBNPCAdjust and PBGBOpenCount rows.
 * Deserializing one instance reads every nested boss, level, award and grow-up row in a single
 * pass, because each child list holds complete length-prefixed messages.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBossCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGuildBossCfg")]
  public class PBGuildBossCfg : global::ProtoBuf.IExtensible
  {
    public PBGuildBossCfg() {}
    
    /// <summary>
    /// max_count and limit_level are plain varints that default to zero and are omitted when zero.
    /// Nothing here enforces a range on them.
    /// </summary>
    private int _max_count = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_count")]
    public int max_count
    {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private int _limit_level = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"limit_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("limit_level")]
    public int limit_level
    {
      get { return _limit_level; }
      set { _limit_level = value; }
    }
    /// <summary>
    /// guild_boss uses tag 3. Each PBGBossCfg is written whole as one record, so a large boss entry
    /// enlarges only its own length prefix.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBossCfg> _guild_boss = new global::System.Collections.Generic.List<PBGBossCfg>();
    [global::ProtoBuf.ProtoMember(3, Name=@"guild_boss", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("guild_boss", Order = 3)]
    public global::System.Collections.Generic.List<PBGBossCfg> guild_boss
    {
      get { return _guild_boss; }
      set { _guild_boss = value; }
    }
  
    /// <summary>
    /// npc_adjust uses tag 5 and rank_notice uses tag 6, which leaves tag 4 unused by this class.
    /// Any field 4 in incoming data is kept in the extension object.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBNPCAdjust> _npc_adjust = new global::System.Collections.Generic.List<PBGBNPCAdjust>();
    [global::ProtoBuf.ProtoMember(5, Name=@"npc_adjust", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("npc_adjust", Order = 5)]
    public global::System.Collections.Generic.List<PBGBNPCAdjust> npc_adjust
    {
      get { return _npc_adjust; }
      set { _npc_adjust = value; }
    }
  
    private int _rank_notice = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"rank_notice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("rank_notice")]
    public int rank_notice
    {
      get { return _rank_notice; }
      set { _rank_notice = value; }
    }
    /// <summary>
    /// This list property named open_count holds PBGBOpenCount rows. It is separate from the int
    /// open_count in PBBanquetCost and PBGBOpenCost. Its XML Order of 7 satisfies the element
    /// ordering rule that XmlSerializer enforces.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBOpenCount> _open_count = new global::System.Collections.Generic.List<PBGBOpenCount>();
    [global::ProtoBuf.ProtoMember(7, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("open_count", Order = 7)]
    public global::System.Collections.Generic.List<PBGBOpenCount> open_count
    {
      get { return _open_count; }
      set { _open_count = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
