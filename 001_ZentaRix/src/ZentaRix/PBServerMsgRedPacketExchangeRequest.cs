/*
 * Packs three unsigned integers and one string into a protobuf-net message, with the same members
 * exposed as XML attributes. The fields are independent, and nothing here checks that they are set
 * or consistent with each other.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerMsgRedPacketExchangeRequest")]
  [XmlType(TypeName = @"PBServerMsgRedPacketExchangeRequest")]
  public class PBServerMsgRedPacketExchangeRequest : IExtensible
  {
    public PBServerMsgRedPacketExchangeRequest() {}

    private uint _user_id = default(uint);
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
    /// <summary>
    /// user_ip is a uint like the ids, so it travels as a varint. A value of 0 is dropped from the
    /// output like any other default.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"user_ip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"user_ip")]
    public uint user_ip
    {
      get { return _user_ip; }
      set { _user_ip = value; }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so reading user_mac before it is set returns "".
    /// DataFormat.Default writes it as a length-prefixed UTF-8 string.
    /// </summary>
    private string _user_mac = "";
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
