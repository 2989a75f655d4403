/*
 * Root of the tower configuration: a list of PBTowerList entries plus one optional PBTowerRush
 * block. protobuf-net reads and writes them as field numbers 1 and 2, and XmlSerializer reads and
 * writes them as child elements.
 */
namespace ZentaRix
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBClimbTowerCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBClimbTowerCfg")]
  public class PBClimbTowerCfg : global::ProtoBuf.IExtensible
  {
    public PBClimbTowerCfg() {}
    /// <summary>
    /// Begins empty rather than null, so decoding appends each field 1 entry here, and merging into
    /// a used object adds to its old entries.
    /// </summary>
    private global::System.Collections.Generic.List<PBTowerList> _tower_list = new global::System.Collections.Generic.List<PBTowerList>();
    [global::System.Xml.Serialization.XmlElement("tower_list", Order=1)]
    [global::ProtoBuf.ProtoMemberAttribute(1, Name="tower_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerList> tower_list
    {
      get { return _tower_list; }
      set { _tower_list = value; }
    }
    /// <summary>
    /// Stays null when field 2 is absent, so readers must check it before use.
    /// </summary>
    private PBTowerRush _tower_rush_info = null;
    [global::System.Xml.Serialization.XmlElement("tower_rush_info", Order=2)]
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="tower_rush_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public PBTowerRush tower_rush_info
    {
      get { return _tower_rush_info; }
      set { _tower_rush_info = value; }
    }
    /// <summary>
    /// Keeps fields with unknown numbers so they survive a read and rewrite; protobuf-net creates
    /// it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
