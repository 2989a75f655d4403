/*
 * Describes a tree of protobuf-net messages rooted at PBItemEnduranceCfg, whose seven optional
 * sub-messages are each a separate contract class. Two branches hold cost lists: PBRepairCostInfo
 * contains PBCost entries, and each entry pairs an index with two float amounts. Other branches
 * carry PBSkillLoss, PBBeKilled and PBCoefficient float and uint values, plus a PBXianfuSkillList
 * of PBXianfuSkillRepair rows. Every class implements IExtensible, so unknown tags are kept on
 * round trips. None of these classes checks or relates the values it carries.
 */
namespace ZentaRix
{
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBItemEnduranceCfg"), global::ProtoBuf.ProtoContract(Name=@"PBItemEnduranceCfg")]
  public class PBItemEnduranceCfg : global::ProtoBuf.IExtensible
  {
    public PBItemEnduranceCfg() {}
    
    /// <summary>
    /// Sub-message members start as null, and their DefaultValue is also null, so an unset branch
    /// is left off the wire. After reading, any branch missing from the data is still null, so
    /// callers must check every one of these seven members before using it.
    /// </summary>
    private PBRepairCostInfo _level_cost_info = null;
    /// <summary>
    /// The tags 1 to 7 define the wire layout, and XmlElement Order mirrors them. Renumbering a tag
    /// makes existing data land in the wrong member or fall into the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level_cost_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBRepairCostInfo))]
    [System.Xml.Serialization.XmlElement("level_cost_info", Order = 1)]
    public PBRepairCostInfo level_cost_info
    {
      get { return _level_cost_info; }
      set { _level_cost_info = value; }
    }
    private PBRepairCostInfo _quality_cost_info = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality_cost_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBRepairCostInfo))]
    [System.Xml.Serialization.XmlElement("quality_cost_info", Order = 2)]
    public PBRepairCostInfo quality_cost_info
    {
      get { return _quality_cost_info; }
      set { _quality_cost_info = value; }
    }
    private PBSkillLoss _use_skill_info = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"use_skill_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBSkillLoss))]
    [System.Xml.Serialization.XmlElement("use_skill_info", Order = 3)]
    public PBSkillLoss use_skill_info
    {
      get { return _use_skill_info; }
      set { _use_skill_info = value; }
    }
    private PBSkillLoss _beskill_hit_info = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"beskill_hit_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBSkillLoss))]
    [System.Xml.Serialization.XmlElement("beskill_hit_info", Order = 4)]
    public PBSkillLoss beskill_hit_info
    {
      get { return _beskill_hit_info; }
      set { _beskill_hit_info = value; }
    }
    private PBBeKilled _bekilled_info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bekilled_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBBeKilled))]
    [System.Xml.Serialization.XmlElement("bekilled_info", Order = 5)]
    public PBBeKilled bekilled_info
    {
      get { return _bekilled_info; }
      set { _bekilled_info = value; }
    }
    private PBCoefficient _coefficient = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"coefficient", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCoefficient))]
    [System.Xml.Serialization.XmlElement("coefficient", Order = 6)]
    public PBCoefficient coefficient
    {
      get { return _coefficient; }
      set { _coefficient = value; }
    }
    private PBXianfuSkillList _xianfu_skill = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"xianfu_skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBXianfuSkillList))]
    [System.Xml.Serialization.XmlElement("xianfu_skill", Order = 7)]
    public PBXianfuSkillList xianfu_skill
    {
      get { return _xianfu_skill; }
      set { _xianfu_skill = value; }
    }
    /// <summary>
    /// Keeps any tags beyond 1 to 7 so that they survive being read and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Creates the extension lazily, and only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Wraps a single repeated list of PBCost entries, used by both level_cost_info and
	/// quality_cost_info.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBRepairCostInfo"), global::ProtoBuf.ProtoContract(Name=@"PBRepairCostInfo")]
  public class PBRepairCostInfo : global::ProtoBuf.IExtensible
  {
    public PBRepairCostInfo() {}
    
    /// <summary>
    /// The list starts empty and is never null after construction. Each PBCost read from the wire
    /// is appended, so reading into an existing instance adds to the entries it already holds.
    /// </summary>
    private global::System.Collections.Generic.List<PBCost> _cost_list = new global::System.Collections.Generic.List<PBCost>();
    /// <summary>
    /// The only member uses tag 2, and this contract declares no tag 1. Data carrying tag 1
    /// therefore goes to the extension object instead of any member. The member has no IsRequired
    /// or DefaultValue, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"cost_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("cost_list", Order = 2)]
    public global::System.Collections.Generic.List<PBCost> cost_list
    {
      get { return _cost_list; }
      set { _cost_list = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Holds one cost row: an unsigned index plus two float amounts. All three are omitted on write
	/// while they are zero.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBCost"), global::ProtoBuf.ProtoContract(Name=@"PBCost")]
  public class PBCost : global::ProtoBuf.IExtensible
  {
    public PBCost() {}
    
    private uint _index = default(uint);
    /// <summary>
    /// For a uint, TwosComplement is a plain varint. Values below 128 take one byte, for example
    /// index 5 writes as the single byte 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("index")]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    private float _money = default(float);
    /// <summary>
    /// FixedSize writes the float as exactly four bytes whatever its value. A money of 0 equals the
    /// default and is skipped entirely. xianfu is encoded the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("money")]
    public float money
    {
      get { return _money; }
      set { _money = value; }
    }
    private float _xianfu = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xianfu", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("xianfu")]
    public float xianfu
    {
      get { return _xianfu; }
      set { _xianfu = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Pairs a float odds value with a uint loss_value. PBItemEnduranceCfg uses this shape for both
	/// use_skill_info and beskill_hit_info.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBSkillLoss"), global::ProtoBuf.ProtoContract(Name=@"PBSkillLoss")]
  public class PBSkillLoss : global::ProtoBuf.IExtensible
  {
    public PBSkillLoss() {}
    
    /// <summary>
    /// Stored as a four-byte float. No range is enforced here, so values outside 0 to 1, or
    /// negative values, pass through unchanged.
    /// </summary>
    private float _odds = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"odds", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("odds")]
    public float odds
    {
      get { return _odds; }
      set { _odds = value; }
    }
    /// <summary>
    /// An unsigned varint, so negative values cannot be represented. A loss_value of 0 equals the
    /// default and is not written.
    /// </summary>
    private uint _loss_value = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loss_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [System.Xml.Serialization.XmlAttribute("loss_value")]
    public uint loss_value
    {
      get { return _loss_value; }
      set { _loss_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Three independent float values under tags 1 to 3. Each is written as four fixed bytes, or
	/// skipped when it is 0.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBBeKilled"), global::ProtoBuf.ProtoContract(Name=@"PBBeKilled")]
  public class PBBeKilled : global::ProtoBuf.IExtensible
  {
    public PBBeKilled() {}
    
    /// <summary>
    /// The contract enforces no link between inpve, inpvp and inred. Each one is read and written
    /// on its own.
    /// </summary>
    private float _inpve = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"inpve", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("inpve")]
    public float inpve
    {
      get { return _inpve; }
      set { _inpve = value; }
    }
    private float _inpvp = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inpvp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("inpvp")]
    public float inpvp
    {
      get { return _inpvp; }
      set { _inpvp = value; }
    }
    private float _inred = default(float);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"inred", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("inred")]
    public float inred
    {
      get { return _inred; }
      set { _inred = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Two float coefficients. Any scaling that uses them happens outside this class, which only
	/// carries the values.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBCoefficient"), global::ProtoBuf.ProtoContract(Name=@"PBCoefficient")]
  public class PBCoefficient : global::ProtoBuf.IExtensible
  {
    public PBCoefficient() {}
    
    /// <summary>
    /// A coefficient left at 0 is not written. After reading, a coefficient the data omitted is 0,
    /// which is indistinguishable from an explicit 0.
    /// </summary>
    private float _cost_coefficient = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cost_coefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("cost_coefficient")]
    public float cost_coefficient
    {
      get { return _cost_coefficient; }
      set { _cost_coefficient = value; }
    }
    private float _loss_coefficient = default(float);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loss_coefficient", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [System.Xml.Serialization.XmlAttribute("loss_coefficient")]
    public float loss_coefficient
    {
      get { return _loss_coefficient; }
      set { _loss_coefficient = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// A wrapper around one repeated list of PBXianfuSkillRepair rows. The wrapper lets the list
	/// sit as an optional sub-message, so the xianfu_skill member can be null while this list
	/// itself is never null.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBXianfuSkillList"), global::ProtoBuf.ProtoContract(Name=@"PBXianfuSkillList")]
  public class PBXianfuSkillList : global::ProtoBuf.IExtensible
  {
    public PBXianfuSkillList() {}
    
    /// <summary>
    /// Starts empty. Rows are appended in wire order and keep that order, and duplicate rows are
    /// not merged or rejected.
    /// </summary>
    private global::System.Collections.Generic.List<PBXianfuSkillRepair> _skill = new global::System.Collections.Generic.List<PBXianfuSkillRepair>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("skill", Order = 1)]
    public global::System.Collections.Generic.List<PBXianfuSkillRepair> skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	/// <summary>
	/// Three signed ints under tags 1 to 3. Nothing here ties skill_level to the equipment values
	/// or checks that any of them is in a valid range.
	/// </summary>
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBXianfuSkillRepair"), global::ProtoBuf.ProtoContract(Name=@"PBXianfuSkillRepair")]
  public class PBXianfuSkillRepair : global::ProtoBuf.IExtensible
  {
    public PBXianfuSkillRepair() {}
    
    /// <summary>
    /// ZigZag encoding keeps negative levels compact. For example, -2 encodes as 3 in one byte.
    /// equip_level and equip_quality use the same format.
    /// </summary>
    private int _skill_level = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("skill_level")]
    public int skill_level
    {
      get { return _skill_level; }
      set { _skill_level = value; }
    }
    private int _equip_level = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("equip_level")]
    public int equip_level
    {
      get { return _equip_level; }
      set { _equip_level = value; }
    }
    private int _equip_quality = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"equip_quality", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("equip_quality")]
    public int equip_quality
    {
      get { return _equip_quality; }
      set { _equip_quality = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
