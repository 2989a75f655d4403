/*
 * Describes a reply of four signed integers for protobuf-net, which can also be written as XML
 * attributes, and every one of them is ZigZag-encoded. Values are stored as given, so negative
 * balances or amounts pass through unchanged.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerMsgRedPacketShakeResponse")]
  [XmlType(TypeName = @"PBServerMsgRedPacketShakeResponse")]
  public class PBServerMsgRedPacketShakeResponse : IExtensible
  {
    public PBServerMsgRedPacketShakeResponse() {}

    private int _ret_code = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private int _point_amount = default(int);
    /// <summary>
    /// Each int here goes through ZigZag. A point_amount of -3 is sent as 5 and 3 is sent as 6, and
    /// each is then written as a one-byte varint.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"point_amount", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"point_amount")]
    public int point_amount
    {
      get { return _point_amount; }
      set { _point_amount = value; }
    }

    private int _user_balance = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"user_balance", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"user_balance")]
    public int user_balance
    {
      get { return _user_balance; }
      set { _user_balance = value; }
    }

    private int _pool_balance = default(int);
    /// <summary>
    /// pool_balance uses tag 4. All four fields share the same type and format, so swapping tags
    /// between them would make peers read one balance as another without any error.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"pool_balance", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute(@"pool_balance")]
    public int pool_balance
    {
      get { return _pool_balance; }
      set { _pool_balance = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
