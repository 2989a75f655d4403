/*
 * Describes a request to use count items from one bag slot, along with a free text parameter, as a
 * protobuf-net contract with XML attribute mapping. Every field is optional and falls back to its
 * initializer when absent.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to use count items of a bag slot with a text parameter.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemUseExRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemUseExRequest")]
  public class PBMsgItemUseExRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgItemUseExRequest() {}
    
    /// <summary>
    /// A slot or count of 0 equals the default and is never written, so a receiver cannot tell an
    /// explicit 0 from a missing field; both read as 0.
    /// </summary>
    private int _slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count")]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Starts as an empty string, so a request without field 3 still yields a non-null value, and
    /// an empty parameter is left off the wire.
    /// </summary>
    private string _use_param = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("use_param")]
    public string use_param
    {
      get { return _use_param; }
      set { _use_param = value; }
    }
    /// <summary>
    /// Holds wire fields that this class has no member for, so unknown tags survive a read followed
    /// by a re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
