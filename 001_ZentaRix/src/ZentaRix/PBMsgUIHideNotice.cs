/*
 * Pairs a signed func_type with an is_hide flag, which protobuf-net writes as fields 1 and 2 and
 * XmlSerializer writes as attributes.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUIHideNotice")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgUIHideNotice")]
  public class PBMsgUIHideNotice : global::ProtoBuf.IExtensible
  {

    private int _func_type;
    /// <summary>
    /// ZigZag encoded, so negative func_type values stay short. 0 is the DefaultValue and is
    /// omitted.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("func_type")]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"func_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int func_type
    {
      get { return _func_type; }
      set { _func_type = value; }
    }
    private bool _is_hide;
    /// <summary>
    /// Only true is written, since false is the DefaultValue, so a message with no field 2 reads as
    /// false.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("is_hide")]
    [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_hide", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_hide
    {
      get { return _is_hide; }
      set { _is_hide = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
