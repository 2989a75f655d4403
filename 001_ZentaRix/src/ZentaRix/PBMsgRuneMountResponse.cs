/*
 * Reports the result of putting a rune on a mount with three optional fields: a nested
 * PBMsgInvSlot, a signed rune slot number and a signed score.
 */
namespace ZentaRix
{
  /// <summary>
  /// A rune was put on the current mount: the rune item, the rune slot it went to and the mount battle score after it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneMountResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneMountResponse")]
  public class PBMsgRuneMountResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneMountResponse() {}
    
    /// <summary>
    /// Null until set or received, and null is never written. A message lacking tag 1 parses with
    /// mount_rune null, so handlers must check it before reading its members.
    /// </summary>
    private PBMsgInvSlot _mount_rune = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mount_rune", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("mount_rune", Order = 1)]
    public PBMsgInvSlot mount_rune
    {
      get { return _mount_rune; }
      set { _mount_rune = value; }
    }
    /// <summary>
    /// Slot 0 is also the default, so a slot 0 value is not sent and reads back the same as an
    /// absent field.
    /// </summary>
    private int _rune_slot;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rune_slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("rune_slot")]
    public int rune_slot
    {
      get { return _rune_slot; }
      set { _rune_slot = value; }
    }
    /// <summary>
    /// Signed int; a score of 0 is omitted from the wire.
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
