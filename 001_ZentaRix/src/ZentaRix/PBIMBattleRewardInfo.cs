/*
 * Serializes one reward entry: an imId, a member name, a list of item ids and a version, under
 * protobuf field numbers 1 to 4. Scalar fields are skipped when they equal their defaults. The
 * item list has no setter and is filled by adding.
 */
namespace ZentaRix
{
  /// <summary>
  /// The reward of one member of a battle: who, and the sheet id of each item given.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBIMBattleRewardInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBIMBattleRewardInfo")]
  public class PBIMBattleRewardInfo : global::ProtoBuf.IExtensible
  {
    public PBIMBattleRewardInfo() {}
    
    private ulong _imId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"imId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("imId")]
    public ulong imId
    {
      get { return _imId; }
      set { _imId = value; }
    }
    private string _memberName = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"memberName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("memberName")]
    public string memberName
    {
      get { return _memberName; }
      set { _memberName = value; }
    }
    /// <summary>
    /// This list is not marked packed, so each uint goes out as a varint with its own field-3 tag.
    /// A list of three ids writes three tagged varints, kept in list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _itemInfo = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"itemInfo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("itemInfo", Order = 3)]
    public global::System.Collections.Generic.List<uint> itemInfo
    {
      get { return _itemInfo; }
    }
    /// <summary>
    /// Field 4 follows the item list in numbering but is an independent optional varint. It is not
    /// written when 0.
    /// </summary>
    private uint _version;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("version")]
    public uint version
    {
      get { return _version; }
      set { _version = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
