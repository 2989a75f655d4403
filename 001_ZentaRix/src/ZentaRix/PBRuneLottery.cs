/*
 * Holds rune lottery configuration as protobuf-net contracts. PBRuneLotteryCfg has a list of
 * PBRuneLotteryList entries and one optional PBRuneSlotInfo. Each lottery entry carries a slot
 * number, a next-slot ratio, a cost sheet name with one and ten costs, and a list of PBRuneList
 * sheet-and-ratio pairs. The slot info carries open counts, per-slot open entries with their own
 * costs, and a float cost rate. Readers reach lottery data through slot_info and slot data through
 * runeslot_info, which can be null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.Net.Sockets;

namespace ZentaRix
{
  [global::System.Serializable, global::System.Xml.Serialization.XmlType(TypeName="PBRuneLotteryCfg"), global::ProtoBuf.ProtoContract(Name=@"PBRuneLotteryCfg")]
  public class PBRuneLotteryCfg : global::ProtoBuf.IExtensible
  {
    public PBRuneLotteryCfg() {}
    
    /// <summary>
    /// Repeated tag 1. Deserialization appends entries in wire order, so a list position follows
    /// the input, not lottery_slot.
    /// </summary>
    private global::System.Collections.Generic.List<PBRuneLotteryList> _slot_info = new global::System.Collections.Generic.List<PBRuneLotteryList>();
    [global::ProtoBuf.ProtoMember(1, Name=@"slot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("slot_info", Order=1)]
    public global::System.Collections.Generic.List<PBRuneLotteryList> slot_info
    {
      get { return _slot_info; }
      set { _slot_info = value; }
    }

    /// <summary>
    /// Null unless tag 2 is present in the input. A DefaultValue of null means a null reference is
    /// simply not written.
    /// </summary>
    private PBRuneSlotInfo _runeslot_info;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"runeslot_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBRuneSlotInfo))]
    [global::System.Xml.Serialization.XmlElement("runeslot_info", Order=2)]
    public PBRuneSlotInfo runeslot_info
    {
      get { return _runeslot_info; }
      set { _runeslot_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRuneLotteryList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRuneLotteryList")]
  public class PBRuneLotteryList : global::ProtoBuf.IExtensible
  {
    public PBRuneLotteryList() {}
    
    /// <summary>
    /// lottery_slot is plain data, not a list index: entries keep their list order even if slot
    /// numbers skip or repeat.
    /// </summary>
    private int _lottery_slot = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lottery_slot", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("lottery_slot")]
    public int lottery_slot
    {
      get { return _lottery_slot; }
      set { _lottery_slot = value; }
    }
    private int _nextslot_ratio = default(int);
    /// <summary>
    /// A ZigZag int that this type neither scales nor checks against any bound.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextslot_ratio", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("nextslot_ratio")]
    public int nextslot_ratio
    {
      get { return _nextslot_ratio; }
      set { _nextslot_ratio = value; }
    }
    private string _cost_sheet = "";
    /// <summary>
    /// Names a sheet as plain text. The empty string is the default and is left off the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("cost_sheet")]
    public string cost_sheet
    {
      get { return _cost_sheet; }
      set { _cost_sheet = value; }
    }
    private int _one_cost = default(int);
    /// <summary>
    /// one_cost and ten_cost are independent fields. ten_cost is stored as given and is not derived
    /// from one_cost.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"one_cost", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("one_cost")]
    public int one_cost
    {
      get { return _one_cost; }
      set { _one_cost = value; }
    }
    private int _ten_cost = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ten_cost", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ten_cost")]
    public int ten_cost
    {
      get { return _ten_cost; }
      set { _ten_cost = value; }
    }
    /// <summary>
    /// Each PBRuneList pairs a sheet name with an integer ratio. The list is kept as read, and
    /// these types neither normalise nor sum the ratios.
    /// </summary>
    private global::System.Collections.Generic.List<PBRuneList> _rune_info = new global::System.Collections.Generic.List<PBRuneList>();
    [global::ProtoBuf.ProtoMember(6, Name=@"rune_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rune_info", Order=6)]
    public global::System.Collections.Generic.List<PBRuneList> rune_info
    {
      get { return _rune_info; }
      set { _rune_info = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRuneList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRuneList")]
  public class PBRuneList : global::ProtoBuf.IExtensible
  {
    public PBRuneList() {}
    
    private string _rune_sheet = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rune_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("rune_sheet")]
    public string rune_sheet
    {
      get { return _rune_sheet; }
      set { _rune_sheet = value; }
    }
    private int _ratio = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ratio", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ratio")]
    public int ratio
    {
      get { return _ratio; }
      set { _ratio = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRuneSlotInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRuneSlotInfo")]
  public class PBRuneSlotInfo : global::ProtoBuf.IExtensible
  {
    public PBRuneSlotInfo() {}
    
    private int _init_opennum = default(int);
    /// <summary>
    /// init_opennum and max_opennum are separate ZigZag ints. Nothing in this type enforces
    /// init_opennum &lt;= max_opennum or ties either value to the length of open_slot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"init_opennum", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("init_opennum")]
    public int init_opennum
    {
      get { return _init_opennum; }
      set { _init_opennum = value; }
    }
    private int _max_opennum = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_opennum", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_opennum")]
    public int max_opennum
    {
      get { return _max_opennum; }
      set { _max_opennum = value; }
    }
    /// <summary>
    /// One PBRuneSlotOpenInfo per tag-3 sub-message, appended in wire order.
    /// </summary>
    private global::System.Collections.Generic.List<PBRuneSlotOpenInfo> _open_slot = new global::System.Collections.Generic.List<PBRuneSlotOpenInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"open_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("open_slot", Order=3)]
    public global::System.Collections.Generic.List<PBRuneSlotOpenInfo> open_slot
    {
      get { return _open_slot; }
      set { _open_slot = value; }
    }

    /// <summary>
    /// This cost_sheet belongs to the slot info as a whole and is stored apart from the cost_sheet
    /// on each PBRuneSlotOpenInfo entry.
    /// </summary>
    private string _cost_sheet = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("cost_sheet")]
    public string cost_sheet
    {
      get { return _cost_sheet; }
      set { _cost_sheet = value; }
    }
    private float _cost_rate = default(float);
    /// <summary>
    /// FixedSize sends the float as 4 little-endian bytes with the 32-bit wire type, the usual
    /// protobuf encoding for floats. A value of 0.0 equals the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cost_rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::System.Xml.Serialization.XmlAttribute("cost_rate")]
    public float cost_rate
    {
      get { return _cost_rate; }
      set { _cost_rate = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRuneSlotOpenInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRuneSlotOpenInfo")]
  public class PBRuneSlotOpenInfo : global::ProtoBuf.IExtensible
  {
    public PBRuneSlotOpenInfo() {}
    
    private int _slot_id = default(int);
    /// <summary>
    /// slot_id and level are ZigZag ints that default to 0. An entry with slot_id 0 writes no tag
    /// 1, which reads back the same as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot_id")]
    public int slot_id
    {
      get { return _slot_id; }
      set { _slot_id = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private string _cost_sheet = "";
    /// <summary>
    /// Each open entry has its own cost sheet and count, separate from the cost_sheet on
    /// PBRuneSlotInfo and on PBRuneLotteryList.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("cost_sheet")]
    public string cost_sheet
    {
      get { return _cost_sheet; }
      set { _cost_sheet = value; }
    }
    private int _cost_num = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_num")]
    public int cost_num
    {
      get { return _cost_num; }
      set { _cost_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
