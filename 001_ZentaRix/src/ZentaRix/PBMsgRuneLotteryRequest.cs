/*
 * Wraps one optional boolean flag as protobuf tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Draws runes from the rune lottery, once or ten times.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLotteryRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneLotteryRequest")]
  public class PBMsgRuneLotteryRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLotteryRequest() {}
    
    /// <summary>
    /// false is the DefaultValue and is not written, so a single draw sends an empty message and
    /// the receiver reads is_ten as false. true is sent as bytes 0x08 0x01.
    /// </summary>
    private bool _is_ten;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_ten", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_ten")]
    public bool is_ten
    {
      get { return _is_ten; }
      set { _is_ten = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
