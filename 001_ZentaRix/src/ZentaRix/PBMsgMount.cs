/*
 * Describes one owned mount as a protobuf-net message: scalar stats under tags 1 to 5, an optional
 * nested rune slot under tag 6, and a repeated list of fashion entries under tag 7.
 * PBMsgMountInfoResponse sends these in its mount_list. Scalars equal to 0 are left off the wire
 * and read back as 0, the rune slot reads back as null when absent, and the fashion list is always
 * present, though it may be empty.
 */
namespace ZentaRix
{
  /// <summary>
  /// One mount the player owns: its sheet, level and experience, shown look, battle score, runes and outfits.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgMount")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgMount")]
  public class PBMsgMount : global::ProtoBuf.IExtensible
  {
    public PBMsgMount() {}
    
    /// <summary>
    /// Unsigned varint, so it is never sign-extended; a sheet id of 0 is the default and is not
    /// sent.
    /// </summary>
    private uint _sheet_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("sheet_id")]
    public uint sheet_id
    {
      get { return _sheet_id; }
      set { _sheet_id = value; }
    }
    /// <summary>
    /// Level and exp are signed ints that are omitted at 0; a negative value would be sign-extended
    /// to ten bytes on the wire.
    /// </summary>
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("exp")]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Unsigned like sheet_id; index 0 equals the default, so it is written only when non-zero.
    /// </summary>
    private uint _show_idx;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"show_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("show_idx")]
    public uint show_idx
    {
      get { return _show_idx; }
      set { _show_idx = value; }
    }
    /// <summary>
    /// Omitted when 0; a receiver cannot tell a score of 0 from a score the sender left out.
    /// </summary>
    private int _battle_score;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("battle_score")]
    public int battle_score
    {
      get { return _battle_score; }
      set { _battle_score = value; }
    }
    /// <summary>
    /// Null unless tag 6 arrives, so code that reads the runes must null-check first.
    /// </summary>
    private PBMsgRuneSlot _rune_slot = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rune_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("rune_slot", Order = 6)]
    public PBMsgRuneSlot rune_slot
    {
      get { return _rune_slot; }
      set { _rune_slot = value; }
    }
    /// <summary>
    /// Readonly with only a getter, so the list is never replaced: protobuf-net and XmlSerializer
    /// add to it, and merging a second payload into the same object appends entries rather than
    /// overwriting them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgMountFashion> _mount_fashion = new global::System.Collections.Generic.List<PBMsgMountFashion>();
    [global::ProtoBuf.ProtoMember(7, Name=@"mount_fashion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("mount_fashion", Order = 7)]
    public global::System.Collections.Generic.List<PBMsgMountFashion> mount_fashion
    {
      get { return _mount_fashion; }
    }
    /// <summary>
    /// Keeps wire fields this class does not declare, so re-serializing the mount keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
