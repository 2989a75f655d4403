namespace ZentaRix
{
  /// <summary>
  /// Result codes of the team replies. Succeed is 1, as every ret_code; AlreadyShowMessage (4,
  /// the "failed with no tip" code of MsgSuperFather.CallResult and TServerCode) means the
  /// failure needs no popup.
  /// </summary>
  [global::System.Xml.Serialization.XmlType(TypeName="PBDalrotecErrorCode")]
  [global::ProtoBuf.ProtoContract(Name=@"PBDalrotecErrorCode")]
  public enum PBDalrotecErrorCode {

    [global::System.Xml.Serialization.XmlEnum(Name="enPBDalrotecErrorCode_Succeed")]
    [global::ProtoBuf.ProtoEnum(Name=@"enPBDalrotecErrorCode_Succeed", Value=1)]
    enPBDalrotecErrorCode_Succeed = 1,
    [global::System.Xml.Serialization.XmlEnum(Name="enPBDalrotecErrorCode_AlreadyShowMessage")]
    [global::ProtoBuf.ProtoEnum(Name=@"enPBDalrotecErrorCode_AlreadyShowMessage", Value=4)]
    enPBDalrotecErrorCode_AlreadyShowMessage = 4,
  }
}
