/*
 * Client request with one unsigned day id under tag 1, asking for that day's sign-in reward.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request for the reward of one day of the monthly sign-in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDailySignRewardRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDailySignRewardRequest")]
  public class PBMsgDailySignRewardRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgDailySignRewardRequest() {}
    
    /// <summary>
    /// An unsigned varint. 0 is the DefaultValue and is not written, so a request for id 0 arrives
    /// with no fields and still decodes to 0.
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
