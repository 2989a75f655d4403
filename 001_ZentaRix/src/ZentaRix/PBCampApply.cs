/*
 * Defines a protocol-buffer message with a signed integer apply_cost under tag 1 and an unsigned
 * apply_time under tag 2, both optional and both written as varints.
 */
namespace ZentaRix
{
  /// <summary>
  /// A camp's sign-up bid: the amount bid and when it was made.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCampApply")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCampApply")]
  public class PBCampApply : global::ProtoBuf.IExtensible
  {
    public PBCampApply() {}
    
    /// <summary>
    /// Without an initializer the field starts at 0, which is also its DefaultValue, so a cost of
    /// zero is not written.
    /// </summary>
    private int _apply_cost;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"apply_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("apply_cost")]
    public int apply_cost
    {
      get { return _apply_cost; }
      set { _apply_cost = value; }
    }
    /// <summary>
    /// Unsigned and written as a varint: values up to 127 take one byte, and the largest uint takes
    /// five.
    /// </summary>
    private uint _apply_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"apply_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("apply_time")]
    public uint apply_time
    {
      get { return _apply_time; }
      set { _apply_time = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags for round trips.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
