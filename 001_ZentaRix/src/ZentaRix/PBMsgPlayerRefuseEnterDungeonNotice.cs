namespace ZentaRix
{
  /// <summary>
  /// The wait for the team to enter the dungeon timed out or was refused; passed on whole to
  /// the dungeon manager.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPlayerRefuseEnterDungeonNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgPlayerRefuseEnterDungeonNotice")]
  public class PBMsgPlayerRefuseEnterDungeonNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgPlayerRefuseEnterDungeonNotice() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
