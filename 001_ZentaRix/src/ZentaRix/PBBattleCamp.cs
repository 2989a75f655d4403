/*
 * Pairs one camp's PBCamp with the list of PBCampMember entries on that side, and serves as camp_a
 * or camp_b inside PBBattle.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBBattleCamp")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBBattleCamp")]
  public class PBBattleCamp : global::ProtoBuf.IExtensible
  {
    private PBCamp _camp = null;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The list starts empty rather than null, so callers can Add without a check. The setter
    /// accepts any list, including null.
    /// </summary>
    private global::System.Collections.Generic.List<PBCampMember> _member_list = new global::System.Collections.Generic.List<PBCampMember>();
    
    public PBBattleCamp() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCamp))]
    [global::System.Xml.Serialization.XmlElement("camp", Order=1)]
    public PBCamp camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    /// <summary>
    /// Repeated field with no default: each member is written as its own tag 2 entry in list order,
    /// and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name="member_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("member_list", Order=2)]
    public global::System.Collections.Generic.List<PBCampMember> member_list
    {
      get { return _member_list; }
      set { _member_list = value; }
    }
  }
}
