#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
namespace ZentaRix {
	#region Enums
	/// <summary>
	/// Values run from 0 to 2 with no gaps, and normal is 0, so a damage type that was never
	/// assigned reads as normal.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFightDamageType")]
	[global::ProtoBuf.ProtoContract(Name=@"EFightDamageType")]
	public enum EFightDamageType
	{
		
		/// <summary>
		/// The XmlEnum name and the ProtoEnum name both repeat the member name, and Value repeats
		/// its number. Keep all three in step when editing a member, because protobuf writes the
		/// number and XML writes the name.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"normal")]
		[global::ProtoBuf.ProtoEnum(Name=@"normal", Value=0)]
		normal = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"block")]
		[global::ProtoBuf.ProtoEnum(Name=@"block", Value=1)]
		block = 1,
		
		/// <summary>
		/// crit is the highest value, so a new damage kind would take 3. Reusing 2 instead would
		/// make 2s that are already stored or sent read as the new kind.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"crit")]
		[global::ProtoBuf.ProtoEnum(Name=@"crit", Value=2)]
		crit = 2
	}
	
	/// <summary>
	/// Values run from 0 to 24 with no gaps, and NONE at 0 is what an unassigned action holds.
	/// </summary>
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EFightAction")]
	[global::ProtoBuf.ProtoContract(Name=@"EFightAction")]
	public enum EFightAction
	{
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"NONE")]
		[global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
		NONE = 0,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"UseSkill")]
		[global::ProtoBuf.ProtoEnum(Name=@"UseSkill", Value=1)]
		UseSkill = 1,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"HIT")]
		[global::ProtoBuf.ProtoEnum(Name=@"HIT", Value=2)]
		HIT = 2,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Hurt")]
		[global::ProtoBuf.ProtoEnum(Name=@"Hurt", Value=3)]
		Hurt = 3,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Dead")]
		[global::ProtoBuf.ProtoEnum(Name=@"Dead", Value=4)]
		Dead = 4,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Cure")]
		[global::ProtoBuf.ProtoEnum(Name=@"Cure", Value=5)]
		Cure = 5,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"AngerAdd")]
		[global::ProtoBuf.ProtoEnum(Name=@"AngerAdd", Value=6)]
		AngerAdd = 6,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"AngerSub")]
		[global::ProtoBuf.ProtoEnum(Name=@"AngerSub", Value=7)]
		AngerSub = 7,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Dodge")]
		[global::ProtoBuf.ProtoEnum(Name=@"Dodge", Value=8)]
		Dodge = 8,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"AddBuff")]
		[global::ProtoBuf.ProtoEnum(Name=@"AddBuff", Value=9)]
		AddBuff = 9,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"RemoveBuff")]
		[global::ProtoBuf.ProtoEnum(Name=@"RemoveBuff", Value=10)]
		RemoveBuff = 10,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Killer")]
		[global::ProtoBuf.ProtoEnum(Name=@"Killer", Value=11)]
		Killer = 11,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Relive")]
		[global::ProtoBuf.ProtoEnum(Name=@"Relive", Value=12)]
		Relive = 12,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"PoDun")]
		[global::ProtoBuf.ProtoEnum(Name=@"PoDun", Value=13)]
		PoDun = 13,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"BeatBack")]
		[global::ProtoBuf.ProtoEnum(Name=@"BeatBack", Value=14)]
		BeatBack = 14,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"Assault")]
		[global::ProtoBuf.ProtoEnum(Name=@"Assault", Value=15)]
		Assault = 15,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"BeTaunt")]
		[global::ProtoBuf.ProtoEnum(Name=@"BeTaunt", Value=16)]
		BeTaunt = 16,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"BeginBoot")]
		[global::ProtoBuf.ProtoEnum(Name=@"BeginBoot", Value=17)]
		BeginBoot = 17,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"EndBoot")]
		[global::ProtoBuf.ProtoEnum(Name=@"EndBoot", Value=18)]
		EndBoot = 18,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"UseBootSkill")]
		[global::ProtoBuf.ProtoEnum(Name=@"UseBootSkill", Value=19)]
		UseBootSkill = 19,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"WinkMove")]
		[global::ProtoBuf.ProtoEnum(Name=@"WinkMove", Value=20)]
		WinkMove = 20,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"UseDelaySkill")]
		[global::ProtoBuf.ProtoEnum(Name=@"UseDelaySkill", Value=21)]
		UseDelaySkill = 21,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"CureMp")]
		[global::ProtoBuf.ProtoEnum(Name=@"CureMp", Value=22)]
		CureMp = 22,
		
		[global::System.Xml.Serialization.XmlEnum(Name=@"AbSorbHp")]
		[global::ProtoBuf.ProtoEnum(Name=@"AbSorbHp", Value=23)]
		AbSorbHp = 23,
		
		/// <summary>
		/// FlushBuff at 24 ends the list. A member added after it needs a comma after this one,
		/// plus a fresh number such as 25 in both the member and its ProtoEnum Value.
		/// </summary>
		[global::System.Xml.Serialization.XmlEnum(Name=@"FlushBuff")]
		[global::ProtoBuf.ProtoEnum(Name=@"FlushBuff", Value=24)]
		FlushBuff = 24
	}
	
	#endregion
	
}

#endregion Designer generated code
