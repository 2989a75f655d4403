/*
 * Defines a protobuf-net message of two signed ints, cur_grid (tag 1) and max_grid (tag 2). Both
 * are varints, 0 is omitted, and nothing here checks one against the other.
 */
namespace ZentaRix
{
  /// <summary>
  /// The grid of one bag: the slots open now and the most slots the bag can open.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgInvGrid")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgInvGrid")]
  public class PBMsgInvGrid : global::ProtoBuf.IExtensible
  {
    public PBMsgInvGrid() {}
    
    /// <summary>
    /// Key byte 08. A cur_grid of 40 is sent as 08 28, and a value of 0 arrives as absent and reads
    /// back as 0.
    /// </summary>
    private int _cur_grid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cur_grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("cur_grid")]
    public int cur_grid
    {
      get { return _cur_grid; }
      set { _cur_grid = value; }
    }
    /// <summary>
    /// Key byte 10. It is independent of cur_grid, and any bound between them is not enforced in
    /// this class.
    /// </summary>
    private int _max_grid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_grid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("max_grid")]
    public int max_grid
    {
      get { return _max_grid; }
      set { _max_grid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
