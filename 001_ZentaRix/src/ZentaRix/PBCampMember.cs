/*
 * Defines a protocol-buffer message with an unsigned 64-bit player_id under tag 1, a player_name
 * string under tag 2 and an integer version under tag 3, all optional.
 */
namespace ZentaRix
{
  /// <summary>
  /// One member of a camp in a cross-guild battle: the player's id and name and the version of
  /// the member record.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCampMember")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCampMember")]
  public class PBCampMember : global::ProtoBuf.IExtensible
  {
    public PBCampMember() {}
    
    /// <summary>
    /// As a varint a ulong takes up to ten bytes; 0 is the DefaultValue and is not written, so on
    /// the wire an unset id and an id of 0 look the same.
    /// </summary>
    private ulong _player_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
    /// <summary>
    /// Starts as an empty string, and an empty name equals the DefaultValue, so it is left off the
    /// wire.
    /// </summary>
    private string _player_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("player_name")]
    public string player_name
    {
      get { return _player_name; }
      set { _player_name = value; }
    }
    /// <summary>
    /// A signed varint, so a negative version would take ten bytes on the wire.
    /// </summary>
    private int _version;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("version")]
    public int version
    {
      get { return _version; }
      set { _version = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so that a re-serialized member record still carries them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
