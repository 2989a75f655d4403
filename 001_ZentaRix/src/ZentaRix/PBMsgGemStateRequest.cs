/*
 * Defines a protobuf-net message holding one ulong player_id under tag 1, written as an unsigned
 * varint.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks for the gem state of a player.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGemStateRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGemStateRequest")]
  public class PBMsgGemStateRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgGemStateRequest() {}
    
    /// <summary>
    /// A ulong varint uses 7 bits per byte, so an id needs from one byte up to ten for the full 64
    /// bits. An id of 0 equals the default and is not sent.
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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
