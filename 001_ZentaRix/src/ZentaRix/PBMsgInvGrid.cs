namespace ZentaRix
{
  /// <summary>
  /// The grid of one bag. The client passes it on whole; fields it does not declare are kept in
  /// the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgInvGrid")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgInvGrid")]
  public class PBMsgInvGrid : global::ProtoBuf.IExtensible
  {
    public PBMsgInvGrid() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
