/*
 * Holds a single integer, max_killed, as a protobuf and XML message.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGiveBackCond")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGiveBackCond")]
  public class PBGiveBackCond : global::ProtoBuf.IExtensible
  {
    public PBGiveBackCond() {}
    
    /// <summary>
    /// Zero is the default and is not written, so an instance with max_killed 0 serializes to an
    /// empty message. A value of 5 becomes the bytes 0x08 0x05.
    /// </summary>
    private int _max_killed = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"max_killed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("max_killed")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int max_killed
    {
      get { return _max_killed; }
      set { _max_killed = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
