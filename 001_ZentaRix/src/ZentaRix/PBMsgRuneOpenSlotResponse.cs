/*
 * Answers a slot-opening request with two optional signed fields: the mount slot id at tag 1 and
 * the open count at tag 2.
 */
namespace ZentaRix
{
  /// <summary>
  /// A mount has opened more rune slots: the mount slot and how many are open now.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneOpenSlotResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneOpenSlotResponse")]
  public class PBMsgRuneOpenSlotResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneOpenSlotResponse() {}
    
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
    /// A count, yet declared as int, and 0 is skipped on the wire. For example, open_num 3 for
    /// mount slot 2 is written as 0x08 0x02 0x10 0x03, while both fields at 0 give an empty
    /// message.
    /// </summary>
    private int _open_num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"open_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("open_num")]
    public int open_num
    {
      get { return _open_num; }
      set { _open_num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
