/*
 * Defines a protobuf-net message of ten optional fields. Fields are laid out in pairs by tag: 2–3
 * hold the _cur and _ech ints, 4–5 the _cur and _ech uints, and 6–7 the _cur and _ech
 * PBProperties. Tag 1 is a nested slot, and tags 8–10 are cost_my, item_sheet and item_count.
 * Every field carries a DefaultValue, so a field left at its default is skipped on write and keeps
 * its initial value on read.
 */
namespace ZentaRix
{
  /// <summary>
  /// Identify (evaluate) state of the item in item_slot: the current and the offered stars,
  /// properties and scores, and the money and item cost of one evaluation.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEvaInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEvaInfo")]
  public class PBMsgEvaInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgEvaInfo() {}
    
    /// <summary>
    /// Null unless filled. A missing tag 1 on receipt leaves it null, so code reading the slot must
    /// check for that first.
    /// </summary>
    private PBMsgSlot _item_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item_slot", Order = 1)]
    public PBMsgSlot item_slot
    {
      get { return _item_slot; }
      set { _item_slot = value; }
    }
    /// <summary>
    /// Signed ints with TwosComplement are written as varints after key 10 (tag 2) or 18 (tag 3). A
    /// negative score is sign-extended to ten bytes, and 0 is omitted.
    /// </summary>
    private int _score_cur;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score_cur", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("score_cur")]
    public int score_cur
    {
      get { return _score_cur; }
      set { _score_cur = value; }
    }
    private int _score_ech;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score_ech", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("score_ech")]
    public int score_ech
    {
      get { return _score_ech; }
      set { _score_ech = value; }
    }
    /// <summary>
    /// Unlike the scores, the star counts are uint, so they cannot go negative. Tag 4 uses key 20
    /// and tag 5 uses key 28, and a star count of 0 is not written.
    /// </summary>
    private uint _pro_cur_star;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pro_cur_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("pro_cur_star")]
    public uint pro_cur_star
    {
      get { return _pro_cur_star; }
      set { _pro_cur_star = value; }
    }
    private uint _pro_ech_star;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pro_ech_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("pro_ech_star")]
    public uint pro_ech_star
    {
      get { return _pro_ech_star; }
      set { _pro_ech_star = value; }
    }
    /// <summary>
    /// Each PBProperties is a length-prefixed sub-message (key 32 for tag 6, 3A for tag 7). A null
    /// value writes nothing, so either side may arrive null.
    /// </summary>
    private PBProperties _sta_pro_cur = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sta_pro_cur", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("sta_pro_cur", Order = 6)]
    public PBProperties sta_pro_cur
    {
      get { return _sta_pro_cur; }
      set { _sta_pro_cur = value; }
    }
    private PBProperties _sta_pro_ech = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sta_pro_ech", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("sta_pro_ech", Order = 7)]
    public PBProperties sta_pro_ech
    {
      get { return _sta_pro_ech; }
      set { _sta_pro_ech = value; }
    }
    /// <summary>
    /// Key byte 40 (field 8, varint). Its XML name cost_my is an attribute, unlike the nested
    /// messages, which are elements with Order equal to their tag.
    /// </summary>
    private int _cost_my;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"cost_my", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_my")]
    public int cost_my
    {
      get { return _cost_my; }
      set { _cost_my = value; }
    }
    /// <summary>
    /// Starts as an empty string, not null, so a fresh object serializes no tag 9. Strings are
    /// length-prefixed UTF-8 under key 4A.
    /// </summary>
    private string _item_sheet = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"item_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("item_sheet")]
    public string item_sheet
    {
      get { return _item_sheet; }
      set { _item_sheet = value; }
    }
    /// <summary>
    /// Key byte 50 (field 10, varint). It is signed, so nothing here stops a negative count, and 0
    /// is omitted like the other defaults.
    /// </summary>
    private int _item_count;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"item_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("item_count")]
    public int item_count
    {
      get { return _item_count; }
      set { _item_count = value; }
    }
    /// <summary>
    /// Holds fields with tags this class does not know, gathered by protobuf-net while reading, so
    /// they are written back out unchanged.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
