/*
 * Wraps a text as a protobuf-net message, also usable with XmlSerializer, whose flag in field 1
 * tells a reader which of the other two fields to use. Nothing here keeps the flag and the fields
 * in step: both fields can be set, so the reader must check is_dyn_str first.
 */
namespace ZentaRix
{
  /// <summary>
  /// A text that is either plain (original_str) or a dynamic string to build (dyn_str),
  /// as is_dyn_str says.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBStr")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBStr")]
  public class PBStr : global::ProtoBuf.IExtensible
  {
    public PBStr() {}
    
    private bool _is_dyn_str;
    /// <summary>
    /// A false flag equals its DefaultValue and is not written, so a plain text carries no field 1
    /// at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_dyn_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::System.Xml.Serialization.XmlAttribute("is_dyn_str")]
    public bool is_dyn_str
    {
      get { return _is_dyn_str; }
      set { _is_dyn_str = value; }
    }
    private string _original_str = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"original_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("original_str")]
    public string original_str
    {
      get { return _original_str; }
      set { _original_str = value; }
    }
    /// <summary>
    /// Null unless set; a null is not written, so a plain text costs no bytes here.
    /// </summary>
    private PBDynStr _dyn_str = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dyn_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    [global::System.Xml.Serialization.XmlElement("dyn_str", Order = 3)]
    public PBDynStr dyn_str
    {
      get { return _dyn_str; }
      set { _dyn_str = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
