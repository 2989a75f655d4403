/*
 * Award record for one layer: an integer layer, a list of PBTowerAwardItem entries and an integer
 * recommond_battle, at field numbers 1 to 3. PBTowerList uses it in three separate lists.
 */
namespace ZentaRix
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerAward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBTowerAward")]
  public class PBTowerAward : global::ProtoBuf.IExtensible
  {
    public PBTowerAward() {}

    private int _layer;
    [global::System.Xml.Serialization.XmlAttribute("layer")]
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int layer
    {
      get { return _layer; }
      set { _layer = value; }
    }
    /// <summary>
    /// Starts empty so decoded field 2 items are appended in wire order; in XML each item is a
    /// child award element, while the two integers are attributes.
    /// </summary>
    private global::System.Collections.Generic.List<PBTowerAwardItem> _award = new global::System.Collections.Generic.List<PBTowerAwardItem>();
    [global::System.Xml.Serialization.XmlElement("award", Order=2)]
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerAwardItem> award
    {
      get { return _award; }
      set { _award = value; }
    }
    /// <summary>
    /// ZigZag integer; 0 is both the default and the skipped value, so an award with no
    /// recommond_battle reads back as 0.
    /// </summary>
    private int _recommond_battle;
    [global::System.Xml.Serialization.XmlAttribute("recommond_battle")]
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="recommond_battle", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int recommond_battle
    {
      get { return _recommond_battle; }
      set { _recommond_battle = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
