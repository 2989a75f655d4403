/*
 * Carries a score update for one member: the PBScoreCampMember it refers to, a kill_score, an
 * area_score and an is_active flag. PBScoreCampMember has kill_score and area_score fields of its
 * own. The same names therefore appear at two levels of this message, and nothing here keeps the
 * two pairs equal.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBMemberSync")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMemberSync")]
  public class PBMemberSync : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null until set. When null, field 1 is left out and a reader gets null back.
    /// </summary>
    private PBScoreCampMember _member = null;
    /// <summary>
    /// Both scores are ZigZag ints: 0 is not written, -1 costs one byte as 1, and 64 costs two
    /// bytes as 128.
    /// </summary>
    private int _kill_score;
    private int _area_score;
    /// <summary>
    /// false is the default and is not written, so a reader cannot tell an explicit false from a
    /// missing field.
    /// </summary>
    private bool _is_active;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBMemberSync() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBScoreCampMember))]
    [global::System.Xml.Serialization.XmlElement("member", Order=1)]
    public PBScoreCampMember member
    {
      get { return _member; }
      set { _member = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="kill_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("kill_score")]
    public int kill_score
    {
      get { return _kill_score; }
      set { _kill_score = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="area_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("area_score")]
    public int area_score
    {
      get { return _area_score; }
      set { _area_score = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="is_active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_active")]
    public bool is_active
    {
      get { return _is_active; }
      set { _is_active = value; }
    }
  }
}
