/*
 * Holds two unsigned integers for protobuf-net and XML serialization, with no logic beyond storing
 * them.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerMsgRedPacketExchangeListRequest")]
  [XmlType(TypeName = @"PBServerMsgRedPacketExchangeListRequest")]
  public class PBServerMsgRedPacketExchangeListRequest : IExtensible
  {
    public PBServerMsgRedPacketExchangeListRequest() {}

    private uint _user_id = default(uint);
    /// <summary>
    /// TwosComplement on a uint gives a plain varint, so small ids stay short. For example, 100
    /// encodes as the single byte 0x64 after the tag byte, while values of 128 and above need two
    /// or more bytes.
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

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
