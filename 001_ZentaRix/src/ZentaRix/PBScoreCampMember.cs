/*
 * Describes one member with scores: a role_id, a signed gw_id, a name, kill and area scores and a
 * player_id. PBMemberSync wraps it as its member field. All six values are written as XML
 * attributes and as protobuf fields 1 to 6, and each is left out when it equals its default.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBScoreCampMember")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBScoreCampMember")]
  public class PBScoreCampMember : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts empty rather than null, so a fresh instance matches its DefaultValue and writes no
    /// name.
    /// </summary>
    private string _name = string.Empty;
    /// <summary>
    /// role_id and player_id are separate ulong fields, tags 1 and 6, and this class does not
    /// relate them.
    /// </summary>
    private ulong _role_id;
    /// <summary>
    /// gw_id is a signed ZigZag int, unlike the unsigned externGWId in PBCamp. A value moved
    /// between the two keeps its meaning only in the shared range 0 to 2147483647.
    /// </summary>
    private int _gw_id;
    /// <summary>
    /// Scores are ZigZag: 100 is sent as 200 and takes two bytes, while -100 is sent as 199.
    /// </summary>
    private int _kill_score;
    private int _area_score;
    private ulong _player_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBScoreCampMember() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("role_id")]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="gw_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("gw_id")]
    public int gw_id
    {
      get { return _gw_id; }
      set { _gw_id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("name")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="kill_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("kill_score")]
    public int kill_score
    {
      get { return _kill_score; }
      set { _kill_score = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="area_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("area_score")]
    public int area_score
    {
      get { return _area_score; }
      set { _area_score = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::System.Xml.Serialization.XmlAttribute("player_id")]
    public ulong player_id
    {
      get { return _player_id; }
      set { _player_id = value; }
    }
  }
}
