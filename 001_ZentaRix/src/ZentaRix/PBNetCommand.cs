/*
 * Declares the enums used in network messages, each marked for both protobuf-net and XmlSerializer
 * so that one type serves binary and XML encoding. For every attributed member, the ProtoEnum
 * Value equals the C# constant, and both Name attributes repeat the member name. As a result, the
 * number on the wire, the XML text and the name in code stay in step. Renumbering a member changes
 * what peers and stored data decode to, so a new member needs an unused number. Several enums
 * share numeric layouts, most clearly the scene types and play types, whose values are built from
 * the same bit-sized bases.
 */
namespace ZentaRix
{
	
	/// <summary>
	/// Numbering starts at 1, so default(PBMatchType), which is 0, matches no member; a
	/// zero-initialized variable or field of this type holds an unnamed value rather than Single.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMatchType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMatchType")]
	public enum PBMatchType
	{
		
		/// <summary>
		/// protobuf-net writes the ProtoEnum Value, and XmlSerializer writes the XmlEnum Name; here
		/// both agree with the C# member, so changing one without the others makes binary, XML and
		/// code disagree.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Single")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Single", Value=1)]
		enPBMatchType_Single = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Team")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Team", Value=2)]
		enPBMatchType_Team = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Team2")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Team2", Value=3)]
		enPBMatchType_Team2 = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Room")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Room", Value=4)]
		enPBMatchType_Room = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Cqpk")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Cqpk", Value=5)]
		enPBMatchType_Cqpk = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_Battle")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_Battle", Value=6)]
		enPBMatchType_Battle = 6,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchType_NoDungeon")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchType_NoDungeon", Value=7)]
		enPBMatchType_NoDungeon = 7
	}

	/// <summary>
	/// Because None is -1, default(PBETowerAwardType) is eTowerAwardType_First rather than None;
	/// anything meaning "no award type" has to be set to -1 explicitly.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBETowerAwardType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBETowerAwardType")]
	public enum PBETowerAwardType
	{
		
		/// <summary>
		/// Protobuf encodes enum values as int32 varints, so this negative value is sign-extended
		/// and takes ten bytes on the wire, against one byte for 0 or 1.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerAwardType_None")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerAwardType_None", Value=-1)]
		eTowerAwardType_None = -1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerAwardType_First")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerAwardType_First", Value=0)]
		eTowerAwardType_First = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerAwardType_Stage")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerAwardType_Stage", Value=1)]
		eTowerAwardType_Stage = 1
	}

	/// <summary>
	/// Same layout as PBETowerAwardType: None is -1, so a zero-initialized value reads as
	/// eTowerDifficulty_Simple, not None.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBETowerDifficulty")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBETowerDifficulty")]
	public enum PBETowerDifficulty
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerDifficulty_None")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerDifficulty_None", Value=-1)]
		eTowerDifficulty_None = -1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerDifficulty_Simple")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerDifficulty_Simple", Value=0)]
		eTowerDifficulty_Simple = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerDifficulty_Hard")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerDifficulty_Hard", Value=1)]
		eTowerDifficulty_Hard = 1
	}

	/// <summary>
	/// Unlike the other two tower enums, None here is 0, so default(PBETowerType) is None; the
	/// remaining members run 1 to 6 with no gaps.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBETowerType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBETowerType")]
	public enum PBETowerType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_None")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_None", Value=0)]
		eTowerType_None = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_DoubleDamage")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_DoubleDamage", Value=1)]
		eTowerType_DoubleDamage = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_LimitTime")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_LimitTime", Value=2)]
		eTowerType_LimitTime = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_ProtectNPC")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_ProtectNPC", Value=3)]
		eTowerType_ProtectNPC = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_SkillNoCD")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_SkillNoCD", Value=4)]
		eTowerType_SkillNoCD = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_AutoAOE")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_AutoAOE", Value=5)]
		eTowerType_AutoAOE = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eTowerType_Recover")]
		[global::ProtoBuf.ProtoEnum(Name=@"eTowerType_Recover", Value=6)]
		eTowerType_Recover = 6
	}

	/// <summary>
	/// Starts at enNone = 0, so a zero-initialized value is enNone; the other three kinds are 1 to
	/// 3. The member names carry no type prefix, so the bare names are also what appear in XML and
	/// protobuf.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMapCreateDungeonType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMapCreateDungeonType")]
	public enum PBMapCreateDungeonType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enNone")]
		[global::ProtoBuf.ProtoEnum(Name=@"enNone", Value=0)]
		enNone = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enDynamic")]
		[global::ProtoBuf.ProtoEnum(Name=@"enDynamic", Value=1)]
		enDynamic = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enGlobalStatic")]
		[global::ProtoBuf.ProtoEnum(Name=@"enGlobalStatic", Value=2)]
		enGlobalStatic = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enLineStatic")]
		[global::ProtoBuf.ProtoEnum(Name=@"enLineStatic", Value=3)]
		enLineStatic = 3
	}

	/// <summary>
	/// Two values starting at 1; a zero-initialized value names neither of them.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMatchSpanType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMatchSpanType")]
	public enum PBMatchSpanType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchSpanType_Local")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchSpanType_Local", Value=1)]
		enPBMatchSpanType_Local = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchSpanType_Span")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchSpanType_Span", Value=2)]
		enPBMatchSpanType_Span = 2
	}

	/// <summary>
	/// Agree is 1 and Refuse is 2, matching PBTeamAnswerType member for member; the two are still
	/// distinct types, so converting between them needs an explicit cast.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMatchConfirmAnswerType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMatchConfirmAnswerType")]
	public enum PBMatchConfirmAnswerType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBMatchConfirmAnswerType_Agree")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBMatchConfirmAnswerType_Agree", Value=1)]
		PBMatchConfirmAnswerType_Agree = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBMatchConfirmAnswerType_Refuse")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBMatchConfirmAnswerType_Refuse", Value=2)]
		PBMatchConfirmAnswerType_Refuse = 2
	}

	/// <summary>
	/// Consecutive 1 to 4. The member names use the prefix enPBMatchCondType rather than the type
	/// name, and since the Name attributes copy the member names, that prefix is what XML and
	/// protobuf see.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMatchMustCondType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMatchMustCondType")]
	public enum PBMatchMustCondType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchCondType_Level")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchCondType_Level", Value=1)]
		enPBMatchCondType_Level = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchCondType_BattleScore")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchCondType_BattleScore", Value=2)]
		enPBMatchCondType_BattleScore = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchCondType_PvPScoreSeg")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchCondType_PvPScoreSeg", Value=3)]
		enPBMatchCondType_PvPScoreSeg = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchCondType_Camp")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchCondType_Camp", Value=4)]
		enPBMatchCondType_Camp = 4
	}

	/// <summary>
	/// Consecutive 1 to 3 and kept apart from PBMatchMustCondType, so the number 1 is Level in one
	/// type and MatchTime in the other.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMatchBetterCondType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMatchBetterCondType")]
	public enum PBMatchBetterCondType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchBetterCondType_MatchTime")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchBetterCondType_MatchTime", Value=1)]
		enPBMatchBetterCondType_MatchTime = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchBetterCondType_SameShardFirst")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchBetterCondType_SameShardFirst", Value=2)]
		enPBMatchBetterCondType_SameShardFirst = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBMatchBetterCondType_DiffRole")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBMatchBetterCondType_DiffRole", Value=3)]
		enPBMatchBetterCondType_DiffRole = 3
	}

	/// <summary>
	/// Values are grouped by the PBESceneType bases 16, 32, 64, 128 and 256, each play type being a
	/// base plus a small index: 33 = 32 + 1, 67 = 64 + 3, 131 = 128 + 3, 258 = 256 + 2, 261 = 256 +
	/// 5. eSPT_SelectRole = 1 sits below every base. A new member needs a number unused within its
	/// block.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBEScenePlayType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBEScenePlayType")]
	public enum PBEScenePlayType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_SelectRole")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_SelectRole", Value=1)]
		eSPT_SelectRole = 1,
		
		/// <summary>
		/// 16 equals eST_MainCity, and 32 below equals eST_Wild, so for these two the play type and
		/// the scene type carry the same number.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_MainCity")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_MainCity", Value=16)]
		eSPT_MainCity = 16,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_Wild")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_Wild", Value=32)]
		eSPT_Wild = 32,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"esPT_BianJing")]
		[global::ProtoBuf.ProtoEnum(Name=@"esPT_BianJing", Value=33)]
		esPT_BianJing = 33,
		
		/// <summary>
		/// The 64 block: SinglePvE 64, SinglePvP 65, ChallengePvP 67, ClimbTower 68; 66 has no
		/// member.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_SinglePvE")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_SinglePvE", Value=64)]
		eSPT_SinglePvE = 64,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_SinglePvP")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_SinglePvP", Value=65)]
		eSPT_SinglePvP = 65,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_ChallengePvP")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_ChallengePvP", Value=67)]
		eSPT_ChallengePvP = 67,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_ClimbTower")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_ClimbTower", Value=68)]
		eSPT_ClimbTower = 68,
		
		/// <summary>
		/// The 128 block holds 128, 131 and 132; the 256 block below holds 258, 261 and 263.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_TeamPvE")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_TeamPvE", Value=128)]
		eSPT_TeamPvE = 128,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_GuildBoss")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_GuildBoss", Value=131)]
		eSPT_GuildBoss = 131,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_Battlefield")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_Battlefield", Value=132)]
		eSPT_Battlefield = 132,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_GuildBattle")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_GuildBattle", Value=258)]
		eSPT_GuildBattle = 258,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_CangQiongPK")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_CangQiongPK", Value=261)]
		eSPT_CangQiongPK = 261,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eSPT_LinkDungeon")]
		[global::ProtoBuf.ProtoEnum(Name=@"eSPT_LinkDungeon", Value=263)]
		eSPT_LinkDungeon = 263
	}

	/// <summary>
	/// The scene kinds are single bits: 16, 32, 64, 128 and 256. eST_SceneTypeMask and
	/// eST_SceneTypeOffset are helper constants stored in the same enum rather than scene kinds, so
	/// Enum.GetValues lists them alongside the real ones.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBESceneType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBESceneType")]
	public enum PBESceneType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_MainCity")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_MainCity", Value=16)]
		eST_MainCity = 16,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_Wild")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_Wild", Value=32)]
		eST_Wild = 32,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_Single")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_Single", Value=64)]
		eST_Single = 64,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_MultiPvE")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_MultiPvE", Value=128)]
		eST_MultiPvE = 128,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_MultiPvP")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_MultiPvP", Value=256)]
		eST_MultiPvP = 256,
		
		/// <summary>
		/// 240 is binary 11110000, covering the bits for 16 through 128. For example, play type 67
		/// (01000011) masked with 240 gives 64, and 131 gives 128.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_SceneTypeMask")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_SceneTypeMask", Value=240)]
		eST_SceneTypeMask = 240,
		
		/// <summary>
		/// 4 is the position of the lowest mask bit, so shifting a masked value right by it maps
		/// 16, 32, 64 and 128 to 1, 2, 4 and 8; for example, 64 &gt;&gt; 4 = 4.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"eST_SceneTypeOffset")]
		[global::ProtoBuf.ProtoEnum(Name=@"eST_SceneTypeOffset", Value=4)]
		eST_SceneTypeOffset = 4
	}

	/// <summary>
	/// Two levels numbered 1 and 2; 0 is not a member.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgFlyType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgFlyType")]
	public enum PBMsgFlyType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enFlyType_Low")]
		[global::ProtoBuf.ProtoEnum(Name=@"enFlyType_Low", Value=1)]
		enFlyType_Low = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enFlyType_High")]
		[global::ProtoBuf.ProtoEnum(Name=@"enFlyType_High", Value=2)]
		enFlyType_High = 2
	}

	/// <summary>
	/// Ride is 1 and Rest is 2; a zero-initialized value names neither.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBMsgMountOper")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgMountOper")]
	public enum PBMsgMountOper
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enMountOper_Ride")]
		[global::ProtoBuf.ProtoEnum(Name=@"enMountOper_Ride", Value=1)]
		enMountOper_Ride = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enMountOper_Rest")]
		[global::ProtoBuf.ProtoEnum(Name=@"enMountOper_Rest", Value=2)]
		enMountOper_Rest = 2
	}

	/// <summary>
	/// Start is 1 and Cancel is 2, the same numbering pattern as PBMsgMountOper, but the types are
	/// not interchangeable without a cast.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBOpCollectType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBOpCollectType")]
	public enum PBOpCollectType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enOpCollectType_Start")]
		[global::ProtoBuf.ProtoEnum(Name=@"enOpCollectType_Start", Value=1)]
		enOpCollectType_Start = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enOpCollectType_Cancel")]
		[global::ProtoBuf.ProtoEnum(Name=@"enOpCollectType_Cancel", Value=2)]
		enOpCollectType_Cancel = 2
	}

	/// <summary>
	/// Numbering starts at 0 here, so a zero-initialized value is enPBRespawnType_Pay.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBRespawnType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBRespawnType")]
	public enum PBRespawnType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBRespawnType_Pay")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBRespawnType_Pay", Value=0)]
		enPBRespawnType_Pay = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBRespawnType_BackCity")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBRespawnType_BackCity", Value=1)]
		enPBRespawnType_BackCity = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBRespawnType_Point")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBRespawnType_Point", Value=2)]
		enPBRespawnType_Point = 2
	}

	/// <summary>
	/// Members 1 to 16 are distinct single bits, so several can be ORed into one value; for
	/// example, LeaderInfo | Mount | AutoFollow = 1 + 4 + 16 = 21. The enum has no [Flags]
	/// attribute, so ToString on a combined value such as 21 prints the number rather than member
	/// names.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBTeamFollowInfoType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBTeamFollowInfoType")]
	public enum PBTeamFollowInfoType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_LeaderInfo")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_LeaderInfo", Value=1)]
		enPBTeamFollowInfoType_LeaderInfo = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_ListIndex")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_ListIndex", Value=2)]
		enPBTeamFollowInfoType_ListIndex = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_Mount")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_Mount", Value=4)]
		enPBTeamFollowInfoType_Mount = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_AutoFight")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_AutoFight", Value=8)]
		enPBTeamFollowInfoType_AutoFight = 8,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_AutoFollow")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_AutoFollow", Value=16)]
		enPBTeamFollowInfoType_AutoFollow = 16,
		
		/// <summary>
		/// 255 is every bit of the low byte, which includes 32, 64 and 128 that no member names;
		/// ALL is therefore not equal to the OR of the five flags, which is 31, and tests should
		/// use &amp; against a single flag rather than == against ALL.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamFollowInfoType_ALL")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamFollowInfoType_ALL", Value=255)]
		enPBTeamFollowInfoType_ALL = 255
	}

	/// <summary>
	/// Wait is 1 and End is 2; a zero-initialized value names neither.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBSinglePvPWaitState")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBSinglePvPWaitState")]
	public enum PBSinglePvPWaitState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBSinglePvPWaitState_Wait")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBSinglePvPWaitState_Wait", Value=1)]
		enPBSinglePvPWaitState_Wait = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBSinglePvPWaitState_End")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBSinglePvPWaitState_End", Value=2)]
		enPBSinglePvPWaitState_End = 2
	}

	/// <summary>
	/// Three result kinds numbered 1 to 3; the member names repeat the type name as their prefix.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBShakeResultType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBShakeResultType")]
	public enum PBShakeResultType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBShakeResultType_Redpacket")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBShakeResultType_Redpacket", Value=1)]
		PBShakeResultType_Redpacket = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBShakeResultType_Wine")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBShakeResultType_Wine", Value=2)]
		PBShakeResultType_Wine = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBShakeResultType_GameItem")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBShakeResultType_GameItem", Value=3)]
		PBShakeResultType_GameItem = 3
	}

	/// <summary>
	/// Same numbers as PBMatchConfirmAnswerType: Agree is 1 and Refuse is 2.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBTeamAnswerType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBTeamAnswerType")]
	public enum PBTeamAnswerType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamAnswerType_Agree")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamAnswerType_Agree", Value=1)]
		enPBTeamAnswerType_Agree = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enPBTeamAnswerType_Refuse")]
		[global::ProtoBuf.ProtoEnum(Name=@"enPBTeamAnswerType_Refuse", Value=2)]
		enPBTeamAnswerType_Refuse = 2
	}

	/// <summary>
	/// Two purposes numbered 1 and 2; 0 is not a member.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"PBTeamPurposeType")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBTeamPurposeType")]
	public enum PBTeamPurposeType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBTeamPurposeType_Guaji")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBTeamPurposeType_Guaji", Value=1)]
		PBTeamPurposeType_Guaji = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PBTeamPurposeType_TeamDungeon")]
		[global::ProtoBuf.ProtoEnum(Name=@"PBTeamPurposeType_TeamDungeon", Value=2)]
		PBTeamPurposeType_TeamDungeon = 2
	}

	/// <summary>
	/// Seven states numbered 0 to 6 with no gaps, so a zero-initialized value is
	/// eDailySign_NotAvailible.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"eDailySignState")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"eDailySignState")]
	public enum eDailySignState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_NotAvailible")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_NotAvailible", Value=0)]
		eDailySign_NotAvailible = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_Retroactive")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_Retroactive", Value=1)]
		eDailySign_Retroactive = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_VipReplace")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_VipReplace", Value=2)]
		eDailySign_VipReplace = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_CanSign")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_CanSign", Value=3)]
		eDailySign_CanSign = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_HasSignNotVip")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_HasSignNotVip", Value=4)]
		eDailySign_HasSignNotVip = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_AllSign")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_AllSign", Value=5)]
		eDailySign_AllSign = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eDailySign_NotDate")]
		[global::ProtoBuf.ProtoEnum(Name=@"eDailySign_NotDate", Value=6)]
		eDailySign_NotDate = 6
	}

	/// <summary>
	/// Numbering starts at 0, so a zero-initialized value is enRewardState_Get. The last three
	/// members are plain C# aliases without ProtoEnum or XmlEnum attributes.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"enRewardState")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"enRewardState")]
	public enum enRewardState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enRewardState_Get")]
		[global::ProtoBuf.ProtoEnum(Name=@"enRewardState_Get", Value=0)]
		enRewardState_Get = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enRewardState_UnGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"enRewardState_UnGet", Value=1)]
		enRewardState_UnGet = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enRewardState_CannotGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"enRewardState_CannotGet", Value=2)]
		enRewardState_CannotGet = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enRewardState_UNKNOWN")]
		[global::ProtoBuf.ProtoEnum(Name=@"enRewardState_UNKNOWN", Value=3)]
		enRewardState_UNKNOWN = 3,

		/// <summary>
		/// CAS_CAN_GET and QUEST_STATE_READY equal UnGet (1), and QUEST_STATE_FINISH equals Get
		/// (0). Because the values are shared, Enum.ToString and Enum.GetName on 0 or 1 may return
		/// either an alias or the attributed name, and .NET does not specify which, so compare
		/// values rather than names.
		/// </summary>
		CAS_CAN_GET = enRewardState_UnGet,
		QUEST_STATE_READY = enRewardState_UnGet,
		QUEST_STATE_FINISH = enRewardState_Get,
	}

	/// <summary>
	/// Starts at 1, unlike enRewardState: Get is 0 there but 2 here, so values cannot be carried
	/// between the two types by a cast alone.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"eActivityReward")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"eActivityReward")]
	public enum eActivityReward
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eActivity_notGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"eActivity_notGet", Value=1)]
		eActivity_notGet = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eActivity_Get")]
		[global::ProtoBuf.ProtoEnum(Name=@"eActivity_Get", Value=2)]
		eActivity_Get = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eActivity_HasGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"eActivity_HasGet", Value=3)]
		eActivity_HasGet = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eActivity_OutTime")]
		[global::ProtoBuf.ProtoEnum(Name=@"eActivity_OutTime", Value=4)]
		eActivity_OutTime = 4
	}

	/// <summary>
	/// UNKNOWN is a real member with value 4, distinct from the unnamed 0 that a zero-initialized
	/// value of this type holds.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"enNewRoleBuyState")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"enNewRoleBuyState")]
	public enum enNewRoleBuyState
	{

		[global::System.Xml.Serialization.XmlEnum(Name=@"enNewRoleBuyState_HasBuy")]
		[global::ProtoBuf.ProtoEnum(Name=@"enNewRoleBuyState_HasBuy", Value=1)]
		enNewRoleBuyState_HasBuy = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enNewRoleBuyState_Cannot")]
		[global::ProtoBuf.ProtoEnum(Name=@"enNewRoleBuyState_Cannot", Value=2)]
		enNewRoleBuyState_Cannot = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enNewRoleBuyState_CanBuy")]
		[global::ProtoBuf.ProtoEnum(Name=@"enNewRoleBuyState_CanBuy", Value=3)]
		enNewRoleBuyState_CanBuy = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"enNewRoleBuyState_UNKNOWN")]
		[global::ProtoBuf.ProtoEnum(Name=@"enNewRoleBuyState_UNKNOWN", Value=4)]
		enNewRoleBuyState_UNKNOWN = 4
	}

	/// <summary>
	/// Same numbers and order as the first three members of eActivityReward, with no out-of-time
	/// state; the types are distinct, so converting needs an explicit cast.
	/// </summary>
	[global::ProtoBuf.ProtoContractAttribute(Name=@"eRechargeReward")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"eRechargeReward")]
	public enum eRechargeReward
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eRecharge_NotGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"eRecharge_NotGet", Value=1)]
		eRecharge_NotGet = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eRecharge_Get")]
		[global::ProtoBuf.ProtoEnum(Name=@"eRecharge_Get", Value=2)]
		eRecharge_Get = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"eRecharge_HasGet")]
		[global::ProtoBuf.ProtoEnum(Name=@"eRecharge_HasGet", Value=3)]
		eRecharge_HasGet = 3
	}
}
