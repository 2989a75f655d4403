/*
 * Notice with a repeated list of dungeon results and four signed counters at tags 2 to 5, all
 * ZigZag-encoded. Zero-valued counters are omitted on the wire and read back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBToweRushNotice")]
  [XmlType(TypeName="PBToweRushNotice")]
  public class PBToweRushNotice : IExtensible
  {
    public PBToweRushNotice() {}

    /// <summary>
    /// Each PBTowerDungeonResult is written in list order as a separate length-delimited tag-1
    /// entry, so the receiver sees the same order.
    /// </summary>
    private List<PBTowerDungeonResult> _results = new List<PBTowerDungeonResult>();
    [XmlElement("results", Order = 1)]
    [ProtoMember(1, Name="results", DataFormat = DataFormat.Default)]
    public List<PBTowerDungeonResult> results
    {
      get { return this._results; }
      set { this._results = value; }
    }
    private int _rush_state;
    [ProtoMember(2, IsRequired = false, Name="rush_state", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("rush_state")]
    public int rush_state
    {
      get { return this._rush_state; }
      set { this._rush_state = value; }
    }
    /// <summary>
    /// rush_cd is tag 3 here but tag 2 in PBToweRushResponse, so tags must be checked per message,
    /// not copied.
    /// </summary>
    private int _rush_cd;
    [XmlAttribute("rush_cd")]
    [ProtoMember(3, IsRequired = false, Name="rush_cd", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    public int rush_cd
    {
      get { return this._rush_cd; }
      set { this._rush_cd = value; }
    }
    private int _cur_layer;
    [XmlAttribute("cur_layer")]
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name="cur_layer", DataFormat = DataFormat.ZigZag)]
    public int cur_layer
    {
      get { return this._cur_layer; }
      set { this._cur_layer = value; }
    }
    /// <summary>
    /// Tag 5. As with the other counters, renumbering any tag breaks decoding by peers built from
    /// the old numbers.
    /// </summary>
    private int _max_clientlayer;
    [ProtoMember(5, IsRequired = false, Name="max_clientlayer", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("max_clientlayer")]
    public int max_clientlayer
    {
      get { return this._max_clientlayer; }
      set { this._max_clientlayer = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
