/*
 * A one-field protobuf reply that holds the state as a plain int under field 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Reply to the CangQiong PK request: the activity state (TCangQiongState) the player is in now.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCangQiongPKResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCangQiongPKResponse")]
  public class PBMsgCangQiongPKResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgCangQiongPKResponse() {}
    
    /// <summary>
    /// The state is stored as an int, not an enum, so any value from the wire is accepted as it
    /// stands. 0 is the default and is not written, so a reply with state 0 arrives with no fields
    /// at all.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
