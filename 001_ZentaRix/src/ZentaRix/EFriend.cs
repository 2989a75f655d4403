/*
 * Declares the enums used by friend-list records and requests. They cover which list an entry is
 * added to or removed from, its type, search conditions, focus, energy give and gather states,
 * head icon operations, online state and which field an update carries. Each is a protobuf-net
 * contract that also serializes through XmlSerializer, and every member is pinned to an explicit
 * number and text name. Most of these enums start at 1, so their default value 0 names no member;
 * only the focus, gather and give enums define 0. The same list name has different numbers in
 * different enums, so casting a value from one enum to another does not keep its name.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace ZentaRix {
	#region Enums
	/// <summary>
	/// Starts at 1 with no 0 member, so default(EFriendAddType) is an unnamed value. The numbers do
	/// not line up with EFriendType: casting EFriendAddType_Black (2) to EFriendType gives
	/// EFriendType_Positive, not EFriendType_Black (4).
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendAddType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendAddType")]
	public enum EFriendAddType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendAddType_Friend")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendAddType_Friend", Value=1)]
		EFriendAddType_Friend = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendAddType_Black")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendAddType_Black", Value=2)]
		EFriendAddType_Black = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendAddType_Enemy")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendAddType_Enemy", Value=3)]
		EFriendAddType_Enemy = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendAddType_Contact")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendAddType_Contact", Value=4)]
		EFriendAddType_Contact = 4
	}
	
	/// <summary>
	/// The member names and their XML and protobuf names all use the spelling Condtion, so a lookup
	/// by text must use that exact spelling.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendCondtionType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendCondtionType")]
	public enum EFriendCondtionType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendCondtionType_Level")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendCondtionType_Level", Value=1)]
		EFriendCondtionType_Level = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendCondtionType_City")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendCondtionType_City", Value=2)]
		EFriendCondtionType_City = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendCondtionType_Popular")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendCondtionType_Popular", Value=3)]
		EFriendCondtionType_Popular = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendCondtionType_Apply")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendCondtionType_Apply", Value=4)]
		EFriendCondtionType_Apply = 4
	}
	
	/// <summary>
	/// The members carry the ECharFriendFocusState_ prefix rather than the enum's own name, and
	/// that prefix is also part of their XML and protobuf names. Normal at 0 is the default state.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendFocusState")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendFocusState")]
	public enum EFriendFocusState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"ECharFriendFocusState_Normal")]
		[global::ProtoBuf.ProtoEnum(Name=@"ECharFriendFocusState_Normal", Value=0)]
		ECharFriendFocusState_Normal = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"ECharFriendFocusState_Special")]
		[global::ProtoBuf.ProtoEnum(Name=@"ECharFriendFocusState_Special", Value=1)]
		ECharFriendFocusState_Special = 1
	}
	
	/// <summary>
	/// Three states from 0 to 2, with None at 0 as the default, so an entry that was never assigned
	/// reads as none rather than gathering.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendGatherEnergyState")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendGatherEnergyState")]
	public enum EFriendGatherEnergyState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendGatherEnergy_None")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendGatherEnergy_None", Value=0)]
		EFriendGatherEnergy_None = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendGatherEnergy_Gathering")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendGatherEnergy_Gathering", Value=1)]
		EFriendGatherEnergy_Gathering = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendGatherEnergy_Gathered")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendGatherEnergy_Gathered", Value=2)]
		EFriendGatherEnergy_Gathered = 2
	}
	
	/// <summary>
	/// Only None at 0 and Gived at 1 are defined, so the value works as a two-state flag, and the
	/// default is None.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendGiveEnergyState")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendGiveEnergyState")]
	public enum EFriendGiveEnergyState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendGiveEnergy_None")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendGiveEnergy_None", Value=0)]
		EFriendGiveEnergy_None = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendGiveEnergy_Gived")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendGiveEnergy_Gived", Value=1)]
		EFriendGiveEnergy_Gived = 1
	}
	
	/// <summary>
	/// Head icon operations are numbered 1 to 3 with no 0 member, so a zeroed field names none of
	/// upload, update or delete.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendHeadIconType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendHeadIconType")]
	public enum EFriendHeadIconType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendHeadIcon_UpLoad")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendHeadIcon_UpLoad", Value=1)]
		EFriendHeadIcon_UpLoad = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendHeadIcon_Update")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendHeadIcon_Update", Value=2)]
		EFriendHeadIcon_Update = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendHeadIcon_Delete")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendHeadIcon_Delete", Value=3)]
		EFriendHeadIcon_Delete = 3
	}
	
	/// <summary>
	/// Removal kinds have their own numbering. Here Black is 2, Negative 3, Enemy 4 and Contact 5,
	/// while EFriendType gives them 4, 3, 5 and 6. There is also no member matching
	/// EFriendType_Positive.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendRemoveType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendRemoveType")]
	public enum EFriendRemoveType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendRemoveType_Friend")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendRemoveType_Friend", Value=1)]
		EFriendRemoveType_Friend = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendRemoveType_Black")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendRemoveType_Black", Value=2)]
		EFriendRemoveType_Black = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendRemoveType_Negative")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendRemoveType_Negative", Value=3)]
		EFriendRemoveType_Negative = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendRemoveType_Enemy")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendRemoveType_Enemy", Value=4)]
		EFriendRemoveType_Enemy = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendRemoveType_Contact")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendRemoveType_Contact", Value=5)]
		EFriendRemoveType_Contact = 5
	}
	
	/// <summary>
	/// Declares a single member, Online at 1, so any other number, including the default 0, is a
	/// value with no name.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendState")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendState")]
	public enum EFriendState
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendState_Online")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendState_Online", Value=1)]
		EFriendState_Online = 1
	}
	
	/// <summary>
	/// Six list types numbered 1 to 6. EFriendAddType has no Positive or Negative member and
	/// EFriendRemoveType has no Positive member, so those enums cannot name every type listed here.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendType")]
	public enum EFriendType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Normal")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Normal", Value=1)]
		EFriendType_Normal = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Positive")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Positive", Value=2)]
		EFriendType_Positive = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Negative")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Negative", Value=3)]
		EFriendType_Negative = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Black")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Black", Value=4)]
		EFriendType_Black = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Enemy")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Enemy", Value=5)]
		EFriendType_Enemy = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendType_Contact")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendType_Contact", Value=6)]
		EFriendType_Contact = 6
	}
	
	/// <summary>
	/// Update kinds run from 1 to 11 and then jump to 100 and 200. A new kind can take 12 without
	/// clashing. Reusing 100 or 200 would make existing GuildId or Sign values read as the new
	/// kind.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFriendUpdateType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFriendUpdateType")]
	public enum EFriendUpdateType
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_Level")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_Level", Value=1)]
		EFriendUpdateType_Level = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_State")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_State", Value=2)]
		EFriendUpdateType_State = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_Focus")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_Focus", Value=3)]
		EFriendUpdateType_Focus = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_FriendVal")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_FriendVal", Value=4)]
		EFriendUpdateType_FriendVal = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_GiveEnergy")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_GiveEnergy", Value=5)]
		EFriendUpdateType_GiveEnergy = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_GiveState")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_GiveState", Value=6)]
		EFriendUpdateType_GiveState = 6,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_GatherEnergy")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_GatherEnergy", Value=7)]
		EFriendUpdateType_GatherEnergy = 7,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_GatherState")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_GatherState", Value=8)]
		EFriendUpdateType_GatherState = 8,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_BattleScore")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_BattleScore", Value=9)]
		EFriendUpdateType_BattleScore = 9,

        /// <summary>
        /// HeadIcon is 10 and sits between BattleScore at 9 and NewDayFlush at 11, which keeps the
        /// run from 1 to 11 unbroken.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnum(Name = @"EFriendUpdateType_HeadIcon")]
        [global::ProtoBuf.ProtoEnum(Name = @"EFriendUpdateType_HeadIcon", Value = 10)]
        EFriendUpdateType_HeadIcon = 10,

        [global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_NewDayFlush")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_NewDayFlush", Value=11)]
		EFriendUpdateType_NewDayFlush = 11,
		
		/// <summary>
		/// GuildId at 100 is the first number outside the run from 1 to 11, so the values of this
		/// enum are not contiguous and cannot be checked with a simple range test.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_GuildId")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_GuildId", Value=100)]
		EFriendUpdateType_GuildId = 100,
		
		/// <summary>
		/// Sign at 200 is both the highest number and the last member, so a member added after it
		/// needs a comma after this one.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"EFriendUpdateType_Sign")]
		[global::ProtoBuf.ProtoEnum(Name=@"EFriendUpdateType_Sign", Value=200)]
		EFriendUpdateType_Sign = 200
	}
	
	#endregion
	
}

#endregion Designer generated code
