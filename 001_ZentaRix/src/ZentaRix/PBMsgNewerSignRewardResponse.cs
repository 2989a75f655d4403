/*
 * Describes the reply to a newcomer sign-in reward request, with a signed return code and an
 * unsigned reward state, both optional varints that read back as 0 when absent.
 */
namespace ZentaRix
{
  /// <summary>
  /// The result of a newer sign-in reward request and the new reward state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNewerSignRewardResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgNewerSignRewardResponse")]
  public class PBMsgNewerSignRewardResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgNewerSignRewardResponse() {}
    
    /// <summary>
    /// A code of 0 is not written; a negative code such as -2 is sign-extended and takes ten bytes.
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
    /// Unsigned, so it stays compact on the wire; for example, a state of 5 takes one byte.
    /// </summary>
    private uint _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
