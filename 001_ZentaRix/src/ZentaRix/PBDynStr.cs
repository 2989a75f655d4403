/*
 * Holds a text key and an ordered list of parameters. protobuf-net serializes them as fields 1 and
 * 2, and XmlSerializer as an attribute and repeated elements.
 */
using System.Collections.Generic;

namespace ZentaRix
{
  /// <summary>
  /// A string built at run time: the key of its text and the parameters filled into it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDynStr")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBDynStr")]
  public class PBDynStr : global::ProtoBuf.IExtensible
  {
    public PBDynStr() {}

    private string _str_name = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"str_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    [global::System.Xml.Serialization.XmlAttribute("str_name")]
    public string str_name
    {
      get { return _str_name; }
      set { _str_name = value; }
    }

    /// <summary>
    /// This list has a setter, unlike the get-only lists in other contracts here. A caller may swap
    /// in a whole new list, and code holding the old list then no longer sees changes. Parameters
    /// keep their list order on the wire.
    /// </summary>
    private List<PBParam> _str_params = new List<PBParam>();
    [global::ProtoBuf.ProtoMember(2, Name=@"str_params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("str_params", Order=2)]
    public List<PBParam> str_params
    {
      get { return _str_params; }
      set { _str_params = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
