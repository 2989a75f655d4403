/*
 * One result entry: a layer number at tag 1 and a repeated list of PBMsgDrawReward at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBTowerDungeonResult")]
  [XmlType(TypeName="PBTowerDungeonResult")]
  public class PBTowerDungeonResult : IExtensible
  {
    public PBTowerDungeonResult() {}

    /// <summary>
    /// Layer 0 is not written and reads back as 0.
    /// </summary>
    private int _layer;
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name="layer", DataFormat = DataFormat.ZigZag)]
    [XmlAttribute("layer")]
    public int layer
    {
      get { return this._layer; }
      set { this._layer = value; }
    }
    /// <summary>
    /// Non-null empty list by default. An entry with no rewards writes nothing for tag 2, so it
    /// decodes with this same empty list.
    /// </summary>
    private List<PBMsgDrawReward> _awards = new List<PBMsgDrawReward>();
    [ProtoMember(2, Name="awards", DataFormat = DataFormat.Default)]
    [XmlElement("awards", Order = 2)]
    public List<PBMsgDrawReward> awards
    {
      get { return this._awards; }
      set { this._awards = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
