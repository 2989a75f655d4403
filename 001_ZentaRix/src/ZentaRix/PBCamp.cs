/*
 * Describes one camp: a numeric id, an externId with its externGWId, a name, a battle score and a
 * level. PBBattleCamp, PBRewardCamp and PBSignCamp all use it as their camp field, so a change to
 * its tags or types alters all three messages. Every field is optional, and values equal to their
 * defaults are not written by protobuf-net or XmlSerializer.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBCamp")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBCamp")]
  public class PBCamp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// name starts as the empty string rather than null, matching its DefaultValue, so an unset
    /// name is not written.
    /// </summary>
    private string _name = string.Empty;
    private ulong _id;
    private ulong _externId;
    private uint _externGWId;
    private int _battle_score;
    private int _level;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBCamp() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    /// <summary>
    /// Fields 1 to 3 are unsigned and use TwosComplement, a plain varint: values up to 127 take one
    /// byte, and larger ids take more.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="externId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("externId")]
    public ulong externId
    {
      get { return _externId; }
      set { _externId = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="externGWId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::System.Xml.Serialization.XmlAttribute("externGWId")]
    public uint externGWId
    {
      get { return _externGWId; }
      set { _externGWId = value; }
    }
    
    /// <summary>
    /// Tag 4 comes after the ids, although the private field is declared first. Only the tag
    /// decides wire identity, and strings travel as length-prefixed UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("name")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// battle_score and level are signed and ZigZag-encoded, so a score of -3 is sent as 5 and
    /// takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("battle_score")]
    public int battle_score
    {
      get { return _battle_score; }
      set { _battle_score = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("level")]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
  }
}
