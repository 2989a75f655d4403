namespace ZentaRix
{
  /// <summary>
  /// Reply to giving out warehouse items; fields the client does not declare are kept in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgImmortalStoreGiveOutResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgImmortalStoreGiveOutResponse")]
  public class PBMsgImmortalStoreGiveOutResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgImmortalStoreGiveOutResponse() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
