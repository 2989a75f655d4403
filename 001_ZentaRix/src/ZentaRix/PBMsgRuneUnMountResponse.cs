/*
 * Reports a rune removal with three optional signed fields at tags 1 to 3, each left out of the
 * message when it is 0.
 */
namespace ZentaRix
{
  /// <summary>
  /// A rune was taken off a mount: the mount slot, the rune slot and the mount battle score after it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneUnMountResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneUnMountResponse")]
  public class PBMsgRuneUnMountResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneUnMountResponse() {}
    
    /// <summary>
    /// Unlike PBMsgRuneMountResponse, which sends the whole rune as a PBMsgInvSlot, this message
    /// identifies the change by slot numbers alone.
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
    /// <summary>
    /// Rune slot at tag 2; a value of 0 reads back the same whether it was sent or not.
    /// </summary>
    private int _rune_slotid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rune_slotid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("rune_slotid")]
    public int rune_slotid
    {
      get { return _rune_slotid; }
      set { _rune_slotid = value; }
    }
    /// <summary>
    /// Signed varint; a negative score would take ten bytes, while 0 is not sent.
    /// </summary>
    private int _battle_score;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("battle_score")]
    public int battle_score
    {
      get { return _battle_score; }
      set { _battle_score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
