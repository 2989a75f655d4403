/*
 * Describes one ranking row as seven optional protobuf fields numbered 1 to 7. The tag numbers,
 * not the C# names, identify fields on the wire, so renumbering breaks every peer that reads the
 * message. Each field's DefaultValue matches its initial value, so protobuf-net omits zero counts,
 * an empty name and rank 0. A reader therefore cannot tell a zero that was sent from a field that
 * was absent.
 */
namespace ZentaRix
{
  /// <summary>
  /// One player of a CangQiong kill ranking: place, character, kills and deaths, and the exp and
  /// honor (money) the battle gave.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRankNode")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRankNode")]
  public class PBMsgRankNode : global::ProtoBuf.IExtensible
  {
    public PBMsgRankNode() {}
    
    private int _rank;
    /// <summary>
    /// TwosComplement means a plain varint: rank 3 is written as key byte 0x08 (field 1, wire type
    /// 0) followed by 0x03, while a negative rank would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("rank")]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// An unsigned 64-bit value, so identifiers beyond the int range survive; as a varint it takes
    /// one to ten bytes.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts as an empty string that matches its DefaultValue, so an unset name is not serialized
    /// and reads back as empty rather than null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("name")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private uint _killnum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"killnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("killnum")]
    public uint killnum
    {
      get { return _killnum; }
      set { _killnum = value; }
    }
    private uint _deathnum;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deathnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("deathnum")]
    public uint deathnum
    {
      get { return _deathnum; }
      set { _deathnum = value; }
    }
    private uint _exp;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("exp")]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private uint _money;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("money")]
    public uint money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Holds fields whose tag numbers this class does not declare, so they survive a
    /// read-then-write round trip. protobuf-net creates it lazily, only when asked with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
