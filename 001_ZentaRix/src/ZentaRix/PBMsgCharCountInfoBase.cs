/*
 * Serializes a per-character counter record with six optional fields: an unsigned count_id and
 * five signed ints for the type and for the done, bought, total and left times. protobuf-net
 * writes each as a varint under numbers 1 to 6 and drops any that is 0. A fresh counter with
 * nothing used therefore sends only its nonzero fields. Fields this contract does not declare
 * survive in the extension object.
 */
namespace ZentaRix
{
  /// <summary>
  /// One of the character's counted activities: id and type, times done, bought, allowed and left.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharCountInfoBase")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharCountInfoBase")]
  public class PBMsgCharCountInfoBase : global::ProtoBuf.IExtensible
  {
    public PBMsgCharCountInfoBase() {}
    
    private uint _count_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("count_id")]
    public uint count_id
    {
      get { return _count_id; }
      set { _count_id = value; }
    }
    private int _count_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("count_type")]
    public int count_type
    {
      get { return _count_type; }
      set { _count_type = value; }
    }
    /// <summary>
    /// The times are stored separately and never derived from each other in this class. For
    /// example, do_times 3 and total_times 5 do not set left_times to 2; left_times comes only from
    /// the sender.
    /// </summary>
    private int _do_times;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"do_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("do_times")]
    public int do_times
    {
      get { return _do_times; }
      set { _do_times = value; }
    }
    private int _buy_times;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("buy_times")]
    public int buy_times
    {
      get { return _buy_times; }
      set { _buy_times = value; }
    }
    private int _total_times;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("total_times")]
    public int total_times
    {
      get { return _total_times; }
      set { _total_times = value; }
    }
    /// <summary>
    /// Since 0 is the default, a counter with no uses left sends no field 6. It reads back as 0,
    /// the same as a counter that never set it.
    /// </summary>
    private int _left_times;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"left_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("left_times")]
    public int left_times
    {
      get { return _left_times; }
      set { _left_times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
