/*
 * Describes one entry of PBChargeConf.charge_list. It holds an unsigned id, the signed ints
 * blue_diamond, rmb, number and tag, a set of strings, and two optional nested messages,
 * PBChargeBuy and PBChargeGift. protobuf-net maps the members to tags 1 to 18. XmlSerializer
 * writes the scalars and strings as attributes and the two nested messages as child elements with
 * Order 14 and 15. Every scalar and string carries a DefaultValue equal to its starting value, so
 * a freshly built entry writes only the members changed from zero or empty.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeInfo")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeInfo")]
  public class PBChargeInfo : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// id uses plain varint encoding because it is unsigned: 1 takes one byte and 300 takes two.
    /// </summary>
    private uint _id;
    [global::System.Xml.Serialization.XmlAttributeAttribute("id")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _blue_diamond;
    /// <summary>
    /// blue_diamond, rmb, number and tag are signed ints encoded ZigZag, so a value of -2 writes as
    /// 3 in one byte instead of ten, and 0 is omitted.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("blue_diamond")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"blue_diamond", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int blue_diamond
    {
      get { return _blue_diamond; }
      set { _blue_diamond = value; }
    }
    private int _rmb;
    [global::System.Xml.Serialization.XmlAttributeAttribute("rmb")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rmb", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int rmb
    {
      get { return _rmb; }
      set { _rmb = value; }
    }
    /// <summary>
    /// info and the other strings start as string.Empty rather than null, so code that reads them
    /// after parsing a message without those fields gets an empty string.
    /// </summary>
    private string _info = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("info")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    private string _doudou = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("doudou")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"doudou", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string doudou
    {
      get { return _doudou; }
      set { _doudou = value; }
    }
    private string _sheet_name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("sheet_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sheet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sheet_name
    {
      get { return _sheet_name; }
      set { _sheet_name = value; }
    }
    private int _number;
    [global::System.Xml.Serialization.XmlAttributeAttribute("number")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// This tag is independent of PBChargeGift.tag; each is serialized inside its own message at
    /// its own tag number, 8 here and 4 there.
    /// </summary>
    private int _tag;
    [global::System.Xml.Serialization.XmlAttributeAttribute("tag")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    /// <summary>
    /// Tags 9 to 13 hold per-entry strings whose names echo PBChargeConf's default_code,
    /// default_bi_code and default_fee_name. The entry's values and the conf's defaults are
    /// separate fields, and nothing here falls back from one to the other.
    /// </summary>
    private string _attach_code = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("attach_code")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"attach_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string attach_code
    {
      get { return _attach_code; }
      set { _attach_code = value; }
    }
    private string _name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _code = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("code")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string code
    {
      get { return _code; }
      set { _code = value; }
    }
    private string _bi_code = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("bi_code")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"bi_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bi_code
    {
      get { return _bi_code; }
      set { _bi_code = value; }
    }
    private string _fee_name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("fee_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"fee_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string fee_name
    {
      get { return _fee_name; }
      set { _fee_name = value; }
    }
    /// <summary>
    /// Optional nested message at tag 14. A null charge_buy is skipped on write and stays null on
    /// read when the tag is absent, so callers must null-check it.
    /// </summary>
    private PBChargeBuy _charge_buy;
    [global::System.Xml.Serialization.XmlElement("charge_buy", Order = 14)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"charge_buy", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBChargeBuy charge_buy
    {
      get { return _charge_buy; }
      set { _charge_buy = value; }
    }
    /// <summary>
    /// The same rule applies to charge_gift at tag 15, and an entry may carry both nested messages,
    /// either one or neither.
    /// </summary>
    private PBChargeGift _charge_gift;
    [global::System.Xml.Serialization.XmlElement("charge_gift", Order = 15)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"charge_gift", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBChargeGift charge_gift
    {
      get { return _charge_gift; }
      set { _charge_gift = value; }
    }
    /// <summary>
    /// Tags 16 to 18 are strings declared after the nested messages. Their numbers, not their place
    /// in the class, identify them on the wire, so renumbering any of them breaks compatibility
    /// with existing senders.
    /// </summary>
    private string _ch_id = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("ch_id")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ch_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ch_id
    {
      get { return _ch_id; }
      set { _ch_id = value; }
    }
    /// <summary>
    /// This icon_name at tag 17 and PBChargeGift.icon_name at tag 5 are distinct fields in distinct
    /// messages.
    /// </summary>
    private string _icon_name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("icon_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"icon_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon_name
    {
      get { return _icon_name; }
      set { _icon_name = value; }
    }
    private string _charge_desc = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("charge_desc")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"charge_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string charge_desc
    {
      get { return _charge_desc; }
      set { _charge_desc = value; }
    }
    /// <summary>
    /// Holds fields with tags this class does not declare, so an entry that is read and written
    /// back keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
