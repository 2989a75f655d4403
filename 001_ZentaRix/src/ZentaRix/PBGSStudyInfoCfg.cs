/*
 * A config row for one guild-skill research level: the level, its guild contribution cost and a
 * list of building conditions. The scalars are optional varints skipped at 0. The conditions go
 * out under field 3 as one embedded message per entry, in list order.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// One level of researching a guild skill: what it costs the guild's contribution and the building
  /// levels it requires.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGSStudyInfoCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBGSStudyInfoCfg")]
  public class PBGSStudyInfoCfg : global::ProtoBuf.IExtensible
  {
    public PBGSStudyInfoCfg() {}

    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _cost_guild_contri = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cost_guild_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_guild_contri")]
    public int cost_guild_contri
    {
      get { return _cost_guild_contri; }
      set { _cost_guild_contri = value; }
    }

    /// <summary>
    /// An empty list writes nothing for field 3. After reading, a row without conditions has the
    /// empty list from the initializer rather than null. The setter lets the list be replaced as a
    /// whole, and other code still holding the old list then no longer sees changes.
    /// </summary>
    private List<PBBuildingCondition> _condition = new List<PBBuildingCondition>();
    [global::ProtoBuf.ProtoMember(3, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("condition", Order=3)]
    public List<PBBuildingCondition> condition
    {
      get { return _condition; }
      set { _condition = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
