/*
 * Wraps one nested PBIMCampMembers message as optional protobuf tag 1, with no other fields.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// All members of the player's camp in a camp battle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgSetCampMemberNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgSetCampMemberNotice")]
  public class PBMsgSetCampMemberNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgSetCampMemberNotice() {}

    /// <summary>
    /// Starts null and is skipped when null, so an empty notice parses with camp_member null;
    /// readers must check it before walking the members.
    /// </summary>
    private PBIMCampMembers _camp_member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"camp_member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("camp_member", Order=1)]
    public PBIMCampMembers camp_member
    {
      get { return _camp_member; }
      set { _camp_member = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
