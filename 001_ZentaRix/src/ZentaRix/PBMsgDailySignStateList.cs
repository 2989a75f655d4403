/*
 * Holds one id and state pair as a protobuf-net message with two optional int fields under tags 1
 * and 2.
 */
namespace ZentaRix
{
  /// <summary>
  /// The sign-in state of one day of the month, by its id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDailySignStateList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDailySignStateList")]
  public class PBMsgDailySignStateList : global::ProtoBuf.IExtensible
  {
    public PBMsgDailySignStateList() {}
    
    /// <summary>
    /// A signed varint. An id of 0 is not written, so an entry for id 0 carries only its state on
    /// the wire.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// An int, while the sign-in responses report state as uint, so a value above int.MaxValue from
    /// those replies would not fit here.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("state")]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
