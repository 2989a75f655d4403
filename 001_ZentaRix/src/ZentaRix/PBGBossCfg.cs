/*
 * Groups one boss entry: a dungeon_id and a boss_sheet string, plus lists of PBGBOpenCost,
 * PBGBLevelInfo, PBGBossGrowUp and PBGBAwardPercent rows. PBGuildBossCfg holds a list of these in
 * guild_boss, so the whole tree serializes as nested length-prefixed messages.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBossCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBossCfg")]
  public class PBGBossCfg : global::ProtoBuf.IExtensible
  {
    public PBGBossCfg() {}
    
    /// <summary>
    /// The empty string is both the initializer and the DefaultValue. An empty dungeon_id is not
    /// written, and an absent one reads back as empty rather than null.
    /// </summary>
    private string _dungeon_id = "";
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"dungeon_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("dungeon_id")]
    public string dungeon_id
    {
      get { return _dungeon_id; }
      set { _dungeon_id = value; }
    }
    /// <summary>
    /// All four lists start empty and non-null. Items read from the stream are appended, so merging
    /// into an instance that already has items keeps the old ones.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBOpenCost> _open_cost = new global::System.Collections.Generic.List<PBGBOpenCost>();
    [global::ProtoBuf.ProtoMember(2, Name=@"open_cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("open_cost", Order = 2)]
    public global::System.Collections.Generic.List<PBGBOpenCost> open_cost
    {
      get { return _open_cost; }
      set { _open_cost = value; }
    }
  
    private global::System.Collections.Generic.List<PBGBLevelInfo> _level_info = new global::System.Collections.Generic.List<PBGBLevelInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"level_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("level_info", Order = 3)]
    public global::System.Collections.Generic.List<PBGBLevelInfo> level_info
    {
      get { return _level_info; }
      set { _level_info = value; }
    }
  
    /// <summary>
    /// boss_sheet uses tag 4 and sits between the lists. No member uses tag 5 or 6, so data
    /// carrying those tags lands in the extension object.
    /// </summary>
    private string _boss_sheet = "";
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"boss_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("boss_sheet")]
    public string boss_sheet
    {
      get { return _boss_sheet; }
      set { _boss_sheet = value; }
    }
    private global::System.Collections.Generic.List<PBGBossGrowUp> _creature_grow_up = new global::System.Collections.Generic.List<PBGBossGrowUp>();
    [global::ProtoBuf.ProtoMember(7, Name=@"creature_grow_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("creature_grow_up", Order = 7)]
    public global::System.Collections.Generic.List<PBGBossGrowUp> creature_grow_up
    {
      get { return _creature_grow_up; }
      set { _creature_grow_up = value; }
    }
  
    /// <summary>
    /// XmlSerializer needs Order on every element member once one has it, so any new list here must
    /// also get an Order. The values 2, 3, 7 and 8 follow the protobuf tags.
    /// </summary>
    private global::System.Collections.Generic.List<PBGBAwardPercent> _award_percent = new global::System.Collections.Generic.List<PBGBAwardPercent>();
    [global::ProtoBuf.ProtoMember(8, Name=@"award_percent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("award_percent", Order = 8)]
    public global::System.Collections.Generic.List<PBGBAwardPercent> award_percent
    {
      get { return _award_percent; }
      set { _award_percent = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
