/*
 * Reports an unsigned ui_story together with an unsigned save_flag. protobuf-net writes both as
 * plain varints under tags 1 and 2, and XmlSerializer writes them as attributes.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUIStoryReport")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="PBMsgUIStoryReport")]
  public class PBMsgUIStoryReport : global::ProtoBuf.IExtensible
  {

    private uint _ui_story;
    /// <summary>
    /// 0 is the DefaultValue for ui_story, so a zero story is not sent and reads back as 0.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("ui_story")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ui_story", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint ui_story
    {
      get { return _ui_story; }
      set { _ui_story = value; }
    }
    private uint _save_flag;
    /// <summary>
    /// save_flag follows the same rule, and any nonzero value up to uint.MaxValue takes one to five
    /// bytes.
    /// </summary>
    [global::System.Xml.Serialization.XmlAttributeAttribute("save_flag")]
    [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"save_flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint save_flag
    {
      get { return _save_flag; }
      set { _save_flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
		#region ProtoBuf Implementation
	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
	{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	#endregion
	}
	
}
