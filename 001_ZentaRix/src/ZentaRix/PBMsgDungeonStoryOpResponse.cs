/*
 * Server reply that holds op_type under tag 1, so it shares the operation field's type and tag
 * with its request, and puts ret_code under tag 2.
 */
namespace ZentaRix
{
  /// <summary>
  /// Reply to a story operation: the operation and its result.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonStoryOpResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonStoryOpResponse")]
  public class PBMsgDungeonStoryOpResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgDungeonStoryOpResponse() {}
    
    /// <summary>
    /// Same tag and type as PBMsgDungeonStoryOpRequest.op_type, so the value copies across
    /// unchanged.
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
    /// Dropped on write when 0, and a missing field decodes as 0.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Stores fields the class does not declare, so unknown tags survive a decode followed by a
    /// re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
