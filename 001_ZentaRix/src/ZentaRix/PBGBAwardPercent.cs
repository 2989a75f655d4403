/*
 * Describes one entry of PBGBossCfg's award_percent list: an integer start_min and end_min plus a
 * float percent.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBAwardPercent")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBAwardPercent")]
  public class PBGBAwardPercent : global::ProtoBuf.IExtensible
  {
    public PBGBAwardPercent() {}
    
    private int _start_min = default(int);
    /// <summary>
    /// start_min and end_min are independent fields, and nothing in this class checks that one is
    /// below the other.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"start_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("start_min")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int start_min
    {
      get { return _start_min; }
      set { _start_min = value; }
    }
    private int _end_min = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"end_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlAttribute("end_min")]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int end_min
    {
      get { return _end_min; }
      set { _end_min = value; }
    }
    private float _percent = default(float);
    /// <summary>
    /// FixedSize stores the float as four little-endian bytes after tag byte 0x1D (field 3, wire
    /// type 5), whatever its value, so 0.5 costs five bytes in all. Only the default 0.0 is left
    /// out.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.Xml.Serialization.XmlAttribute("percent")]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
