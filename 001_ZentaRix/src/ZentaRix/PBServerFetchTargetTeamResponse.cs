/*
 * Carries four unsigned integers as a protobuf-net message, and the same members can be written as
 * XML attributes. The tags run from 1 to 4 in declaration order, but only the tags, not the order,
 * decide how fields are matched when decoding.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerFetchTargetTeamResponse")]
  [XmlType(TypeName = @"PBServerFetchTargetTeamResponse")]
  public class PBServerFetchTargetTeamResponse : IExtensible
  {
    public PBServerFetchTargetTeamResponse() {}

    private uint _team_id = default(uint);
    /// <summary>
    /// IsRequired is false and the default is 0, so a team_id of 0 is not written. A reader finds
    /// the field absent and keeps its own 0, which means 0 and missing look the same.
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

    private uint _role_id = default(uint);
    [ProtoMember(4, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"role_id")]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    private IExtension extensionObject;
    /// <summary>
    /// Tags met while decoding that match no member here are kept in extensionObject, which is
    /// created on first need when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
