/*
 * Defines a protobuf-net contract, also readable by XmlSerializer, that holds an int id as field 1
 * and a repeated field 2 of PBGSLearnInfoCfg entries in learn_info.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// Learning of one guild skill (by its skill id), level by level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillLearnCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBSkillLearnCfg")]
  public class PBSkillLearnCfg : global::ProtoBuf.IExtensible
  {
    public PBSkillLearnCfg() {}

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
    /// Starts empty, so a message with no entries reads back as an empty list rather than null; the
    /// setter accepts any list, null included.
    /// </summary>
    private List<PBGSLearnInfoCfg> _learn_info = new List<PBGSLearnInfoCfg>();
    /// <summary>
    /// Each entry is written as its own field 2 item; in XML the entries are flat learn_info
    /// elements with no wrapping element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"learn_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("learn_info", Order=2)]
    public List<PBGSLearnInfoCfg> learn_info
    {
      get { return _learn_info; }
      set { _learn_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
