namespace ZentaRix
{
  /// <summary>
  /// Result codes of a collection reply: collecting or harvesting was broken off.
  /// </summary>
  [global::System.Xml.Serialization.XmlType(TypeName="PBErrorCode")]
  [global::ProtoBuf.ProtoContract(Name=@"PBErrorCode")]
  public enum PBErrorCode {

    [global::System.Xml.Serialization.XmlEnum(Name="EPBEC_AcquisitionCancel")]
    [global::ProtoBuf.ProtoEnum(Name=@"EPBEC_AcquisitionCancel", Value=1)]
    EPBEC_AcquisitionCancel = 1,
    [global::System.Xml.Serialization.XmlEnum(Name="EPBEC_CollectionCancel")]
    [global::ProtoBuf.ProtoEnum(Name=@"EPBEC_CollectionCancel", Value=2)]
    EPBEC_CollectionCancel = 2,
  }
}
