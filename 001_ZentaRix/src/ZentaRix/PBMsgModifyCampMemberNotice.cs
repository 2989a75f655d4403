namespace ZentaRix
{
  /// <summary>
  /// A camp member changed; fields the client does not declare are kept in the extension
  /// object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgModifyCampMemberNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgModifyCampMemberNotice")]
  public class PBMsgModifyCampMemberNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgModifyCampMemberNotice() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
