/*
 * Server notice that names an event id and carries two parameter lists, one of ints and one of
 * strings. The message puts no limit on how long either list is, and it ties no int entry to any
 * string entry.
 */
namespace ZentaRix
{
  /// <summary>
  /// A dungeon event the client plays out (a cutscene, a guide, a music change), with its
  /// number and text parameters.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDungeonClientEventNotice")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDungeonClientEventNotice")]
  public class PBMsgDungeonClientEventNotice : global::ProtoBuf.IExtensible
  {
    public PBMsgDungeonClientEventNotice() {}
    
    /// <summary>
    /// 0 is the DefaultValue and is not written, so an event id of 0 cannot be told apart from an
    /// unset one.
    /// </summary>
    private int _event_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"event_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("event_id")]
    public int event_id
    {
      get { return _event_id; }
      set { _event_id = value; }
    }
    /// <summary>
    /// Read-only and never null, so protobuf-net adds decoded values to this list on decode. With
    /// no IsPacked setting, each int is written as its own tag-2 varint, and a negative value takes
    /// ten bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _param_int = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"param_int", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.Xml.Serialization.XmlElement("param_int", Order = 2)]
    public global::System.Collections.Generic.List<int> param_int
    {
      get { return _param_int; }
    }
    /// <summary>
    /// Decoded entries are also added to this list. An empty list writes nothing, and entries keep
    /// the order in which they were written.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _param_string = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"param_string", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("param_string", Order = 3)]
    public global::System.Collections.Generic.List<string> param_string
    {
      get { return _param_string; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
