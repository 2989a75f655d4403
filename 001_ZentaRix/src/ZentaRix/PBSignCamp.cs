/*
 * Pairs a PBCamp with a PBCampApply, and PBSignCampList and PBSignInfo hold lists of these. Both
 * members are nested messages that start null and are omitted while null.
 */
namespace ZentaRix
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBSignCamp")]
  [global::System.Xml.Serialization.XmlType(TypeName="PBSignCamp")]
  public class PBSignCamp : global::ProtoBuf.IExtensible
  {
    private PBCamp _camp = null;
    private PBCampApply _apply = null;
    private global::ProtoBuf.IExtension extensionObject;
    
    public PBSignCamp() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="camp", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCamp))]
    [global::System.Xml.Serialization.XmlElement("camp", Order=1)]
    public PBCamp camp
    {
      get { return _camp; }
      set { _camp = value; }
    }
    /// <summary>
    /// apply is written as a length-delimited sub-message under tag 2 and as the second XML child
    /// element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="apply", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PBCampApply))]
    [global::System.Xml.Serialization.XmlElement("apply", Order=2)]
    public PBCampApply apply
    {
      get { return _apply; }
      set { _apply = value; }
    }
  }
}
