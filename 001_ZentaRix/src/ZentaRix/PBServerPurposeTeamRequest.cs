/*
 * Defines a three-field message of unsigned integers, role_id, func_type and func_id, on tags 1 to
 * 3. This is the same layout as PBServerFetchTargetTeamRequest, so bytes encoded from one decode
 * as the other.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using global::ProtoBuf;
namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name = @"PBServerPurposeTeamRequest")]
  [XmlType(TypeName = @"PBServerPurposeTeamRequest")]
  public class PBServerPurposeTeamRequest : IExtensible
  {
    public PBServerPurposeTeamRequest() {}

    private uint _role_id = default(uint);
    [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    [XmlAttribute(@"role_id")]
    public uint role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    private uint _func_type = default(uint);
    /// <summary>
    /// func_type and func_id are plain uints with no range check. 0 is both their default and the
    /// value a reader gets when either field is missing.
    /// </summary>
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
    /// Returns the holder for unrecognised fields, creating it only when asked.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
