/*
 * Ties one PBCampMember to two separate item lists of PBMsgItemQuantity, mail_reward_list and
 * calculate_reward_list. PBRewardCamp holds a list of these entries. The class only carries data,
 * and filling or reading the lists is left to its callers.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMemberReward")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMemberReward")]
  public class PBMemberReward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// member starts null and is omitted while null, so a reward entry can arrive with no member
    /// attached.
    /// </summary>
    private PBCampMember _member = null;
    /// <summary>
    /// Both lists start empty, so Add works on a new object. They are distinct fields, tags 2 and
    /// 3, and this class puts no rule on which list an item goes in.
    /// </summary>
    private global::System.Collections.Generic.List<PBMsgItemQuantity> _mail_reward_list = new global::System.Collections.Generic.List<PBMsgItemQuantity>();
    private global::System.Collections.Generic.List<PBMsgItemQuantity> _calculate_reward_list = new global::System.Collections.Generic.List<PBMsgItemQuantity>();

    public PBMemberReward() {}

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCampMember))]
    [global::System.Xml.Serialization.XmlElement("member", Order=1)]
    public PBCampMember member
    {
      get { return _member; }
      set { _member = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name="mail_reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("mail_reward_list", Order=2)]
    public global::System.Collections.Generic.List<PBMsgItemQuantity> mail_reward_list
    {
      get { return _mail_reward_list; }
      set { _mail_reward_list = value; }
    }
  

    /// <summary>
    /// Repeated tag 3: entries are written one by one in list order, and an empty list writes no
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name="calculate_reward_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("calculate_reward_list", Order=3)]
    public global::System.Collections.Generic.List<PBMsgItemQuantity> calculate_reward_list
    {
      get { return _calculate_reward_list; }
      set { _calculate_reward_list = value; }
    }

    /// <summary>
    /// The extension store is declared last here, unlike in the sibling classes. Its position in
    /// the class has no effect on serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
