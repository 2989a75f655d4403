namespace ZentaRix
{
  /// <summary>
  /// A team member does not meet the conditions of the dungeon; passed on whole to the dungeon
  /// manager.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPlayerInconformityEnterDungeonConditionNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgPlayerInconformityEnterDungeonConditionNotice")]
  public class PBMsgPlayerInconformityEnterDungeonConditionNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgPlayerInconformityEnterDungeonConditionNotice() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
