namespace ZentaRix
{
  /// <summary>
  /// States of an equipment soul ball (PBMsgVitBall.state) as the inheritance panel reads them. They
  /// share the numbers of Common.TItemSoulState that the upgrade panels read from the same field:
  /// the vitalize sum counts the holding balls (Valid 102, Full 104), and the level count skips the
  /// balls being inherited (Invalid 103, UnKnown 200), as CEquipUpgradeExPanel does.
  /// </summary>
  [global::System.Xml.Serialization.XmlType(TypeName="PBM_TSoulBallState")]
  [global::ProtoBuf.ProtoContract(Name=@"PBM_TSoulBallState")]
  public enum PBM_TSoulBallState {

    [global::System.Xml.Serialization.XmlEnum(Name="enOnHolding")]
    [global::ProtoBuf.ProtoEnum(Name=@"enOnHolding", Value=104)]
    enOnHolding = 104,
    [global::System.Xml.Serialization.XmlEnum(Name="enLowerHolding")]
    [global::ProtoBuf.ProtoEnum(Name=@"enLowerHolding", Value=102)]
    enLowerHolding = 102,
    [global::System.Xml.Serialization.XmlEnum(Name="enPreInheriting")]
    [global::ProtoBuf.ProtoEnum(Name=@"enPreInheriting", Value=103)]
    enPreInheriting = 103,
    [global::System.Xml.Serialization.XmlEnum(Name="enInheriting")]
    [global::ProtoBuf.ProtoEnum(Name=@"enInheriting", Value=200)]
    enInheriting = 200,
  }
}
