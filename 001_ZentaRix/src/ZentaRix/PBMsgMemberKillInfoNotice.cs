/*
 * Describes a notice that carries one PBIMKillInfo for the player's camp battle ranking, nested
 * under tag 1 of a protobuf-net contract that also maps to XML.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// The kill ranking of the player's camp battle.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMemberKillInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMemberKillInfoNotice")]
  public class PBMsgMemberKillInfoNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgMemberKillInfoNotice() {}

    /// <summary>
    /// Null by default and only set when tag 1 arrives, so a notice without kill data leaves this
    /// null and callers must check before reading it.
    /// </summary>
    private PBIMKillInfo _kill_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kill_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("kill_info", Order=1)]
    public PBIMKillInfo kill_info
    {
      get { return _kill_info; }
      set { _kill_info = value; }
    }

    /// <summary>
    /// Preserves any wire fields this class does not declare, so re-serializing the notice keeps
    /// them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
