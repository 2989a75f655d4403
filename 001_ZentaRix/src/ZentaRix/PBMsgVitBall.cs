/*
 * Describes one ball as seven optional signed int fields at tags 1 to 7, all sent as plain varints
 * and all left out when 0. A reader therefore gets 0 both for an explicit zero and for a field the
 * sender never wrote. Any negative value costs ten bytes on the wire.
 */
namespace ZentaRix
{
  /// <summary>
  /// One soul ball of an equipment: its slot, its state (E_VIT_BALL_STATUE / PBM_TSoulBallState), the
  /// value it adds, its quality, the success ratio and the money and lingqi a vitalize costs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVitBall")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVitBall")]
  public class PBMsgVitBall : global::ProtoBuf.IExtensible
  {
    public PBMsgVitBall() {}
    
    private int _slot;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("slot")]
    public int slot
    {
      get { return _slot; }
      set { _slot = value; }
    }
    /// <summary>
    /// A plain int rather than an enum type, so any integer received is stored as-is, and checking
    /// it against the known states falls to the caller.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("state")]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// The property itself is named value, but inside the setter value names the implicit
    /// parameter, so _value = value stores the incoming argument.
    /// </summary>
    private int _value;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("value")]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private int _quantity;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quantity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("quantity")]
    public int quantity
    {
      get { return _quantity; }
      set { _quantity = value; }
    }
    /// <summary>
    /// Sent as a bare integer at tag 5 with no scale applied by this class, so a received 5000 is
    /// stored unchanged as 5000.
    /// </summary>
    private int _sus_ration;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sus_ration", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("sus_ration")]
    public int sus_ration
    {
      get { return _sus_ration; }
      set { _sus_ration = value; }
    }
    /// <summary>
    /// The two costs sit at tags 6 and 7, so a cost of 0 in either one is omitted independently of
    /// the other.
    /// </summary>
    private int _cost_my;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cost_my", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_my")]
    public int cost_my
    {
      get { return _cost_my; }
      set { _cost_my = value; }
    }
    private int _cost_lq;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"cost_lq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cost_lq")]
    public int cost_lq
    {
      get { return _cost_lq; }
      set { _cost_lq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
