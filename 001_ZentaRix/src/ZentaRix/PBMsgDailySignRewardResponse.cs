/*
 * Server reply to the sign-reward request, laid out like the retroactive and VIP replies:
 * ret_code, id and state under tags 1, 2 and 3.
 */
namespace ZentaRix
{
  /// <summary>
  /// The result of a daily sign-in request: the day's id and its new state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDailySignRewardResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDailySignRewardResponse")]
  public class PBMsgDailySignRewardResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgDailySignRewardResponse() {}
    
    /// <summary>
    /// A field left at its default of 0 is dropped by protobuf-net, so a reply whose three fields
    /// are all 0 serializes to zero bytes.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// An int here although the request's id is uint, so echoing the request id back needs an
    /// explicit conversion.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// An unsigned varint. Assigning it to the int state of PBMsgDailySignStateList needs a cast.
    /// </summary>
    private uint _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("state")]
    public uint state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
