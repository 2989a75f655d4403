/*
 * Holds a single integer, secial_id, as one entry of PBDyeCfg's dye_skills list.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBDyeSkills")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBDyeSkills")]
  public class PBDyeSkills : global::ProtoBuf.IExtensible
  {
    public PBDyeSkills() {}
    
    /// <summary>
    /// Zero is the default and is not written, so an entry whose secial_id is 0 serializes to an
    /// empty, length-prefixed record in the parent.
    /// </summary>
    private int _secial_id = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"secial_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("secial_id")]
    public int secial_id
    {
      get { return _secial_id; }
      set { _secial_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
