namespace ZentaRix
{
  /// <summary>
  /// The result for one item of a dismantle reply. The client passes it on whole; fields it does
  /// not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemDisRet")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemDisRet")]
  public class PBMsgItemDisRet : global::ProtoBuf.IExtensible
  {
    public PBMsgItemDisRet() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
