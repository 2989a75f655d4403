namespace ZentaRix
{
  /// <summary>
  /// One cost multiple for publishing a guild building task. The client only checks that the list
  /// is there; fields it does not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPublishCostMultiple")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBPublishCostMultiple")]
  public class PBPublishCostMultiple : global::ProtoBuf.IExtensible
  {
    public PBPublishCostMultiple() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
