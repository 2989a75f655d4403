/*
 * Client request that pairs an operation type with a story id, as two optional signed ints under
 * tags 1 and 2.
 */
namespace ZentaRix
{
  /// <summary>
  /// Tells the server what the client does with a dungeon story (cutscene).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonStoryOpRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonStoryOpRequest")]
  public class PBMsgDungeonStoryOpRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgDungeonStoryOpRequest() {}
    
    /// <summary>
    /// 0 equals DefaultValue and is not serialized, so the receiver sees 0 whether it was set or
    /// not. Renaming the property changes neither the protobuf bytes nor the XML attribute name,
    /// since both are fixed in the attributes.
    /// </summary>
    private int _op_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"op_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("op_type")]
    public int op_type
    {
      get { return _op_type; }
      set { _op_type = value; }
    }
    /// <summary>
    /// A signed varint. A story id of 0 is left out on write and reads back as 0.
    /// </summary>
    private int _story_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"story_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("story_id")]
    public int story_id
    {
      get { return _story_id; }
      set { _story_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
