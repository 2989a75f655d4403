/*
 * One difficulty level of the tower setup, kept in PBClimbTowerCfg.tower_list: its difficulty
 * number, the PBTower entries, and three PBTowerAward lists for first_award, stage_award and
 * award_preview. The lists are independent; nothing here ties an award's layer to a tower's layer
 * or checks that counts match.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBTowerList")]
  public class PBTowerList : global::ProtoBuf.IExtensible
  {
    public PBTowerList() {}

    /// <summary>
    /// The explicit default(int) is the same 0 the other integer fields get implicitly; 0 is
    /// omitted on write.
    /// </summary>
    private int _difficulty = default(int);
    [global::System.Xml.Serialization.XmlAttribute("difficulty")]
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="difficulty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int difficulty
    {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
    /// <summary>
    /// PBTower items keep the order of the field 2 entries on the wire; nothing sorts them by
    /// layer.
    /// </summary>
    private global::System.Collections.Generic.List<PBTower> _tower = new global::System.Collections.Generic.List<PBTower>();
    [global::System.Xml.Serialization.XmlElement("tower", Order=2)]
    [global::ProtoBuf.ProtoMemberAttribute(2, Name="tower", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTower> tower
    {
      get { return _tower; }
      set { _tower = value; }
    }
    /// <summary>
    /// first_award, stage_award and award_preview share the PBTowerAward type but have distinct
    /// field numbers 3, 4 and 5, so entries never mix between the lists.
    /// </summary>
    private global::System.Collections.Generic.List<PBTowerAward> _first_award = new global::System.Collections.Generic.List<PBTowerAward>();
    [global::System.Xml.Serialization.XmlElement("first_award", Order=3)]
    [global::ProtoBuf.ProtoMemberAttribute(3, Name="first_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerAward> first_award
    {
      get { return _first_award; }
      set { _first_award = value; }
    }
    private global::System.Collections.Generic.List<PBTowerAward> _stage_award = new global::System.Collections.Generic.List<PBTowerAward>();
    [global::System.Xml.Serialization.XmlElement("stage_award", Order=4)]
    [global::ProtoBuf.ProtoMemberAttribute(4, Name="stage_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerAward> stage_award
    {
      get { return _stage_award; }
      set { _stage_award = value; }
    }
    /// <summary>
    /// Like the other lists, it starts empty; reading into an object that already holds entries
    /// appends the new ones after them.
    /// </summary>
    private global::System.Collections.Generic.List<PBTowerAward> _award_preview = new global::System.Collections.Generic.List<PBTowerAward>();
    [global::System.Xml.Serialization.XmlElement("award_preview", Order=5)]
    [global::ProtoBuf.ProtoMemberAttribute(5, Name="award_preview", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PBTowerAward> award_preview
    {
      get { return _award_preview; }
      set { _award_preview = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
