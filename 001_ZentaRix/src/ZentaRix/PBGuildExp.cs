/*
 * Pairs an origin of type PBEGuildExpOrigin with an exp amount.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildExp")]
  [global::System.Xml.Serialization.XmlType(TypeName = "PBGuildExp")]
  public class PBGuildExp : global::ProtoBuf.IExtensible
  {
    public PBGuildExp() {}
    
    /// <summary>
    /// origin starts as eGuildExp_Mission, and that same value is its DefaultValue. It is left off
    /// the wire, and a message without tag 1 reads back as it, so the initializer and DefaultValue
    /// must stay equal.
    /// </summary>
    private PBEGuildExpOrigin _origin = PBEGuildExpOrigin.eGuildExp_Mission;
    /// <summary>
    /// On the wire the enum travels as its integer value in a varint. XML writes the enum's name in
    /// the attribute.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"origin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(PBEGuildExpOrigin.eGuildExp_Mission)]
    [global::System.Xml.Serialization.XmlAttribute("origin")]
    public PBEGuildExpOrigin origin
    {
      get { return _origin; }
      set { _origin = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("exp")]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
