/*
 * Client request naming a designer item slot and a second slot for the legacy, plus a legacy state
 * and a bind flag. Both slots are nested PBMsgSlot messages under tags 1 and 2, while the state
 * and the flag are scalars under tags 3 and 4.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to combine an item by a designer (recipe) item, optionally taking over the legacy of
  /// another item.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCombineRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCombineRequest")]
  public class PBMsgCombineRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgCombineRequest() {}
    
    /// <summary>
    /// Null by default, and protobuf-net writes nothing for a null message field. A receiver must
    /// test for null rather than expect an empty slot.
    /// </summary>
    private PBMsgSlot _designer_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"designer_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("designer_slot", Order = 1)]
    public PBMsgSlot designer_slot
    {
      get { return _designer_slot; }
      set { _designer_slot = value; }
    }
    /// <summary>
    /// Leaving this null keeps the legacy slot off the wire entirely, and decoding then gives null
    /// again.
    /// </summary>
    private PBMsgSlot _legacy_slot = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"legacy_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("legacy_slot", Order = 2)]
    public PBMsgSlot legacy_slot
    {
      get { return _legacy_slot; }
      set { _legacy_slot = value; }
    }
    /// <summary>
    /// Encoded as a signed varint. A value of 0 equals DefaultValue and is not written, so an unset
    /// state and state 0 look the same to the receiver.
    /// </summary>
    private int _legacy_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"legacy_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("legacy_state")]
    public int legacy_state
    {
      get { return _legacy_state; }
      set { _legacy_state = value; }
    }
    /// <summary>
    /// false is the default and is not serialized, so only true ever appears on the wire.
    /// </summary>
    private bool _is_bind;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_bind", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_bind")]
    public bool is_bind
    {
      get { return _is_bind; }
      set { _is_bind = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
