namespace ZentaRix
{
  /// <summary>
  /// One member of a camp in a cross-guild battle. The client passes it on whole; fields it does
  /// not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBCampMember")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCampMember")]
  public class PBCampMember : global::ProtoBuf.IExtensible
  {
    public PBCampMember() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
