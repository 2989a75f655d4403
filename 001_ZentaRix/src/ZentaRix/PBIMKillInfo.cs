/*
 * Holds a camp battle's kill tally for serialization: the version and battle id, the player's own
 * kill count and rank, and one PBIMMemberKillInfo per member. Scalar fields are optional varints,
 * dropped from the stream at 0. The members go under field 5 as embedded messages. Their order is
 * kept only because protobuf-net writes and reads repeated entries in list order. This class does
 * not sort the entries or check them against myRank.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// The kill ranking of a camp battle: the player's own kills and rank and each member's kills, in
  /// rank order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIMKillInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIMKillInfo")]
  public class PBIMKillInfo : global::ProtoBuf.IExtensible
  {
    public PBIMKillInfo() {}

    private uint _version = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("version")]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }

    private ulong _battleId = default(ulong);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("battleId")]
    public ulong battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }

    private int _myKill = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"myKill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("myKill")]
    public int myKill
    {
      get { return _myKill; }
      set { _myKill = value; }
    }

    /// <summary>
    /// A rank of 0 is not written and reads back as 0, the same as an unset rank. A negative value
    /// would take ten bytes as a TwosComplement varint.
    /// </summary>
    private int _myRank = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"myRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("myRank")]
    public int myRank
    {
      get { return _myRank; }
      set { _myRank = value; }
    }

    /// <summary>
    /// The list is settable and starts empty. Each entry is length-prefixed, so entries are decoded
    /// one by one into this list.
    /// </summary>
    private List<PBIMMemberKillInfo> _member_kill_info = new List<PBIMMemberKillInfo>();
    [global::ProtoBuf.ProtoMember(5, Name=@"member_kill_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("member_kill_info", Order=5)]
    public List<PBIMMemberKillInfo> member_kill_info
    {
      get { return _member_kill_info; }
      set { _member_kill_info = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
