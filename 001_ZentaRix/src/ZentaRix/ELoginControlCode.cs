/*
 * Lists four login control codes, numbered 1 to 4, each mapped to a fixed protobuf number and XML
 * name. Zero is not a member, so a code read as 0, or the default value of the type, matches none
 * of them.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    [ProtoContract(Name = @"ELoginControlCode")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "ELoginControlCode")]
    public enum ELoginControlCode
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("CTL_EnterGame")]
        [ProtoEnum(Name = @"CTL_EnterGame", Value = 1)]
        CTL_EnterGame = 1,
        [global::System.Xml.Serialization.XmlEnumAttribute("CTL_UpdateSrvList")]
        [ProtoEnum(Name = @"CTL_UpdateSrvList", Value = 2)]
        CTL_UpdateSrvList = 2,
        [global::System.Xml.Serialization.XmlEnumAttribute("CTL_ShowSrvList")]
        [ProtoEnum(Name = @"CTL_ShowSrvList", Value = 3)]
        CTL_ShowSrvList = 3,
        [global::System.Xml.Serialization.XmlEnumAttribute("CTL_WEBEnter")]
        [ProtoEnum(Name = @"CTL_WEBEnter", Value = 4)]
        CTL_WEBEnter = 4
    }
}
