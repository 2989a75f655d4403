namespace ZentaRix
{
  /// <summary>
  /// A team member is offline and cannot enter the dungeon; passed on whole to the dungeon
  /// manager.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPlayerConfirmEnterDungeonOfflineNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgPlayerConfirmEnterDungeonOfflineNotice")]
  public class PBMsgPlayerConfirmEnterDungeonOfflineNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgPlayerConfirmEnterDungeonOfflineNotice() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
