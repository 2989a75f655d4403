/*
 * Holds two integers, back_salary_dismiss and back_salary_notice, as varint fields tagged 1 and 2
 * and as XML attributes.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildBasicConfig")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGuildBasicConfig")]
  public class PBGuildBasicConfig : global::ProtoBuf.IExtensible
  {
    public PBGuildBasicConfig() {}
    
    /// <summary>
    /// Both values default to zero, which is omitted on write. The class never compares the two
    /// values.
    /// </summary>
    private int _back_salary_dismiss = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"back_salary_dismiss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("back_salary_dismiss")]
    public int back_salary_dismiss
    {
      get { return _back_salary_dismiss; }
      set { _back_salary_dismiss = value; }
    }
    private int _back_salary_notice = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"back_salary_notice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("back_salary_notice")]
    public int back_salary_notice
    {
      get { return _back_salary_notice; }
      set { _back_salary_notice = value; }
    }
    /// <summary>
    /// GetExtensionObject creates this on demand when createIfMissing is true. protobuf-net stores
    /// fields with unknown tags here and writes them back on serialization, so a round-trip keeps
    /// data this class does not model.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
