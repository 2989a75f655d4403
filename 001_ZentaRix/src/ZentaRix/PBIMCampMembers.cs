/*
 * Carries the member list of a camp in one battle, together with a version, the battle id and
 * iuId. The three scalars are optional varints, written only when non-zero. The members are
 * embedded messages under field 4, one per list entry, in order.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// The members of the player's camp in a camp battle (IMBattleCampMembers on the client).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIMCampMembers")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIMCampMembers")]
  public class PBIMCampMembers : global::ProtoBuf.IExtensible
  {
    public PBIMCampMembers() {}

    /// <summary>
    /// The version is carried only as data; this class never compares or increments it.
    /// </summary>
    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("version")]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }

    private ulong _battleId = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("battleId")]
    public ulong battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }

    private ulong _iuId = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iuId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("iuId")]
    public ulong iuId
    {
      get { return _iuId; }
      set { _iuId = value; }
    }

    /// <summary>
    /// The list has a setter and starts empty. After reading a message with no field 4, the
    /// property still returns an empty list. Assigning a new list replaces the one other code may
    /// still hold.
    /// </summary>
    private List<PBCampMember> _members = new List<PBCampMember>();
    [global::ProtoBuf.ProtoMember(4, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("members", Order=4)]
    public List<PBCampMember> members
    {
      get { return _members; }
      set { _members = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
