/*
 * Describes a protobuf-net message tree: the root holds a list of per-activity entries. Each entry
 * carries an activity_id, an optional func, a list of items and a sys_despawn flag, and each item
 * names a group, a map_id and a list of positions. Lists start empty and are appended to on read.
 * func starts null and stays null when the data omits it. Unlike the other ints here, these are
 * sent with TwosComplement rather than ZigZag encoding.
 */
namespace ZentaRix
{
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBActivitySpawnBotConfig"), global::ProtoBuf.ProtoContract(Name=@"PBActivitySpawnBotConfig")]
  public class PBActivitySpawnBotConfig : global::ProtoBuf.IExtensible
  {
    public PBActivitySpawnBotConfig() {}
    
    /// <summary>
    /// The root's only content. Entries keep wire order, and nothing checks for duplicate
    /// activity_id values.
    /// </summary>
    private global::System.Collections.Generic.List<PBActivitySpawnBotItemListConfig> _item_list = new global::System.Collections.Generic.List<PBActivitySpawnBotItemListConfig>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("item_list", Order = 1)]
    public global::System.Collections.Generic.List<PBActivitySpawnBotItemListConfig> item_list
    {
      get { return _item_list; }
      set { _item_list = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBActivitySpawnBotFunc"), global::ProtoBuf.ProtoContract(Name=@"PBActivitySpawnBotFunc")]
  public class PBActivitySpawnBotFunc : global::ProtoBuf.IExtensible
  {
    public PBActivitySpawnBotFunc() {}
    
    /// <summary>
    /// An empty string is the default and is not written, so a missing type reads back as empty
    /// rather than null.
    /// </summary>
    private string _type = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("type")]
    public string type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::System.Collections.Generic.List<int> _int_param = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// A repeated non-packed int list with TwosComplement encoding. Each value is sent with its own
    /// tag, and a negative value costs ten bytes in place of one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"int_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [System.Xml.Serialization.XmlElement("int_param", Order = 2)]
    public global::System.Collections.Generic.List<int> int_param
    {
      get { return _int_param; }
      set { _int_param = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBActivitySpawnBotItemConfig"), global::ProtoBuf.ProtoContract(Name=@"PBActivitySpawnBotItemConfig")]
  public class PBActivitySpawnBotItemConfig : global::ProtoBuf.IExtensible
  {
    public PBActivitySpawnBotItemConfig() {}
    
    private string _group_name = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("group_name")]
    public string group_name
    {
      get { return _group_name; }
      set { _group_name = value; }
    }
    private int _map_id = default(int);
    /// <summary>
    /// TwosComplement varint: a map_id of 300 takes two bytes, while any negative id takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("map_id")]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    /// <summary>
    /// PBTemplateVector entries are appended in wire order. An empty list writes nothing, so "no
    /// positions" and "field missing" read back the same way.
    /// </summary>
    private global::System.Collections.Generic.List<PBTemplateVector> _pos_list = new global::System.Collections.Generic.List<PBTemplateVector>();
    [global::ProtoBuf.ProtoMember(3, Name=@"pos_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("pos_list", Order = 3)]
    public global::System.Collections.Generic.List<PBTemplateVector> pos_list
    {
      get { return _pos_list; }
      set { _pos_list = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBActivitySpawnBotItemListConfig"), global::ProtoBuf.ProtoContract(Name=@"PBActivitySpawnBotItemListConfig")]
  public class PBActivitySpawnBotItemListConfig : global::ProtoBuf.IExtensible
  {
    public PBActivitySpawnBotItemListConfig() {}
    
    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("activity_id")]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    /// <summary>
    /// Starts null, and its DefaultValue is null too, so a missing func stays null after reading
    /// and must be checked before use.
    /// </summary>
    private PBActivitySpawnBotFunc _func = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"func", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBActivitySpawnBotFunc))]
    [System.Xml.Serialization.XmlElement("func", Order = 2)]
    public PBActivitySpawnBotFunc func
    {
      get { return _func; }
      set { _func = value; }
    }
    private global::System.Collections.Generic.List<PBActivitySpawnBotItemConfig> _item = new global::System.Collections.Generic.List<PBActivitySpawnBotItemConfig>();
    [global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [System.Xml.Serialization.XmlElement("item", Order = 3)]
    public global::System.Collections.Generic.List<PBActivitySpawnBotItemConfig> item
    {
      get { return _item; }
      set { _item = value; }
    }
    /// <summary>
    /// This starts at 1, not 0, and must stay equal to DefaultValue(1) below. A value of 1 is then
    /// never written, and an absent tag reads back as 1. A value of 0 is written, because it
    /// differs from the default.
    /// </summary>
    private int _sys_despawn = (int)1;
    /// <summary>
    /// If this attribute and the initializer disagree, then writing and reading again can change
    /// the value. For example, with DefaultValue(0) a stored 0 would be skipped and then come back
    /// as 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sys_despawn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(1)]
    [System.Xml.Serialization.XmlAttribute("sys_despawn")]
    public int sys_despawn
    {
      get { return _sys_despawn; }
      set { _sys_despawn = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
