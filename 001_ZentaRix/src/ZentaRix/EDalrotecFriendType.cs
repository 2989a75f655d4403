namespace ZentaRix
{
  /// <summary>
  /// The list a friend entry belongs to. Friend and black list keep the numbers of
  /// EFriendAddType; a pending request is 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EDalrotecFriendType")]
  [global::System.Xml.Serialization.XmlType(TypeName="EDalrotecFriendType")]
  public enum EDalrotecFriendType
  {
    [global::System.Xml.Serialization.XmlEnum(Name=@"GEFriendType_Pending")]
    [global::ProtoBuf.ProtoEnum(Name=@"GEFriendType_Pending", Value=0)]
    GEFriendType_Pending = 0,
    [global::System.Xml.Serialization.XmlEnum(Name=@"GEFriendType_Friend")]
    [global::ProtoBuf.ProtoEnum(Name=@"GEFriendType_Friend", Value=1)]
    GEFriendType_Friend = 1,
    [global::System.Xml.Serialization.XmlEnum(Name=@"GEFriendType_Black")]
    [global::ProtoBuf.ProtoEnum(Name=@"GEFriendType_Black", Value=2)]
    GEFriendType_Black = 2,
  }
}
