/*
 * Describes a request for a level reward, identified by an unsigned id, as a protobuf-net contract
 * that also maps to XML.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request for the reward of a level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgLevelRewardRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgLevelRewardRequest")]
  public class PBMsgLevelRewardRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgLevelRewardRequest() {}
    
    /// <summary>
    /// The uint is written as a plain varint and never sign-extended; an id of 0 equals the default
    /// and is not sent.
    /// </summary>
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
