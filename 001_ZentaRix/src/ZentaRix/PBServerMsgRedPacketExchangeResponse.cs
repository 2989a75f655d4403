/*
 * Models a reply of three signed integers and one string for protobuf-net and XML. The integers
 * use ZigZag, so negative values stay short on the wire.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerMsgRedPacketExchangeResponse")]
  [XmlType(TypeName = @"PBServerMsgRedPacketExchangeResponse")]
  public class PBServerMsgRedPacketExchangeResponse : IExtensible
  {
    public PBServerMsgRedPacketExchangeResponse() {}

    private int _ret_code = default(int);
    /// <summary>
    /// ZigZag maps signed values to unsigned ones before varint encoding: 0 becomes 0, -1 becomes 1
    /// and 1 becomes 2. A ret_code of -1 therefore takes one byte instead of the ten that a plain
    /// negative varint needs.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private string _token = "";
    /// <summary>
    /// token defaults to "" and an empty token is not written, so a reader cannot tell an empty
    /// token from an absent one.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    [XmlAttribute(@"token")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }

    private int _token_type = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"token_type", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"token_type")]
    public int token_type
    {
      get { return _token_type; }
      set { _token_type = value; }
    }

    private int _point_amount = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"point_amount", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"point_amount")]
    public int point_amount
    {
      get { return _point_amount; }
      set { _point_amount = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
