/*
 * Wraps a list of PBDyeSkills entries so the whole set can be read or written as one message.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDyeCfg")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBDyeCfg")]
  public class PBDyeCfg : global::ProtoBuf.IExtensible
  {
    public PBDyeCfg() {}
    
    /// <summary>
    /// Each entry goes on the wire as its own field-1 record with a length prefix. The list starts
    /// empty and non-null, and deserialized items are added to it.
    /// </summary>
    private global::System.Collections.Generic.List<PBDyeSkills> _dye_skills = new global::System.Collections.Generic.List<PBDyeSkills>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dye_skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("dye_skills", Order = 1)]
    public global::System.Collections.Generic.List<PBDyeSkills> dye_skills
    {
      get { return _dye_skills; }
      set { _dye_skills = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
