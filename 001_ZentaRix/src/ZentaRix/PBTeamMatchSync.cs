/*
 * Packs team_id, func_type and func_id as unsigned integers into a protobuf-net message that can
 * also be written as XML attributes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBTeamMatchSync")]
  [XmlType(TypeName = @"PBTeamMatchSync")]
  public class PBTeamMatchSync : IExtensible
  {
    public PBTeamMatchSync() {}

    private uint _team_id = default(uint);
    /// <summary>
    /// Tag 1 here is team_id, where the team request messages put role_id. The bytes carry no type
    /// name, so only the message type the receiver decodes into decides which meaning the number
    /// gets.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"team_id")]
    public uint team_id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }

    private uint _func_type = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"func_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"func_type")]
    public uint func_type
    {
      get { return _func_type; }
      set { _func_type = value; }
    }

    private uint _func_id = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"func_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"func_id")]
    public uint func_id
    {
      get { return _func_id; }
      set { _func_id = value; }
    }

    private IExtension extensionObject;
    /// <summary>
    /// The extension object is created lazily, so a sync message that never met an unknown field
    /// carries no extra storage for one.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
