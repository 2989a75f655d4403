/*
 * Defines a protobuf-net message of four optional fields. Two ulong ids sit at tags 1 and 2, and
 * the int slot and count sit at tags 3 and 4. All are varints, and each is an XML attribute, so
 * XmlSerializer sees them as attributes of one element. Any field left at 0 is skipped on write,
 * so the receiver cannot tell an unset id or count from an explicit 0.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to give count items of a group warehouse slot to a member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalStoreGiveOutRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalStoreGiveOutRequest")]
  public class PBMsgImmortalStoreGiveOutRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalStoreGiveOutRequest() {}
    
    /// <summary>
    /// Unsigned 64-bit varint after key 08, one to ten bytes depending on size.
    /// </summary>
    private ulong _operatorId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"operatorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("operatorId")]
    public ulong operatorId
    {
      get { return _operatorId; }
      set { _operatorId = value; }
    }
    /// <summary>
    /// Key byte 10. It is separate from operatorId, and the code puts no rule on the two being
    /// equal or different.
    /// </summary>
    private ulong _memberId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"memberId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("memberId")]
    public ulong memberId
    {
      get { return _memberId; }
      set { _memberId = value; }
    }
    /// <summary>
    /// The slot here is a plain int (key 18), unlike the PBMsgSlot sub-message used by other
    /// requests.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// Key byte 20. A count of 7 is written as 20 07. Negative counts are allowed by the type and
    /// take ten bytes.
    /// </summary>
    private int _count;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count")]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
