/*
 * Defines a protobuf-net message with two signed ints, ret_code at tag 1 and price at tag 2. Both
 * default to 0, and a default field is omitted on write and stays 0 on read.
 */
namespace ZentaRix
{
  /// <summary>
  /// Reply with the entry information of a dungeon: the result and the entry price.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGetDungeonInfoResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGetDungeonInfoResponse")]
  public class PBMsgGetDungeonInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgGetDungeonInfoResponse() {}
    
    /// <summary>
    /// Key byte 08. A ret_code of 0 is never written, so an empty message and one that sends 0 read
    /// back the same.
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
    /// Key byte 10. price 1500 is written as 10 DC 0B, and a negative price would be sign-extended
    /// to ten bytes.
    /// </summary>
    private int _price;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("price")]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
