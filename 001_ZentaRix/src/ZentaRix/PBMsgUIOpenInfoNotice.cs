/*
 * Carries three repeated lists under tags 1 to 3: signed 64-bit ui_state values encoded ZigZag,
 * and unsigned ui_story and ui_guide values encoded as plain varints. XmlSerializer writes each
 * list as repeated elements in Order 1 to 3.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUIOpenInfoNotice")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgUIOpenInfoNotice")]
  public class PBMsgUIOpenInfoNotice : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Declared ahead of the lists here, but it holds fields with undeclared tags just as in the
    /// other message classes; field order in the class has no effect on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each list starts empty rather than null so callers can Add directly. When reading,
    /// protobuf-net appends each occurrence of the tag to the existing list, and an empty list
    /// writes nothing.
    /// </summary>
    private global::System.Collections.Generic.List<long> _ui_state = new global::System.Collections.Generic.List<long>();
		[global::ProtoBuf.ProtoMember(1, Name=@"ui_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.Xml.Serialization.XmlElement("ui_state", Order = 1)]
    public global::System.Collections.Generic.List<long> ui_state
    {
      get { return _ui_state; }
        set { _ui_state = value;}
    }
    private global::System.Collections.Generic.List<uint> _ui_story = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(2, Name=@"ui_story", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("ui_story", Order = 2)]
    public global::System.Collections.Generic.List<uint> ui_story
    {
      get { return _ui_story; }
        set { _ui_story = value;}
    }
    private global::System.Collections.Generic.List<uint> _ui_guide = new global::System.Collections.Generic.List<uint>();
		[global::ProtoBuf.ProtoMember(3, Name=@"ui_guide", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("ui_guide", Order = 3)]
    public global::System.Collections.Generic.List<uint> ui_guide
    {
      get { return _ui_guide; }
        set { _ui_guide = value;}
    }

		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
