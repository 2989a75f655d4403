/*
 * Describes a charge configuration made of two switches, a set of default strings and a list of
 * PBChargeInfo entries. protobuf-net serializes it under tags 1 to 8. XmlSerializer writes the
 * scalars as attributes and the list as repeated charge_list elements. PBChargeConfigResponse
 * carries one of these as charge_conf.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeConf")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeConf")]
  public class PBChargeConf : global::ProtoBuf.IExtensible
  {

    private bool _use_ui;
    /// <summary>
    /// A false use_ui is the DefaultValue, so protobuf-net writes field 1 only when it is true, and
    /// the same holds for open_pay on tag 3.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("use_ui")]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"use_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool use_ui
    {
      get { return _use_ui; }
      set { _use_ui = value; }
    }
    /// <summary>
    /// Starts as string.Empty to match DefaultValue(""), so a new instance serializes none of the
    /// default_* strings, and reading a message without them leaves each empty rather than null.
    /// </summary>
    private string _default_val = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_val")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"default_val", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string default_val
    {
      get { return _default_val; }
      set { _default_val = value; }
    }
    private bool _open_pay;
    [global::System.Xml.Serialization.XmlAttributeAttribute("open_pay")]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"open_pay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool open_pay
    {
      get { return _open_pay; }
      set { _open_pay = value; }
    }
    private string _default_code = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_code")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"default_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string default_code
    {
      get { return _default_code; }
      set { _default_code = value; }
    }
    private string _default_bi_code = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_bi_code")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"default_bi_code", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string default_bi_code
    {
      get { return _default_bi_code; }
      set { _default_bi_code = value; }
    }
    private string _default_fee_name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_fee_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"default_fee_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string default_fee_name
    {
      get { return _default_fee_name; }
      set { _default_fee_name = value; }
    }
    /// <summary>
    /// Created up front so callers can Add entries without a null check. When reading, protobuf-net
    /// appends one PBChargeInfo for each field 7 it meets, and an empty list writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<PBChargeInfo> _charge_list = new global::System.Collections.Generic.List<PBChargeInfo>();
		[global::ProtoBuf.ProtoMember(7, Name=@"charge_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("charge_list", Order = 7)]
    public global::System.Collections.Generic.List<PBChargeInfo> charge_list
    {
      get { return _charge_list; }
      set { _charge_list = value; }
    }
  
    /// <summary>
    /// Declared after the list but keyed by tag 8. protobuf-net matches fields by tag, not by
    /// order, so readers accept this field before or after the charge_list entries.
    /// </summary>
    private string _default_channel_id = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("default_channel_id")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"default_channel_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string default_channel_id
    {
      get { return _default_channel_id; }
      set { _default_channel_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	/// <summary>
	/// Gives protobuf-net the store for fields whose tags this class does not declare, creating it
	/// only when createIfMissing is true, so such fields survive a read followed by a rewrite.
	/// </summary>
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
