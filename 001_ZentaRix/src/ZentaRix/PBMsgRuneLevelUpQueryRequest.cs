/*
 * Sends four optional fields that name a mount slot, a bag type, a rune index and a list of
 * designer_index values. Only the list can hold many values, and every scalar left at 0 is omitted
 * from the message.
 */
namespace ZentaRix
{
  /// <summary>
  /// Asks what a rune upgrade with the chosen materials would give, without doing it; the same
  /// fields as PBMsgRuneLevelUpRequest.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRuneLevelUpQueryRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRuneLevelUpQueryRequest")]
  public class PBMsgRuneLevelUpQueryRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgRuneLevelUpQueryRequest() {}
    
    /// <summary>
    /// Signed int varint; a negative slot id would still be accepted but encodes as ten bytes.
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
    private int _bag_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("bag_type")]
    public int bag_type
    {
      get { return _bag_type; }
      set { _bag_type = value; }
    }
    private uint _rune_index;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rune_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("rune_index")]
    public uint rune_index
    {
      get { return _rune_index; }
      set { _rune_index = value; }
    }
    /// <summary>
    /// Has no setter and starts as an empty list, so callers add entries rather than assign one.
    /// Without packed encoding each uint is written as its own tag-4 varint, so values 5 and 7
    /// become 0x20 0x05 0x20 0x07, and duplicates stay as separate entries.
    /// </summary>
    private global::System.Collections.Generic.List<uint> _designer_index = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(4, Name=@"designer_index", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("designer_index", Order = 4)]
    public global::System.Collections.Generic.List<uint> designer_index
    {
      get { return _designer_index; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
