/*
 * Pairs a signed title value with a list of PBMsgItemQuantity items, and PBRewardCamp keeps these
 * in member_title_reward_list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTitleReward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBTitleReward")]
  public class PBTitleReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// title is ZigZag, so -2 is sent as 3, and 0 is the default that is not written.
    /// </summary>
    private int _title;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts empty so items can be added at once, and is written as repeated tag 2 entries in list
    /// order.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgItemQuantity> _reward_list = new global::System.Collections.Generic.List<PBMsgItemQuantity>();
    
    public PBTitleReward() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("title")]
    public int title
    {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// The list is the only XML element, set at Order 2, while title is written as an attribute.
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
