/*
 * Packs one notice into a protobuf-net message of five fields, four unsigned varints and one
 * string, which XmlSerializer can also write as attributes of a single element. Each field is left
 * out when it equals its default, zero or the empty string, so a receiver cannot tell an absent
 * field from a zero one.
 */
namespace ZentaRix
{
  /// <summary>
  /// Sent to all when a top-ranked player logs in: the rank, the player and where it entered.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBRankTopPlayerLoginNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRankTopPlayerLoginNotice")]
  public class PBRankTopPlayerLoginNotice : global::ProtoBuf.IExtensible
  {
    public PBRankTopPlayerLoginNotice() {}
    
    /// <summary>
    /// Unsigned values stay short on the wire: rank_order 200 is the key byte 0x08 followed by 0xC8
    /// 0x01, three bytes in all.
    /// </summary>
    private uint _rank_order;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("rank_order")]
    public uint rank_order
    {
      get { return _rank_order; }
      set { _rank_order = value; }
    }
    /// <summary>
    /// Starts as the empty string, never null, so readers can use it at once; a null assigned here
    /// is simply not written.
    /// </summary>
    private string _char_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("char_name")]
    public string char_name
    {
      get { return _char_name; }
      set { _char_name = value; }
    }
    private uint _char_camp;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_camp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("char_camp")]
    public uint char_camp
    {
      get { return _char_camp; }
      set { _char_camp = value; }
    }
    private uint _map_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("map_id")]
    public uint map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private uint _line_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("line_id")]
    public uint line_id
    {
      get { return _line_id; }
      set { _line_id = value; }
    }
    /// <summary>
    /// Holds fields from a sender that this class does not know, so they are not lost when the
    /// message is written again; it is created lazily through IExtensible.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
