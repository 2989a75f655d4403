/*
 * Defines a protobuf-net message with a single uint times under tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// How many golden bags can still be opened today.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGoldenBagTimesResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGoldenBagTimesResponse")]
  public class PBMsgGoldenBagTimesResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgGoldenBagTimesResponse() {}
    
    /// <summary>
    /// Varint after key 08. A times of 0 is the DefaultValue and is not written, so a zero count
    /// arrives as an empty message and reads back as 0.
    /// </summary>
    private uint _times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("times")]
    public uint times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
