/*
 * Carries one integer, draw_reward_ub_cost, which starts at 10 rather than zero in both the
 * protobuf and XML forms.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBBaseInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBBaseInfo")]
  public class PBBaseInfo : global::ProtoBuf.IExtensible
  {
    public PBBaseInfo() {}
    
    /// <summary>
    /// The initializer and the DefaultValue must both stay 10. protobuf-net skips writing a value
    /// equal to the default, so if the two differed, a stored 10 would come back as the
    /// initializer's value.
    /// </summary>
    private int _draw_reward_ub_cost = (int)10;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"draw_reward_ub_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)10)]
    [global::System.Xml.Serialization.XmlAttribute("draw_reward_ub_cost")]
    public int draw_reward_ub_cost
    {
      get { return _draw_reward_ub_cost; }
      set { _draw_reward_ub_cost = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
