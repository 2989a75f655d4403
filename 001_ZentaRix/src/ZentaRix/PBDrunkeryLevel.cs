/*
 * Pairs a drunkery level with its wine-making count. Both are optional varint fields 1 and 2 for
 * protobuf-net and attributes for XML. Both default to 0, and a zero value is not written. A
 * reader therefore cannot tell an explicit 0 from an absent field.
 */
namespace ZentaRix
{
  /// <summary>
  /// How many wines can be made a day at one drunkery level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDrunkeryLevel")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBDrunkeryLevel")]
  public class PBDrunkeryLevel : global::ProtoBuf.IExtensible
  {
    public PBDrunkeryLevel() {}
    
    private int _drunkery_level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"drunkery_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("drunkery_level")]
    public int drunkery_level
    {
      get { return _drunkery_level; }
      set { _drunkery_level = value; }
    }
    /// <summary>
    /// This is a signed int with no range check in this class. The value read from the wire is kept
    /// as it stands.
    /// </summary>
    private int _make_wine_count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"make_wine_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("make_wine_count")]
    public int make_wine_count
    {
      get { return _make_wine_count; }
      set { _make_wine_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
