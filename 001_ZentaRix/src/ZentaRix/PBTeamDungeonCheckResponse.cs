/*
 * Defines a reply with a session id, an unsigned ret_code and err_type, and a signed 64-bit
 * err_param, for protobuf-net and XML serialization.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBTeamDungeonCheckResponse")]
  [XmlType(TypeName = @"PBTeamDungeonCheckResponse")]
  public class PBTeamDungeonCheckResponse : IExtensible
  {
    public PBTeamDungeonCheckResponse() {}

    private uint _session_id = default(uint);
    [ProtoMember(1, IsRequired = false, Name = @"session_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"session_id")]
    public uint session_id
    {
      get { return _session_id; }
      set { _session_id = value; }
    }

    private uint _ret_code = default(uint);
    /// <summary>
    /// Unlike ret_code in the red-packet replies, ret_code here is a uint encoded with
    /// TwosComplement, so it cannot hold a negative value. Changing it to a ZigZag int would change
    /// how existing bytes decode.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"ret_code")]
    public uint ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }

    private uint _err_type = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"err_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"err_type")]
    public uint err_type
    {
      get { return _err_type; }
      set { _err_type = value; }
    }

    private long _err_param = default(long);
    /// <summary>
    /// ZigZag lets err_param hold negative values compactly: -1 is sent as 1, and long.MinValue is
    /// sent as ulong.MaxValue. Both sides must agree on ZigZag, because a peer reading tag 4 as a
    /// plain varint would see 1 where -1 was meant.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"err_param", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(long))]
    [XmlAttribute(@"err_param")]
    public long err_param
    {
      get { return _err_param; }
      set { _err_param = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
