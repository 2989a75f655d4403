/*
 * Names three instance events, numbered 1 to 3, with the same names used for protobuf-net and XML
 * output. Zero has no member, so an unassigned value of this type is none of them.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    [ProtoContract(Name = @"EInstanceEventType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "EInstanceEventType")]
    public enum EInstanceEventType
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("enInsEvent_OverTime")]
        [ProtoEnum(Name = @"enInsEvent_OverTime", Value = 1)]
        enInsEvent_OverTime = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("enInsEvent_Hover")]
        [ProtoEnum(Name = @"enInsEvent_Hover", Value = 2)]
        enInsEvent_Hover = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("enInsEvent_Dehover")]
        [ProtoEnum(Name = @"enInsEvent_Dehover", Value = 3)]
        enInsEvent_Dehover = 3
    }
}
