/*
 * Carries a character's placement as a contract for both protobuf-net and XmlSerializer: a map id,
 * three integer coordinates and a float heading. Each value is a plain field behind a get/set
 * property. protobuf-net writes each property under the field number in its ProtoMember attribute.
 * None of the fields is required, so any value equal to its DefaultValue is left out, and a zero
 * coordinate costs no bytes. Fields read from the wire that this contract does not declare are
 * kept in the extension object and written back out.
 */
namespace ZentaRix
{
  /// <summary>
  /// Where a character stands: map, position in server units and heading.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCharPosition")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCharPosition")]
  public class PBCharPosition : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net and XmlSerializer both need a public parameterless constructor to create
    /// instances while reading.
    /// </summary>
    public PBCharPosition() {}
    
    private uint _map_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("map_id")]
    public uint map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private int _x;
    /// <summary>
    /// Field 2 is a varint. TwosComplement does not zigzag-encode, so a negative value such as -1
    /// takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("x")]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("y")]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _z;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("z")]
    public int z
    {
      get { return _z; }
      set { _z = value; }
    }
    private float _heading;
    /// <summary>
    /// FixedSize writes the heading as a four-byte float, so every non-zero heading costs the same
    /// number of bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"heading", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    [global::System.Xml.Serialization.XmlAttribute("heading")]
    public float heading
    {
      get { return _heading; }
      set { _heading = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
