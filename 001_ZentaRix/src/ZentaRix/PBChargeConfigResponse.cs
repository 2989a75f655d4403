/*
 * Pairs a signed ret_code and an unsigned char_id with an optional PBChargeConf, which in turn
 * holds the charge_list of PBChargeInfo entries. protobuf-net writes the three under tags 1 to 3.
 * XmlSerializer writes the numbers as attributes and charge_conf as a child element.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeConfigResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeConfigResponse")]
  public class PBChargeConfigResponse : global::ProtoBuf.IExtensible
  {

    private int _ret_code;
    /// <summary>
    /// ZigZag keeps negative codes short: -1 encodes as 1 and 1 as 2, each in one byte, where two's
    /// complement would spend ten bytes on -1.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private ulong _char_id;
    [global::System.Xml.Serialization.XmlAttributeAttribute("char_id")]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }
    /// <summary>
    /// Null until assigned. A null charge_conf is not written, so a reader of a message without tag
    /// 3 must expect null here.
    /// </summary>
    private PBChargeConf _charge_conf;
    [global::System.Xml.Serialization.XmlElement("charge_conf", Order = 3)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"charge_conf", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public PBChargeConf charge_conf
    {
      get { return _charge_conf; }
      set { _charge_conf = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
