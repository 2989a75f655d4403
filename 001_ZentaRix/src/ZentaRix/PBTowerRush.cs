/*
 * Settings block for tower rushes, held in PBClimbTowerCfg.tower_rush_info. It gives a rush cost
 * as a sheet string and a number, a cooldown the same way, and a list of per-layer
 * PBTowerRunshInfo entries. Fields 1 to 4 are XML attributes; field 5 is a repeated child element.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerRush")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBTowerRush")]
  public class PBTowerRush : global::ProtoBuf.IExtensible
  {
    public PBTowerRush() {}

    /// <summary>
    /// The sheet name and rush_cost_num are separate fields; this class does not check that both
    /// are set, and either one left at its default is omitted.
    /// </summary>
    private string _rush_cost_sheet = string.Empty;
    [global::System.Xml.Serialization.XmlAttribute("rush_cost_sheet")]
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="rush_cost_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rush_cost_sheet
    {
      get { return _rush_cost_sheet; }
      set { _rush_cost_sheet = value; }
    }
    private int _rush_cost_num;
    [global::System.Xml.Serialization.XmlAttribute("rush_cost_num")]
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="rush_cost_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rush_cost_num
    {
      get { return _rush_cost_num; }
      set { _rush_cost_num = value; }
    }
    /// <summary>
    /// cd_sheet and cd_num follow the same pattern as the cost pair, at field numbers 3 and 4.
    /// </summary>
    private string _cd_sheet = string.Empty;
    [global::System.Xml.Serialization.XmlAttribute("cd_sheet")]
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="cd_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string cd_sheet
    {
      get { return _cd_sheet; }
      set { _cd_sheet = value; }
    }
    private int _cd_num;
    [global::System.Xml.Serialization.XmlAttribute("cd_num")]
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="cd_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cd_num
    {
      get { return _cd_num; }
      set { _cd_num = value; }
    }
    /// <summary>
    /// Starts empty, and decoding appends one PBTowerRunshInfo per field 5 entry in wire order;
    /// there is no lookup by layer here, so finding a layer means scanning the list.
    /// </summary>
    private global::System.Collections.Generic.List<PBTowerRunshInfo> _tower_rush = new global::System.Collections.Generic.List<PBTowerRunshInfo>();
    [global::System.Xml.Serialization.XmlElement("tower_rush", Order=5)]
    [global::ProtoBuf.ProtoMemberAttribute(5, Name="tower_rush", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerRunshInfo> tower_rush
    {
      get { return _tower_rush; }
      set { _tower_rush = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
