/*
 * Server reply holding one result code under field tag 1.
 */
namespace ZentaRix
{
  /// <summary>
  /// The result of a rename: 1 is success, any other value is a message code.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgCharNameChangeResponse")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgCharNameChangeResponse")]
  public class PBMsgCharNameChangeResponse : global::ProtoBuf.IExtensible
  {
    public PBMsgCharNameChangeResponse() {}
    
    /// <summary>
    /// A code of 0 matches DefaultValue and is skipped when serialized. A decoded reply with no
    /// field 1 therefore yields 0, never 1, so the success value must be sent explicitly.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("ret_code")]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
