/*
 * Carries a ranking as one repeated protobuf field that protobuf-net reads and writes and that
 * XmlSerializer can also map. Each entry is a PBMsgRankNode, kept in the order it appears in the
 * stream.
 */
namespace ZentaRix
{
  /// <summary>
  /// A CangQiong kill ranking, sent during the battle (MSG_CangqiongRank_Notice) and at its end
  /// (MSG_CangqiongReward_Notice).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRankList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgRankList")]
  public class PBMsgRankList : global::ProtoBuf.IExtensible
  {
    public PBMsgRankList() {}
    
    /// <summary>
    /// Created up front and exposed without a setter, so deserialization appends to this same list
    /// and readers never see null. An empty ranking is simply zero entries on the wire.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgRankNode> _rank_list = new global::System.Collections.Generic.List<PBMsgRankNode>();
    [global::ProtoBuf.ProtoMember(1, Name=@"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("rank_list", Order = 1)]
    public global::System.Collections.Generic.List<PBMsgRankNode> rank_list
    {
      get { return _rank_list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
