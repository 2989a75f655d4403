/*
 * Defines a protobuf-net message pairing a nested PBMsgSlot (tag 1) with an int oper (tag 2). The
 * same class is also mapped for XmlSerializer, with slot as an element and oper as an attribute.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request for an enchant operation on the item in slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgEchRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgEchRequest")]
  public class PBMsgEchRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgEchRequest() {}
    
    /// <summary>
    /// Stays null unless set. A null slot writes no bytes, and a received message missing tag 1
    /// leaves it null.
    /// </summary>
    private PBMsgSlot _slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("slot", Order = 1)]
    public PBMsgSlot slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// oper 0 matches the DefaultValue and is omitted, so a receiver cannot tell 0 from an absent
    /// field. A negative oper is sign-extended and costs ten varint bytes.
    /// </summary>
    private int _oper;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"oper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("oper")]
    public int oper
    {
      get { return _oper; }
      set { _oper = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
