/*
 * Holds a snapshot of tower-climbing state as a protobuf-net contract that XmlSerializer can also
 * read and write. It has a repeated list of per-entry records plus seven signed counters and times
 * at tags 2 through 8, all ZigZag-encoded. Each counter has DefaultValue 0 and IsRequired false,
 * so a zero is left off the wire and an absent field reads back as 0. The extension object keeps
 * fields with tags this class does not declare, so they survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
  [Serializable]
  [ProtoContract(Name="PBClimbTowerInfos")]
  [XmlType(TypeName="PBClimbTowerInfos")]
  public class PBClimbTowerInfos : IExtensible
  {
    public PBClimbTowerInfos() {}

    /// <summary>
    /// Starts as an empty list so callers can add entries without a null check. Each entry is
    /// written as its own tag-1 record rather than packed.
    /// </summary>
    private List<PBSingleClimbTowerInfo> _infos = new List<PBSingleClimbTowerInfo>();
    [XmlElement("infos", Order = 1)]
    [ProtoMember(1, Name="infos", DataFormat = DataFormat.Default)]
    public List<PBSingleClimbTowerInfo> infos
    {
      get { return this._infos; }
      set { this._infos = value; }
    }
    private int _enter_count;
    /// <summary>
    /// ZigZag maps signed values to small unsigned ones before varint encoding, e.g. -1 becomes 1
    /// and 1 becomes 2. Small negatives therefore take one byte instead of ten.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name="enter_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("enter_count")]
    public int enter_count
    {
      get { return this._enter_count; }
      set { this._enter_count = value; }
    }
    private int _rush_count;
    [ProtoMember(3, IsRequired = false, Name="rush_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("rush_count")]
    public int rush_count
    {
      get { return this._rush_count; }
      set { this._rush_count = value; }
    }
    private int _cur_group_spawn;
    [ProtoMember(4, IsRequired = false, Name="cur_group_spawn", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("cur_group_spawn")]
    public int cur_group_spawn
    {
      get { return this._cur_group_spawn; }
      set { this._cur_group_spawn = value; }
    }
    private int _max_group_spawn;
    [ProtoMember(5, IsRequired = false, Name="max_group_spawn", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("max_group_spawn")]
    public int max_group_spawn
    {
      get { return this._max_group_spawn; }
      set { this._max_group_spawn = value; }
    }
    private int _left_reset_count;
    [ProtoMember(6, IsRequired = false, Name="left_reset_count", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("left_reset_count")]
    public int left_reset_count
    {
      get { return this._left_reset_count; }
      set { this._left_reset_count = value; }
    }
    private int _cur_rush_layer;
    [ProtoMember(7, IsRequired = false, Name="cur_rush_layer", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("cur_rush_layer")]
    public int cur_rush_layer
    {
      get { return this._cur_rush_layer; }
      set { this._cur_rush_layer = value; }
    }
    private int _next_rush_time;
    [ProtoMember(8, IsRequired = false, Name="next_rush_time", DataFormat = DataFormat.ZigZag)]
    [DefaultValue(default(int))]
    [XmlAttribute("next_rush_time")]
    public int next_rush_time
    {
      get { return this._next_rush_time; }
      set { this._next_rush_time = value; }
    }
    /// <summary>
    /// Unknown-field storage, created lazily by Extensible only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
