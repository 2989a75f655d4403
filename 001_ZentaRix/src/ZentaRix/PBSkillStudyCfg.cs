/*
 * Defines a protobuf-net contract, also readable by XmlSerializer, shaped like the learning table:
 * an int id as field 1 and PBGSStudyInfoCfg entries as repeated field 2.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// Research of one guild skill (by its skill id), level by level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillStudyCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBSkillStudyCfg")]
  public class PBSkillStudyCfg : global::ProtoBuf.IExtensible
  {
    public PBSkillStudyCfg() {}

    private int _secial_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"secial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("secial_id")]
    public int secial_id
    {
      get { return _secial_id; }
      set { _secial_id = value; }
    }

    /// <summary>
    /// Created empty with the object, so reading a message with no study entries gives an empty
    /// list, not null.
    /// </summary>
    private List<PBGSStudyInfoCfg> _study_info = new List<PBGSStudyInfoCfg>();
    /// <summary>
    /// The wire carries only the numbers 1 and 2, so renaming a property keeps old data readable,
    /// but changing a number does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"study_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("study_info", Order=2)]
    public List<PBGSStudyInfoCfg> study_info
    {
      get { return _study_info; }
      set { _study_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
