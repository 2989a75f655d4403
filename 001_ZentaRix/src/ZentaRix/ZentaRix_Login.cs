/*
 * Declares two enums for a role's online state, each holding the same three states, offline, cache
 * and online, in the same order and marked for protobuf-net and XML.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    [ProtoContract(Name = @"ERoleStatus")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "ERoleStatus")]
    public enum ERoleStatus
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("ROLE_STATUS_OFFLINE")]
        [ProtoEnum(Name = @"ROLE_STATUS_OFFLINE", Value = 1)]
        ROLE_STATUS_OFFLINE = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ROLE_STATUS_CACHE")]
        [ProtoEnum(Name = @"ROLE_STATUS_CACHE", Value = 2)]
        ROLE_STATUS_CACHE = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("ROLE_STATUS_ONLINE")]
        [ProtoEnum(Name = @"ROLE_STATUS_ONLINE", Value = 3)]
        ROLE_STATUS_ONLINE = 3
    }

    /// <summary>
    /// EPlayerOnlineStatus numbers the states from 0 while ERoleStatus starts at 1, so a plain cast
    /// between them is off by one: ROLE_STATUS_CACHE (2) cast to EPlayerOnlineStatus becomes
    /// MSG_OFFLINESTATUS_ONLINE. Subtracting 1 when converting keeps the states matched.
    /// </summary>
    [ProtoContract(Name = @"EPlayerOnlineStatus")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "EPlayerOnlineStatus")]
    public enum EPlayerOnlineStatus
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("MSG_OFFLINESTATUS_OFFLINE")]
        [ProtoEnum(Name = @"MSG_OFFLINESTATUS_OFFLINE", Value = 0)]
        MSG_OFFLINESTATUS_OFFLINE = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("MSG_OFFLINESTATUS_CACHE")]
        [ProtoEnum(Name = @"MSG_OFFLINESTATUS_CACHE", Value = 1)]
        MSG_OFFLINESTATUS_CACHE = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("MSG_OFFLINESTATUS_ONLINE")]
        [ProtoEnum(Name = @"MSG_OFFLINESTATUS_ONLINE", Value = 2)]
        MSG_OFFLINESTATUS_ONLINE = 2
    }
}
