/*
 * A config row for one guild-skill learning level with two optional varint fields, level and
 * cost_own_contri. Each is left out of the protobuf stream when it is 0.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// One level of learning a guild skill: what it costs the member's own contribution.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGSLearnInfoCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGSLearnInfoCfg")]
  public class PBGSLearnInfoCfg : global::ProtoBuf.IExtensible
  {
    public PBGSLearnInfoCfg() {}

    /// <summary>
    /// The explicit default(int) initializers match the DefaultValue attributes. A freshly built
    /// row and one read from an empty message therefore agree: level 0, cost 0.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// A row with cost 0 is written as the level field alone, since the cost equals its
    /// DefaultValue.
    /// </summary>
    private int _cost_own_contri = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_own_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_own_contri")]
    public int cost_own_contri
    {
      get { return _cost_own_contri; }
      set { _cost_own_contri = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
