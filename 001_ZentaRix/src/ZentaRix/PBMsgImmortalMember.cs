namespace ZentaRix
{
  /// <summary>
  /// One member of the immortal group, passed on whole to the member info; fields the client
  /// does not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalMember")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalMember")]
  public class PBMsgImmortalMember : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalMember() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
