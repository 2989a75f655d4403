/*
 * Describes a team as two unsigned ids plus two lists of PBRoleBase entries, serializable by
 * protobuf-net and XmlSerializer. The lists are repeated fields, so each entry is written
 * separately under its list's tag.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBTeam")]
  [XmlType(TypeName = @"PBTeam")]
  public class PBTeam : IExtensible
  {
    public PBTeam() {}

    private uint _team_id = default(uint);
    [ProtoMember(1, IsRequired = false, Name = @"team_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"team_id")]
    public uint team_id
    {
      get { return _team_id; }
      set { _team_id = value; }
    }

    private uint _leader_id = default(uint);
    [ProtoMember(2, IsRequired = false, Name = @"leader_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"leader_id")]
    public uint leader_id
    {
      get { return _leader_id; }
      set { _leader_id = value; }
    }

    /// <summary>
    /// member starts as an empty list, so callers can add to it without creating one. When
    /// decoding, protobuf-net appends each incoming entry to the list already present.
    /// </summary>
    private List<PBRoleBase> _member = new List<PBRoleBase>();
    [ProtoMember(3, Name = @"member", DataFormat = DataFormat.Default)]
    [XmlElement(@"member", Order = 3)]
    public List<PBRoleBase> member
    {
      get { return _member; }
      set { _member = value; }
    }

    private List<PBRoleBase> _applicant = new List<PBRoleBase>();
    /// <summary>
    /// XmlSerializer writes each applicant as its own applicant element, and Order 4 places these
    /// after the member elements.
    /// </summary>
    [ProtoMember(4, Name = @"applicant", DataFormat = DataFormat.Default)]
    [XmlElement(@"applicant", Order = 4)]
    public List<PBRoleBase> applicant
    {
      get { return _applicant; }
      set { _applicant = value; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
