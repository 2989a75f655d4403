/*
 * Describes a drunkery for serialization: its map and point, then repeated lists of wine types,
 * banquet costs and per-level limits. The scalar fields are varints and are skipped on the wire
 * when zero. Each list is written as one length-prefixed entry per element under its own field
 * number, in list order. The lists are created with the object and have no setters, so callers and
 * both serializers fill them by adding elements rather than assigning new lists.
 */
namespace ZentaRix
{
  /// <summary>
  /// Guild drunkery settings: where it stands, the wines, the cost of each banquet and what each
  /// drunkery level allows.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDrunkery")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBDrunkery")]
  public class PBDrunkery : global::ProtoBuf.IExtensible
  {
    public PBDrunkery() {}
    
    private int _mapId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("mapId")]
    public int mapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _pointX;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pointX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("pointX")]
    public int pointX
    {
      get { return _pointX; }
      set { _pointX = value; }
    }
    private int _pointY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pointY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("pointY")]
    public int pointY
    {
      get { return _pointY; }
      set { _pointY = value; }
    }
    /// <summary>
    /// The field is readonly, so protobuf-net appends decoded entries to this list. Deserializing
    /// into an instance that already holds wines therefore merges rather than replaces.
    /// XmlSerializer likewise fills get-only collection properties by calling Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBWineType> _wine_type = new global::System.Collections.Generic.List<PBWineType>();
    [global::ProtoBuf.ProtoMember(4, Name=@"wine_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("wine_type", Order = 4)]
    public global::System.Collections.Generic.List<PBWineType> wine_type
    {
      get { return _wine_type; }
    }
    private readonly global::System.Collections.Generic.List<PBBanquetCost> _banquet_cost = new global::System.Collections.Generic.List<PBBanquetCost>();
    [global::ProtoBuf.ProtoMember(5, Name=@"banquet_cost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("banquet_cost", Order = 5)]
    public global::System.Collections.Generic.List<PBBanquetCost> banquet_cost
    {
      get { return _banquet_cost; }
    }
    /// <summary>
    /// Entries are not indexed or sorted by drunkery_level. A lookup must search the entries for
    /// the level it wants.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBDrunkeryLevel> _level_info = new global::System.Collections.Generic.List<PBDrunkeryLevel>();
    [global::ProtoBuf.ProtoMember(6, Name=@"level_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("level_info", Order = 6)]
    public global::System.Collections.Generic.List<PBDrunkeryLevel> level_info
    {
      get { return _level_info; }
    }
    /// <summary>
    /// Holds fields this contract does not declare, so a message whose sender knows more fields is
    /// written back without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
