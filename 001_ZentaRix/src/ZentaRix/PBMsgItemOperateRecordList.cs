namespace ZentaRix
{
  /// <summary>
  /// The record of group warehouse operations, passed on whole to the warehouse manager;
  /// fields the client does not declare are kept in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgItemOperateRecordList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgItemOperateRecordList")]
  public class PBMsgItemOperateRecordList : global::ProtoBuf.IExtensible
  {
    public PBMsgItemOperateRecordList() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
