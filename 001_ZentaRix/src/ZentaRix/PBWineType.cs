/*
 * Holds one wine row as a protobuf-net message of three varint ints and three strings, which
 * XmlSerializer also reads and writes as attributes of a single element. Both serializers leave
 * out each member equal to its DefaultValue, zero or the empty string, so a reader that finds none
 * of them keeps the initial zero or empty string. On the wire, the field numbers identify the
 * values, not the property names.
 */
namespace ZentaRix
{
  /// <summary>
  /// One kind of wine of the drunkery: its type id, the drunkery level that unlocks it, its
  /// contribution cost, its icon and its experience table.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWineType")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBWineType")]
  public class PBWineType : global::ProtoBuf.IExtensible
  {
    public PBWineType() {}
    
    /// <summary>
    /// Field 1; a type of 3 is written as the two bytes 0x08 0x03.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("type")]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _drunkery_level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"drunkery_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("drunkery_level")]
    public int drunkery_level
    {
      get { return _drunkery_level; }
      set { _drunkery_level = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint here: a cost up to 127 takes one byte, but a negative cost
    /// would take ten.
    /// </summary>
    private int _cost_own_contri;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cost_own_contri", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_own_contri")]
    public int cost_own_contri
    {
      get { return _cost_own_contri; }
      set { _cost_own_contri = value; }
    }
    /// <summary>
    /// All three strings start empty, never null, so callers can compare them directly; exp_cfg is
    /// kept as raw text, and this class does not parse it.
    /// </summary>
    private string _icon_atlas = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon_atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("icon_atlas")]
    public string icon_atlas
    {
      get { return _icon_atlas; }
      set { _icon_atlas = value; }
    }
    private string _icon = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("icon")]
    public string icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _exp_cfg = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp_cfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("exp_cfg")]
    public string exp_cfg
    {
      get { return _exp_cfg; }
      set { _exp_cfg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
