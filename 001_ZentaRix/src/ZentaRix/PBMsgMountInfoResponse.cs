/*
 * Describes the full mount state as a protobuf-net message: every owned mount as a repeated
 * PBMsgMount under tag 1, an optional fashion price table under tag 2, and the active mount's slot
 * under tag 3.
 */
namespace ZentaRix
{
  /// <summary>
  /// All of the player's mounts, the fashion price table and the slot of the active mount.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMountInfoResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMountInfoResponse")]
  public class PBMsgMountInfoResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgMountInfoResponse() {}
    
    /// <summary>
    /// Getter-only, so deserialization fills the existing list, and merging into an existing
    /// response appends mounts rather than replacing them.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgMount> _mount_list = new global::System.Collections.Generic.List<PBMsgMount>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mount_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("mount_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgMount> mount_list
    {
      get { return _mount_list; }
    }
    /// <summary>
    /// Null when the sender omits tag 2, so readers of the price table must null-check it.
    /// </summary>
    private PBFashionCfgList _fashion_cfg = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashion_cfg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("fashion_cfg", Order = 2)]
    public PBFashionCfgList fashion_cfg
    {
      get { return _fashion_cfg; }
      set { _fashion_cfg = value; }
    }
    /// <summary>
    /// Slot 0 is the default and is never written, so a response whose active slot is 0 carries no
    /// tag 3 and still reads back as 0.
    /// </summary>
    private int _active_slotid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"active_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("active_slotid")]
    public int active_slotid
    {
      get { return _active_slotid; }
      set { _active_slotid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
