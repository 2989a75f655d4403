/*
 * Carries the character's changed count-info entries from the server to the client. It works as a
 * protobuf-net message and with XmlSerializer, and the list under tag 1 is its only field.
 */
namespace ZentaRix
{
  /// <summary>
  /// Changed counters of the character's counted activities.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharCountInfoNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharCountInfoNotice")]
  public class PBMsgCharCountInfoNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgCharCountInfoNotice() {}
    
    /// <summary>
    /// Created once and exposed without a setter, so protobuf-net and XmlSerializer add decoded
    /// entries to this same list. It is never null, and an empty list writes nothing to the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgCharCountInfoBase> _char_countinfo = new global::System.Collections.Generic.List<PBMsgCharCountInfoBase>();
    [global::ProtoBuf.ProtoMember(1, Name=@"char_countinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("char_countinfo", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgCharCountInfoBase> char_countinfo
    {
      get { return _char_countinfo; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
