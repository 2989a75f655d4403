/*
 * Defines a request message of two ids, a numeric user_ip and a string user_mac for protobuf-net
 * and XML serialization. Its tags, types and formats are the same as those of
 * PBServerMsgRedPacketExchangeRequest.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerMsgRedPacketShakeRequest")]
  [XmlType(TypeName = @"PBServerMsgRedPacketShakeRequest")]
  public class PBServerMsgRedPacketShakeRequest : IExtensible
  {
    public PBServerMsgRedPacketShakeRequest() {}

    private uint _user_id = default(uint);
    /// <summary>
    /// Once encoded, a user_id of 0 cannot be told apart from one that was never set, because the
    /// default 0 is omitted and restored on read.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"user_id")]
    public uint user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }

    private uint _role_id = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"role_id")]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    private uint _user_ip = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"user_ip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"user_ip")]
    public uint user_ip
    {
      get { return _user_ip; }
      set { _user_ip = value; }
    }

    private string _user_mac = "";
    /// <summary>
    /// Because of XmlAttribute, XmlSerializer writes user_mac as an attribute. The initial "" keeps
    /// the getter from returning null on a fresh instance.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"user_mac", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    [XmlAttribute(@"user_mac")]
    public string user_mac
    {
      get { return _user_mac; }
      set { _user_mac = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
