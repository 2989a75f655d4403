/*
 * Carries only the mount slot id, as optional protobuf tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// Opens the next rune slot of a mount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneOpenSlotRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneOpenSlotRequest")]
  public class PBMsgRuneOpenSlotRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneOpenSlotRequest() {}
    
    /// <summary>
    /// When the id is 0 nothing is written and the request serializes to zero bytes, yet the
    /// receiver still reads 0. A negative id would encode as a ten-byte varint.
    /// </summary>
    private int _mount_slotid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("mount_slotid")]
    public int mount_slotid
    {
      get { return _mount_slotid; }
      set { _mount_slotid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
