/*
 * Pairs a kill_time with a level_change as one entry of PBGuildBossCfg's npc_adjust list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGBNPCAdjust")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGBNPCAdjust")]
  public class PBGBNPCAdjust : global::ProtoBuf.IExtensible
  {
    public PBGBNPCAdjust() {}
    
    /// <summary>
    /// kill_time defaults to zero and is omitted when zero.
    /// </summary>
    private int _kill_time = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"kill_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("kill_time")]
    public int kill_time
    {
      get { return _kill_time; }
      set { _kill_time = value; }
    }
    /// <summary>
    /// level_change uses TwosComplement rather than ZigZag, so -1 is written as ten bytes (nine
    /// 0xFF then 0x01) after tag 0x10, while +1 takes a single byte. Both round-trip exactly.
    /// </summary>
    private int _level_change = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"level_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level_change")]
    public int level_change
    {
      get { return _level_change; }
      set { _level_change = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
