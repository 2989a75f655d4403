/*
 * Client request carrying one signed int id under tag 1, for signing in afterwards on a missed
 * day.
 */
namespace ZentaRix
{
  /// <summary>
  /// Request to sign in afterwards for a missed day of the month.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgDailyRetroactiveRequest")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBMsgDailyRetroactiveRequest")]
  public class PBMsgDailyRetroactiveRequest : global::ProtoBuf.IExtensible
  {
    public PBMsgDailyRetroactiveRequest() {}
    
    /// <summary>
    /// Signed here, while the sign-reward requests use uint. An id of 0 is never written and
    /// decodes as 0 when the field is absent.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::System.Xml.Serialization.XmlAttribute("id")]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
