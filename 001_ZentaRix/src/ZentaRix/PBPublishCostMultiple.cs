/*
 * Holds one row of cost data as three varint fields of a protobuf-net message, also written as XML
 * attributes. A zero is left out both on the wire and in XML, because each field's DefaultValue is
 * zero.
 */
namespace ZentaRix
{
  /// <summary>
  /// The cost multiple (percent) for publishing a guild building task while the guild's publish
  /// count lies from start_times to end_times.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPublishCostMultiple")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPublishCostMultiple")]
  public class PBPublishCostMultiple : global::ProtoBuf.IExtensible
  {
    public PBPublishCostMultiple() {}
    
    /// <summary>
    /// TwosComplement is a plain varint: small values take one byte, but a negative int takes ten.
    /// </summary>
    private int _start_times;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("start_times")]
    public int start_times
    {
      get { return _start_times; }
      set { _start_times = value; }
    }
    private int _end_times;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("end_times")]
    public int end_times
    {
      get { return _end_times; }
      set { _end_times = value; }
    }
    /// <summary>
    /// Worked example: multiple 150 is written as the key byte 0x18 (field 3, varint) followed by
    /// 0x96 0x01; with start_times 0, only fields 2 and 3 appear, and the reader's start_times
    /// stays 0.
    /// </summary>
    private int _multiple;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("multiple")]
    public int multiple
    {
      get { return _multiple; }
      set { _multiple = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
