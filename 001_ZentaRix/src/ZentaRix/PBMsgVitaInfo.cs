/*
 * Describes one equipment as a protobuf-net contract that XmlSerializer can also read. The slot
 * and the static properties are nested messages in fields 1 and 3, score is a varint in field 2,
 * and ball_info is a repeated field 4 with one entry per PBMsgVitBall. Both serializers leave out
 * a member equal to its DefaultValue, so a reader that gets no slot keeps null.
 */
namespace ZentaRix
{
  /// <summary>
  /// The vitalize state of one equipment: where it lies, its battle score, its static properties and
  /// its soul balls.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgVitaInfo")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgVitaInfo")]
  public class PBMsgVitaInfo : global::ProtoBuf.IExtensible
  {
    public PBMsgVitaInfo() {}
    
    private PBMsgSlot _item_slot = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_slot", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("item_slot", Order = 1)]
    public PBMsgSlot item_slot
    {
      get { return _item_slot; }
      set { _item_slot = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("score")]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private PBProperties _static_prop = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"static_prop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("static_prop", Order = 3)]
    public PBProperties static_prop
    {
      get { return _static_prop; }
      set { _static_prop = value; }
    }
    /// <summary>
    /// Read-only and created with the object, so it is never null; both serializers add the items
    /// they read to this same list, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PBMsgVitBall> _ball_info = new global::System.Collections.Generic.List<PBMsgVitBall>();
    /// <summary>
    /// In XML each ball becomes its own ball_info element with no wrapping element; every element
    /// member here carries an Order, because XmlSerializer requires one on all element members once
    /// any of them has one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"ball_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("ball_info", Order = 4)]
    public global::System.Collections.Generic.List<PBMsgVitBall> ball_info
    {
      get { return _ball_info; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
