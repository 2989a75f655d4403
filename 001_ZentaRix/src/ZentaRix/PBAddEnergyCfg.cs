/*
 * Holds one record whose seven optional fields protobuf-net writes under tags 1 to 7 and
 * XmlSerializer writes as attributes. Each field starts at the same value its DefaultValue
 * attribute names. protobuf-net skips a field whose value equals that default when writing. A
 * field that is absent on read keeps that starting value. An extension object keeps any tags this
 * contract does not declare.
 */
namespace ZentaRix
{
	[System.Serializable, System.Xml.Serialization.XmlType(TypeName="PBAddEnergyCfg"), global::ProtoBuf.ProtoContract(Name=@"PBAddEnergyCfg")]
  public class PBAddEnergyCfg : global::ProtoBuf.IExtensible
  {
    public PBAddEnergyCfg() {}
    
    private int _start_time = default(int);
    /// <summary>
    /// ZigZag keeps small negative numbers short on the wire: -1 encodes as 1 and 1 as 2, so either
    /// takes a single byte. Plain TwosComplement would spend ten bytes on -1. end_time and id use
    /// the same format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("start_time")]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    private int _end_time = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("end_time")]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    /// <summary>
    /// This starts as string.Empty, matching DefaultValue(""), so an empty string is never written
    /// and an absent tag reads back as empty rather than null. label_text, atlas_name and
    /// sprite_name follow the same rule.
    /// </summary>
    private string _energy_item = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("energy_item")]
    public string energy_item
    {
      get { return _energy_item; }
      set { _energy_item = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [System.Xml.Serialization.XmlAttribute("id")]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _label_text = string.Empty;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"label_text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("label_text")]
    public string label_text
    {
      get { return _label_text; }
      set { _label_text = value; }
    }
    private string _atlas_name = string.Empty;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"atlas_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("atlas_name")]
    public string atlas_name
    {
      get { return _atlas_name; }
      set { _atlas_name = value; }
    }
    private string _sprite_name = string.Empty;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sprite_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [System.Xml.Serialization.XmlAttribute("sprite_name")]
    public string sprite_name
    {
      get { return _sprite_name; }
      set { _sprite_name = value; }
    }
    /// <summary>
    /// Holds fields whose tags this contract does not declare, so they survive a read followed by a
    /// write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Returns the stored extension and creates it on first use only when createIfMissing is true.
    /// Otherwise it may hand back null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
