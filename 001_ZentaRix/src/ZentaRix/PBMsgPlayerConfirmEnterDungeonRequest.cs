/*
 * Describes the player's answer to entering the dungeon with the team as a single ECharAcceptFlag
 * field, written as a protobuf-net varint and as an XML attribute.
 */
namespace ZentaRix
{
  /// <summary>
  /// The player's answer to entering the dungeon with the team.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPlayerConfirmEnterDungeonRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgPlayerConfirmEnterDungeonRequest")]
  public class PBMsgPlayerConfirmEnterDungeonRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgPlayerConfirmEnterDungeonRequest() {}
    
    /// <summary>
    /// Both the initializer and the declared default are enRefuse, so a refusal is never written,
    /// and a request with no field 1 reads back as a refusal.
    /// </summary>
    private ECharAcceptFlag _is_accept = ECharAcceptFlag.enRefuse;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_accept", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(ECharAcceptFlag.enRefuse)]
    [global::System.Xml.Serialization.XmlAttribute("is_accept")]
    public ECharAcceptFlag is_accept
    {
      get { return _is_accept; }
      set { _is_accept = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
