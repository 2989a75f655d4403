/*
 * Describes a protobuf-net message with two repeated lists, exp_add and wl_extend, and one
 * optional basic sub-message under tags 1 to 3. PBWLExpAdd, the only row type shown, is a triple
 * of ZigZag-encoded signed ints. Both lists start empty and collect entries in wire order. basic
 * remains null unless the data supplies it.
 */
namespace ZentaRix
{
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBWorldLevelCfg"), global::ProtoBuf.ProtoContract(Name=@"PBWorldLevelCfg")]
  public class PBWorldLevelCfg : global::ProtoBuf.IExtensible
  {
    public PBWorldLevelCfg() {}
    
    /// <summary>
    /// Rows are appended in wire order with no sorting or overlap check, so any lookup by range
    /// depends on how they were authored.
    /// </summary>
    private global::System.Collections.Generic.List<PBWLExpAdd> _exp_add = new global::System.Collections.Generic.List<PBWLExpAdd>();
    [global::ProtoBuf.ProtoMember(1, Name=@"exp_add", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("exp_add", Order = 1)]
    public global::System.Collections.Generic.List<PBWLExpAdd> exp_add
    {
      get { return _exp_add; }
      set { _exp_add = value; }
    }
    private global::System.Collections.Generic.List<PBWLExtend> _wl_extend = new global::System.Collections.Generic.List<PBWLExtend>();
    [global::ProtoBuf.ProtoMember(2, Name=@"wl_extend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("wl_extend", Order = 2)]
    public global::System.Collections.Generic.List<PBWLExtend> wl_extend
    {
      get { return _wl_extend; }
      set { _wl_extend = value; }
    }
    /// <summary>
    /// Null by default and skipped when null. Readers must handle a missing basic.
    /// </summary>
    private PBWLBasic _basic = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBWLBasic))]
    [System.Xml.Serialization.XmlElement("basic", Order = 3)]
    public PBWLBasic basic
    {
      get { return _basic; }
      set { _basic = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBWLExpAdd"), global::ProtoBuf.ProtoContract(Name=@"PBWLExpAdd")]
  public class PBWLExpAdd : global::ProtoBuf.IExtensible
  {
    public PBWLExpAdd() {}
    
    /// <summary>
    /// low and high are independent fields. Nothing here requires low to be less than or equal to
    /// high, or rejects negative values.
    /// </summary>
    private int _low = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"low", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("low")]
    public int low
    {
      get { return _low; }
      set { _low = value; }
    }
    private int _high = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"high", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("high")]
    public int high
    {
      get { return _high; }
      set { _high = value; }
    }
    /// <summary>
    /// This is a plain signed int with ZigZag encoding. A value of 0 is not written and reads back
    /// as 0.
    /// </summary>
    private int _percent = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("percent")]
    public int percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
