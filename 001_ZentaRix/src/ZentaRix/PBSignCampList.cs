/*
 * Wraps one repeated field of PBSignCamp entries so that a whole list can be sent as a single
 * message.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBSignCampList")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBSignCampList")]
  public class PBSignCampList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Starts empty, and the setter can replace it with any list, including null.
    /// </summary>
    private global::System.Collections.Generic.List<PBSignCamp> _sign_list = new global::System.Collections.Generic.List<PBSignCamp>();
    
    public PBSignCampList() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    /// <summary>
    /// Tag 1 with no default: an empty list writes no bytes, so an empty message and an empty list
    /// look the same to a reader.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name="sign_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.Xml.Serialization.XmlElement("sign_list", Order=1)]
    public global::System.Collections.Generic.List<PBSignCamp> sign_list
    {
      get { return _sign_list; }
      set { _sign_list = value; }
    }
  }
}
