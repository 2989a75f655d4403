/*
 * Carries five numbers for protobuf-net and XML: the unsigned 32-bit session_id, team_id, sheet_id
 * and source_camp_id, and the unsigned 64-bit char_id. All five are varints with 0 as the default,
 * and none is checked, so a request with every field unset still encodes and decodes.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBTeamDungeonCheckRequest")]
  [XmlType(TypeName = @"PBTeamDungeonCheckRequest")]
  public class PBTeamDungeonCheckRequest : IExtensible
  {
    public PBTeamDungeonCheckRequest() {}

    private uint _session_id = default(uint);
    [ProtoMember(1, IsRequired = false, Name = @"session_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"session_id")]
    public uint session_id
    {
      get { return _session_id; }
      set { _session_id = value; }
    }

    /// <summary>
    /// char_id is a ulong, so values above uint.MaxValue fit. A varint covering the full 64-bit
    /// range can take up to ten bytes, while values below 128 take one.
    /// </summary>
    private ulong _char_id = default(ulong);
    [ProtoMember(2, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(ulong))]
    [XmlAttribute(@"char_id")]
    public ulong char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    private uint _team_id = default(uint);
    [ProtoMember(3, IsRequired = false, Name = @"team_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"team_id")]
    public uint team_id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }

    private uint _sheet_id = default(uint);
    [ProtoMember(4, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }

    private uint _source_camp_id = default(uint);
    /// <summary>
    /// Like every field here, source_camp_id reads back as 0 when its tag is absent from the input.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"source_camp_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"source_camp_id")]
    public uint source_camp_id
    {
      get { return _source_camp_id; }
      set { _source_camp_id = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
