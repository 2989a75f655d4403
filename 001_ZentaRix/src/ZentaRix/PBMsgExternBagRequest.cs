/*
 * Defines a protobuf-net message of two signed ints: bag_type at tag 1 and dest_slot at tag 2.
 * Both are varints, and both are also XML attributes for XmlSerializer.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to open bag slots up to dest_slot in the bag of bag_type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgExternBagRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgExternBagRequest")]
  public class PBMsgExternBagRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgExternBagRequest() {}
    
    /// <summary>
    /// Key byte 08. bag_type 0 is the DefaultValue and is never written, so a receiver reads an
    /// absent field as 0 too.
    /// </summary>
    private int _bag_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("bag_type")]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    /// <summary>
    /// Key byte 10. A dest_slot of 12 is written as 10 0C, and 0 is omitted. Being an int, it may
    /// be negative, which costs ten bytes on the wire.
    /// </summary>
    private int _dest_slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dest_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("dest_slot")]
    public int dest_slot
    {
      get { return _dest_slot; }
      set { _dest_slot = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
