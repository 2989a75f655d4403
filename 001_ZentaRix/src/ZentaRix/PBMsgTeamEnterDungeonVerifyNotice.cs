/*
 * Carries one signed notice_code as optional tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Why the team cannot enter the dungeon yet (not in the main city, not in Bianjing, waiting).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamEnterDungeonVerifyNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamEnterDungeonVerifyNotice")]
  public class PBMsgTeamEnterDungeonVerifyNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgTeamEnterDungeonVerifyNotice() {}
    
    /// <summary>
    /// The set of codes and their meanings is not defined in this class. 0 is the default and is
    /// not written, so a notice with code 0 arrives as an empty message and reads back as 0.
    /// </summary>
    private int _notice_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("notice_code")]
    public int notice_code
    {
      get { return _notice_code; }
      set { _notice_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
