/*
 * Returns a preview as four optional scalar fields: a signed result code and three unsigned
 * values. Each zero value is skipped when writing, so a response whose values are all 0 can arrive
 * as an empty message and still parses into an instance with all four at 0.
 */
namespace ZentaRix
{
  /// <summary>
  /// The preview of a rune upgrade: result code, the rune it would become, its exp and the cost.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLevelUpQueryResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneLevelUpQueryResponse")]
  public class PBMsgRuneLevelUpQueryResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLevelUpQueryResponse() {}
    
    /// <summary>
    /// Signed, so negative codes are representable, each taking ten varint bytes; the meaning of
    /// each code is not defined in this class.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Unsigned sheet identifier sent as tag 2 with key byte 0x10; a value of 0 is
    /// indistinguishable from one that was not sent.
    /// </summary>
    private uint _next_rune_sheetid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"next_rune_sheetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("next_rune_sheetid")]
    public uint next_rune_sheetid
    {
      get { return _next_rune_sheetid; }
      set { _next_rune_sheetid = value; }
    }
    private uint _cur_exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cur_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("cur_exp")]
    public uint cur_exp
    {
      get { return _cur_exp; }
      set { _cur_exp = value; }
    }
    /// <summary>
    /// Also 0 when absent, so a reader cannot use it alone to tell a free upgrade from a missing
    /// field.
    /// </summary>
    private uint _cost_num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("cost_num")]
    public uint cost_num
    {
      get { return _cost_num; }
      set { _cost_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
