/*
 * Describes one mount skin as four unsigned varint fields, nested inside PBMsgMount's
 * mount_fashion list. Each field is optional, left off the wire at 0 and read back as 0.
 */
namespace ZentaRix
{
  /// <summary>
  /// One skin of a mount: its index, whether it is bought (is_actived 1), whether it is
  /// time-limited (is_timelimited 0 means forever) and when it runs out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountFashion")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMountFashion")]
  public class PBMsgMountFashion : global::ProtoBuf.IExtensible
  {
    public PBMsgMountFashion() {}
    
    /// <summary>
    /// A skin index of 0 equals the default and is not sent, yet it reads back as 0, so index 0
    /// still round-trips.
    /// </summary>
    private uint _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("index")]
    public uint index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Declared as a uint rather than a bool, so any unsigned value can travel here; the shown code
    /// does not restrict it to 0 or 1.
    /// </summary>
    private uint _is_actived;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_actived", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("is_actived")]
    public uint is_actived
    {
      get { return _is_actived; }
      set { _is_actived = value; }
    }
    /// <summary>
    /// Also a uint, so the shown code does not limit it to 0 or 1; a value of 0 is left off the
    /// wire.
    /// </summary>
    private uint _is_timelimited;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_timelimited", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("is_timelimited")]
    public uint is_timelimited
    {
      get { return _is_timelimited; }
      set { _is_timelimited = value; }
    }
    /// <summary>
    /// Unsigned varint, so a large value still takes at most five bytes; 0 is the default and is
    /// not written.
    /// </summary>
    private uint _expiration;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"expiration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("expiration")]
    public uint expiration
    {
      get { return _expiration; }
      set { _expiration = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
