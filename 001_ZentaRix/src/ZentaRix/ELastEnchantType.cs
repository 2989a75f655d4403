/*
 * Names the kinds of enchant, numbered 0 to 4, for protobuf-net and XML, with Enchant_Null at 0 so
 * that a default value means none.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    [ProtoContract(Name = @"ELastEnchantType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName = "ELastEnchantType")]
    public enum ELastEnchantType
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("Enchant_Null")]
        [ProtoEnum(Name = @"Enchant_Null", Value = 0)]
        Enchant_Null = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("Enchant_XiLian")]
        [ProtoEnum(Name = @"Enchant_XiLian", Value = 1)]
        Enchant_XiLian = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("Enchant_XiLing")]
        [ProtoEnum(Name = @"Enchant_XiLing", Value = 2)]
        Enchant_XiLing = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("Enchant_ChongZhu")]
        [ProtoEnum(Name = @"Enchant_ChongZhu", Value = 3)]
        Enchant_ChongZhu = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("Enchant_JingLian")]
        [ProtoEnum(Name = @"Enchant_JingLian", Value = 4)]
        Enchant_JingLian = 4,

        /// <summary>
        /// Enchant_None is a second name for 0 and has no serializer attributes of its own. It
        /// compares equal to Enchant_Null, so code may use either name for the same check.
        /// </summary>
        Enchant_None = Enchant_Null,
    }
}
