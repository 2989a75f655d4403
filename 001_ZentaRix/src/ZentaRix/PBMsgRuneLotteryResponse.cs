/*
 * Returns a signed next_id and a repeated list of signed integers.
 */
namespace ZentaRix
{
  /// <summary>
  /// Result of a rune lottery: the next lottery slot and the rune item sheets drawn.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLotteryResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneLotteryResponse")]
  public class PBMsgRuneLotteryResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLotteryResponse() {}
    
    /// <summary>
    /// Tag 1 signed varint, omitted when 0.
    /// </summary>
    private int _next_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"next_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("next_id")]
    public int next_id
    {
      get { return _next_id; }
      set { _next_id = value; }
    }
    /// <summary>
    /// Readonly and without a setter, so the list object never changes and deserialization appends
    /// to it. Entries keep stream order and duplicates are kept; with no packed option, each int is
    /// its own tag-2 varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _rune_list = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"rune_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("rune_list", Order = 2)]
    public global::System.Collections.Generic.List<int> rune_list
    {
      get { return _rune_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
