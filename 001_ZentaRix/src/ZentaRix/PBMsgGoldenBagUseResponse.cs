namespace ZentaRix
{
  /// <summary>
  /// Reply to opening a golden bag, passed on whole to the golden bag manager; fields the
  /// client does not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgGoldenBagUseResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgGoldenBagUseResponse")]
  public class PBMsgGoldenBagUseResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgGoldenBagUseResponse() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
