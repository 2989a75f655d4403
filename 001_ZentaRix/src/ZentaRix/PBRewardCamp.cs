/*
 * Groups the reward results for one camp: its PBCamp, a per-member list of PBMemberReward, a list
 * of PBTitleReward and one PBStoreReward. The nesting runs PBRewardCamp to PBMemberReward to a
 * PBCampMember and two item lists. PBStoreReward and PBTitleReward each carry their own
 * PBMsgItemQuantity list, so a whole camp reward is one tree, serialized in one pass.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBRewardCamp")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBRewardCamp")]
  public class PBRewardCamp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// camp and store_reward start null and are skipped while null, so code reading a received
    /// object must check both.
    /// </summary>
    private PBCamp _camp = null;
    private PBStoreReward _store_reward = null;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Both lists start empty and are written as repeated tags 2 and 3 in list order.
    /// </summary>
    private global::System.Collections.Generic.List<PBMemberReward> _member_reward_list = new global::System.Collections.Generic.List<PBMemberReward>();
    private global::System.Collections.Generic.List<PBTitleReward> _member_title_reward_list = new global::System.Collections.Generic.List<PBTitleReward>();

    public PBRewardCamp() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCamp))]
    [global::System.Xml.Serialization.XmlElement("camp", Order=1)]
    public PBCamp camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name="member_reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("member_reward_list", Order=2)]
    public global::System.Collections.Generic.List<PBMemberReward> member_reward_list
    {
      get { return _member_reward_list; }
      set { _member_reward_list = value; }
    }
  

    [global::ProtoBuf.ProtoMember(3, Name="member_title_reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("member_title_reward_list", Order=3)]
    public global::System.Collections.Generic.List<PBTitleReward> member_title_reward_list
    {
      get { return _member_title_reward_list; }
      set { _member_title_reward_list = value; }
    }
  
    /// <summary>
    /// store_reward takes tag 4 although it is declared after the lists. Only the tag number fixes
    /// its wire identity, and XmlSerializer places it fourth by Order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="store_reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBStoreReward))]
    [global::System.Xml.Serialization.XmlElement("store_reward", Order=4)]
    public PBStoreReward store_reward
    {
      get { return _store_reward; }
      set { _store_reward = value; }
    }
  }
}
