/*
 * Carries one unsigned char_id as protobuf-net field 1, written as a plain varint, and as an XML
 * char_id attribute.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChargeConfigRequest")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBChargeConfigRequest")]
  public class PBChargeConfigRequest : global::ProtoBuf.IExtensible
  {

    private ulong _char_id;
    /// <summary>
    /// A char_id of 0 equals the DefaultValue, so it is left off the wire and reads back as 0.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("char_id")]
    [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
