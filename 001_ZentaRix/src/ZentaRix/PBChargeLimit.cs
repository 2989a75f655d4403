/*
 * Carries one signed limit_time as protobuf-net field 1 with ZigZag encoding and as an XML
 * limit_time attribute.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeLimit")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeLimit")]
  public class PBChargeLimit : global::ProtoBuf.IExtensible
  {

    private int _limit_time;
    /// <summary>
    /// 0 equals the DefaultValue and is not written, while a negative limit_time such as -1 still
    /// encodes in one byte as 1.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("limit_time")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"limit_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int limit_time
    {
      get { return _limit_time; }
      set { _limit_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
