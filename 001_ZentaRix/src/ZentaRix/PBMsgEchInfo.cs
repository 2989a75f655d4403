/*
 * Server message that describes one item's enchant state in seven optional fields: two int scores,
 * two nested PBProperties messages, two int costs and an ELastEnchantType value. The scores use
 * tags 1 and 2, the property sets tags 3 and 4, the costs tags 5 and 6 and the enum tag 7. In XML
 * the scalar fields become attributes and the nested messages become ordered elements.
 */
namespace ZentaRix
{
  /// <summary>
  /// Enchant (baptize) state of one item: the current and the offered properties with their
  /// scores, the money and lingqi costs, and which enchant was used last.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEchInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEchInfo")]
  public class PBMsgEchInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgEchInfo() {}
    
    /// <summary>
    /// A signed varint. 0 is not written, so an unset score and a score of 0 decode alike, and a
    /// negative score takes ten bytes.
    /// </summary>
    private int _score_cur;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("score_cur")]
    public int score_cur
    {
      get { return _score_cur; }
      set { _score_cur = value; }
    }
    private int _score_ech;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score_ech", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("score_ech")]
    public int score_ech
    {
      get { return _score_ech; }
      set { _score_ech = value; }
    }
    /// <summary>
    /// Null by default and skipped on write while null, so a receiver must check it before reading
    /// any properties.
    /// </summary>
    private PBProperties _pro_cur = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pro_cur", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("pro_cur", Order = 3)]
    public PBProperties pro_cur
    {
      get { return _pro_cur; }
      set { _pro_cur = value; }
    }
    /// <summary>
    /// Handled the same way as pro_cur, so a message sent without this set decodes with the field
    /// null.
    /// </summary>
    private PBProperties _pro_ech = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pro_ech", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("pro_ech", Order = 4)]
    public PBProperties pro_ech
    {
      get { return _pro_ech; }
      set { _pro_ech = value; }
    }
    /// <summary>
    /// Both costs are signed ints with a default of 0, so a zero cost is never sent and reads back
    /// as 0.
    /// </summary>
    private int _cost_my;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cost_my", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_my")]
    public int cost_my
    {
      get { return _cost_my; }
      set { _cost_my = value; }
    }
    private int _cost_lq;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost_lq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_lq")]
    public int cost_lq
    {
      get { return _cost_lq; }
      set { _cost_lq = value; }
    }
    /// <summary>
    /// Starts at Enchant_Null to match its DefaultValue, so that value is not written and a missing
    /// tag 7 decodes to it. The enum travels as its underlying integer in a varint, so changing the
    /// numbers of its members would change the meaning of values already stored or in flight.
    /// </summary>
    private ELastEnchantType _last_type = ELastEnchantType.Enchant_Null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"last_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ELastEnchantType.Enchant_Null)]
    [global::System.Xml.Serialization.XmlAttribute("last_type")]
    public ELastEnchantType last_type
    {
      get { return _last_type; }
      set { _last_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
