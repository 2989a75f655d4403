/*
 * Reports a single unsigned ui_guide value, which protobuf-net serializes as field 1 in plain
 * varint form and XmlSerializer writes as a ui_guide attribute.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUIGuideReport")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgUIGuideReport")]
  public class PBMsgUIGuideReport : global::ProtoBuf.IExtensible
  {

    private uint _ui_guide;
    /// <summary>
    /// A ui_guide of 0 is the DefaultValue, so it is omitted and a reader cannot tell it from a
    /// missing field.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("ui_guide")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ui_guide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ui_guide
    {
      get { return _ui_guide; }
      set { _ui_guide = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
