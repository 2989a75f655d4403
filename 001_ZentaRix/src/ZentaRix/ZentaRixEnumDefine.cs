/*
 * Declares four enums exchanged through protobuf-net and XmlSerializer. ProtoContract and XmlType
 * give each enum type its name in both formats. Each member also carries ProtoEnum and XmlEnum
 * attributes with its own name and value, so both formats map the same names to the same numbers.
 * All values are explicit, so changing a number or a name changes what the other side of the
 * exchange decodes.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{[ProtoContract(Name = "EAIDungeonSettleType")]
[XmlTypeAttribute(TypeName = "EAIDungeonSettleType")]
public enum EAIDungeonSettleType
{
		/// <summary>
		/// Zero is enAIDS_Invalid, so a field left at its default value reads as invalid.
		/// </summary>
		[ProtoEnum(Name = "enAIDS_Invalid", Value = 0)]
		[XmlEnum("enAIDS_Invalid")]
		enAIDS_Invalid = 0,
		[ProtoEnum(Name = "enAIDS_KillAllMonster", Value = 1)]
		[XmlEnum("enAIDS_KillAllMonster")]
		enAIDS_KillAllMonster = 1,
		[ProtoEnum(Name = "enAIDS_KillMonster", Value = 2)]
		[XmlEnum("enAIDS_KillMonster")]
		enAIDS_KillMonster = 2,
		[ProtoEnum(Name = "enAIDS_OpenAllBox", Value = 3)]
		[XmlEnum("enAIDS_OpenAllBox")]
		enAIDS_OpenAllBox = 3,
		[ProtoEnum(Name = "enAIDS_OpenCollection", Value = 4)]
		[XmlEnum("enAIDS_OpenCollection")]
		enAIDS_OpenCollection = 4,
		[ProtoEnum(Name = "enAIDS_PlayerDie", Value = 5)]
		[XmlEnum("enAIDS_PlayerDie")]
		enAIDS_PlayerDie = 5,
		[ProtoEnum(Name = "enAIDS_TimeLimit", Value = 6)]
		[XmlEnum("enAIDS_TimeLimit")]
		enAIDS_TimeLimit = 6,
		/// <summary>
		/// The Value in each ProtoEnum must match the member's C# value, as it does in every entry
		/// here.
		/// </summary>
		[ProtoEnum(Name = "enAIDS_DungeonEnd_PlayerHpPercent", Value = 7)]
		[XmlEnum("enAIDS_DungeonEnd_PlayerHpPercent")]
		enAIDS_DungeonEnd_PlayerHpPercent = 7,
		[ProtoEnum(Name = "enAIDS_PlayerHpPercent", Value = 8)]
		[XmlEnum("enAIDS_PlayerHpPercent")]
		enAIDS_PlayerHpPercent = 8,
		[ProtoEnum(Name = "enAIDS_NoUseMagicWeapon", Value = 9)]
		[XmlEnum("enAIDS_NoUseMagicWeapon")]
		enAIDS_NoUseMagicWeapon = 9,
		[ProtoEnum(Name = "enAIDS_NpcHpPercent", Value = 10)]
		[XmlEnum("enAIDS_NpcHpPercent")]
		enAIDS_NpcHpPercent = 10,
}

/// <summary>
/// This enum starts at 1, so the default value 0 of an unset field matches no named member.
/// </summary>
[ProtoContract(Name = "ECharAcceptFlag")]
[XmlTypeAttribute(TypeName = "ECharAcceptFlag")]
public enum ECharAcceptFlag
{
		[ProtoEnum(Name = "enRefuse", Value = 1)]
		[XmlEnum("enRefuse")]
		enRefuse = 1,
		[ProtoEnum(Name = "enWait", Value = 2)]
		[XmlEnum("enWait")]
		enWait = 2,
		[ProtoEnum(Name = "enAccept", Value = 3)]
		[XmlEnum("enAccept")]
		enAccept = 3,
}

/// <summary>
/// Zero is CDT_Other, the catch-all kind; the named platforms start at 1.
/// </summary>
[ProtoContract(Name = "EClientDeviceType")]
[XmlTypeAttribute(TypeName = "EClientDeviceType")]
public enum EClientDeviceType
{
		[ProtoEnum(Name = "CDT_Other", Value = 0)]
		[XmlEnum("CDT_Other")]
		CDT_Other = 0,
		[ProtoEnum(Name = "CDT_IOS", Value = 1)]
		[XmlEnum("CDT_IOS")]
		CDT_IOS = 1,
		[ProtoEnum(Name = "CDT_Android", Value = 2)]
		[XmlEnum("CDT_Android")]
		CDT_Android = 2,
		[ProtoEnum(Name = "CDT_WP8", Value = 3)]
		[XmlEnum("CDT_WP8")]
		CDT_WP8 = 3,
}

/// <summary>
/// Event kinds also start at 1, which leaves 0 unnamed.
/// </summary>
[ProtoContract(Name = "EClientEventType")]
[XmlTypeAttribute(TypeName = "EClientEventType")]
public enum EClientEventType
{
		[ProtoEnum(Name = "enClientEvent_Stroy", Value = 1)]
		[XmlEnum("enClientEvent_Stroy")]
		enClientEvent_Stroy = 1,
		[ProtoEnum(Name = "enClientEvent_Guide", Value = 2)]
		[XmlEnum("enClientEvent_Guide")]
		enClientEvent_Guide = 2,
		[ProtoEnum(Name = "enClientEvent_Hint", Value = 3)]
		[XmlEnum("enClientEvent_Hint")]
		enClientEvent_Hint = 3,
		[ProtoEnum(Name = "enClientEvent_Music", Value = 4)]
		[XmlEnum("enClientEvent_Music")]
		enClientEvent_Music = 4,
}

}
