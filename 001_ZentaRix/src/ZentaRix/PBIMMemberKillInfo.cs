/*
 * Pairs one camp member with a kill count and a version. The member is an embedded PBCampMember
 * under field 2, and all three fields are optional in the protobuf contract.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// One camp member's kills in a camp battle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIMMemberKillInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIMMemberKillInfo")]
  public class PBIMMemberKillInfo : global::ProtoBuf.IExtensible
  {
    public PBIMMemberKillInfo() {}

    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("version")]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }

    /// <summary>
    /// This field starts as null and is written only when set, matching DefaultValue(null). A
    /// message without field 2 leaves member null, so readers must check it before use.
    /// </summary>
    private PBCampMember _member = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("member", Order=2)]
    public PBCampMember member
    {
      get { return _member; }
      set { _member = value; }
    }

    /// <summary>
    /// The kill count is a signed varint dropped at 0. A member with no kills therefore carries
    /// only the member and the version.
    /// </summary>
    private int _killCount = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("killCount")]
    public int killCount
    {
      get { return _killCount; }
      set { _killCount = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
