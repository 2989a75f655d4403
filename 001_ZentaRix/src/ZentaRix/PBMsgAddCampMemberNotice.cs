/*
 * Wraps a single PBCampMember as field 1 of a protobuf message. Fields this contract does not
 * declare are kept in the extension object so they survive a round trip.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// A member joined the player's camp in a camp battle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgAddCampMemberNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgAddCampMemberNotice")]
  public class PBMsgAddCampMemberNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgAddCampMemberNotice() {}

    /// <summary>
    /// This field is null until set and is not written while null. A notice read without field 1
    /// leaves member null, so handlers must check it before adding it.
    /// </summary>
    private PBCampMember _member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("member", Order=1)]
    public PBCampMember member
    {
      get { return _member; }
      set { _member = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
