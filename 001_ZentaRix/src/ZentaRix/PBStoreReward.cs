/*
 * Pairs a signed rank with a list of PBMsgItemQuantity items, and PBRewardCamp holds one as its
 * store_reward.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBStoreReward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBStoreReward")]
  public class PBStoreReward : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts empty so items can be added at once, and is written as repeated tag 2 entries.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgItemQuantity> _reward_list = new global::System.Collections.Generic.List<PBMsgItemQuantity>();
    private int _rank;

    public PBStoreReward() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// rank is ZigZag and left out at 0, so a reader gets 0 both for rank 0 and for no rank.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="rank", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("rank")]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// reward_list is the only XML element here, set at Order 2, while rank is written as an
    /// attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name="reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("reward_list", Order=2)]
    public global::System.Collections.Generic.List<PBMsgItemQuantity> reward_list
    {
      get { return _reward_list; }
      set { _reward_list = value; }
    }
  }
}
