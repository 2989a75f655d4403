/*
 * Defines a protobuf-net message carrying a repeated PBMsgImmortalMember field under tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// The members of the immortal group.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalMembersResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalMembersResponse")]
  public class PBMsgImmortalMembersResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalMembersResponse() {}
    
    /// <summary>
    /// Read-only with no setter, so protobuf-net and XmlSerializer fill it through the getter. Each
    /// member is its own length-prefixed entry under key 0A, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgImmortalMember> _member_list = new global::System.Collections.Generic.List<PBMsgImmortalMember>();
    [global::ProtoBuf.ProtoMember(1, Name=@"member_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("member_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgImmortalMember> member_list
    {
      get { return _member_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
