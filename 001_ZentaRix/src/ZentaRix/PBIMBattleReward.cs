/*
 * Groups one battle's reward entries under the battle id and winIuId, both unsigned 64-bit
 * varints. The entries list is get-only and filled by adding. protobuf-net and XmlSerializer
 * append each decoded PBIMBattleRewardInfo in the order read. Reading into an instance that
 * already holds entries adds to them.
 */
namespace ZentaRix
{
  /// <summary>
  /// The rewards of one battle: the battle, the winning guild and one entry for each rewarded
  /// member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIMBattleReward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIMBattleReward")]
  public class PBIMBattleReward : global::ProtoBuf.IExtensible
  {
    public PBIMBattleReward() {}
    
    /// <summary>
    /// A ulong id is written as an unsigned varint of up to ten bytes. An id of 0 is left out, so 0
    /// cannot be told apart from a missing id.
    /// </summary>
    private ulong _battleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("battleId")]
    public ulong battleId
    {
      get { return _battleId; }
      set { _battleId = value; }
    }
    private ulong _winIuId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winIuId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("winIuId")]
    public ulong winIuId
    {
      get { return _winIuId; }
      set { _winIuId = value; }
    }
    private readonly global::System.Collections.Generic.List<PBIMBattleRewardInfo> _infos = new global::System.Collections.Generic.List<PBIMBattleRewardInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("infos", Order = 3)]
    public global::System.Collections.Generic.List<PBIMBattleRewardInfo> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
