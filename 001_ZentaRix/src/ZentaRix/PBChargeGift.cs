/*
 * Describes a gift attached to a charge entry: a PBMsgItemQuantity, a signed limit and tag, and
 * three strings for description, icon and mail id. PBChargeInfo holds it as charge_gift at tag 15,
 * and protobuf-net serializes its own members under tags 1 to 6.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeGift")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeGift")]
  public class PBChargeGift : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// A nested message that is null by default and is then not written, so readers must check it
    /// before use.
    /// </summary>
    private PBMsgItemQuantity _gift_quantity;
    [global::System.Xml.Serialization.XmlElement("gift_quantity", Order = 1)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gift_quantity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBMsgItemQuantity gift_quantity
    {
      get { return _gift_quantity; }
      set { _gift_quantity = value; }
    }
    private int _limit;
    /// <summary>
    /// Signed and ZigZag encoded like tag, so a negative limit still costs few bytes. A limit of 0
    /// matches the DefaultValue and is omitted.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("limit")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"limit", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int limit
    {
      get { return _limit; }
      set { _limit = value; }
    }
    /// <summary>
    /// desc, icon_name and mail_id start as string.Empty, matching DefaultValue(""), so unset
    /// strings are omitted and read back empty, not null.
    /// </summary>
    private string _desc = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("desc")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    private int _tag;
    [global::System.Xml.Serialization.XmlAttributeAttribute("tag")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int tag
    {
      get { return _tag; }
      set { _tag = value; }
    }
    private string _icon_name = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("icon_name")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string icon_name
    {
      get { return _icon_name; }
      set { _icon_name = value; }
    }
    private string _mail_id = string.Empty;
    [global::System.Xml.Serialization.XmlAttributeAttribute("mail_id")]
    [global::System.ComponentModel.DefaultValueAttribute("")]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mail_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string mail_id
    {
      get { return _mail_id; }
      set { _mail_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	/// <summary>
	/// The extension store stays null until protobuf-net asks for it with createIfMissing true,
	/// which happens when it reads a field whose tag is not 1 to 6.
	/// </summary>
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
