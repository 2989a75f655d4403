/*
 * Defines the guild battle wire messages, which protobuf-net encodes by their numeric ProtoMember
 * tags and XmlSerializer by their XmlAttribute and XmlElement names. Requests carry a battle id or
 * nothing, and responses carry a ret_code, some of them with a nested record or a list of records.
 * Notices wrap a single nested record. PBMsgApplyRankResponse holds PBIMBattleApply entries,
 * PBMsgGetBattleLordResponse holds PBIMBattle entries, PBMsgJoinIMBattleResponse holds a
 * PBIMBattleInfo with PBIMMember entries, and PBMsgBattleDynamicInfoNotice holds a
 * PBIMBattleDynamicInfo. Each class keeps an IExtension, so fields with tags it does not declare
 * survive a decode and a re-encode.
 */
using ZentaRix;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
namespace ZentaRix
{
	/// <summary>
	/// Holds only a result code. The field starts at 0 and matches DefaultValue(0), so a message
	/// left at 0 encodes to no field bytes, and an empty payload decodes back to 0.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgSignGuildBattleResponse")]
	[ProtoContract(Name="PBMsgSignGuildBattleResponse")]
	public class PBMsgSignGuildBattleResponse : IExtensible
	{
		private int _ret_code;
		/// <summary>
		/// Buffer that protobuf-net fills with any decoded fields whose tags this class does not
		/// declare. It stays null until GetExtensionObject is asked to create it.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// ZigZag maps signed values to unsigned ones before varint encoding, so -1 is sent as 1
		/// and 1 is sent as 2. A small negative code therefore takes one byte instead of ten.
		/// </summary>
		[DefaultValue(0), XmlAttribute("ret_code"), ProtoMember(1, IsRequired=false, Name="ret_code", DataFormat=DataFormat.ZigZag)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		/// <summary>
		/// This is an explicit interface implementation, so it is reachable only through an
		/// IExtensible reference. The shared Extensible helper allocates the buffer in the ref
		/// field when createIfMissing is true, and otherwise leaves it as it is. Every class below
		/// repeats this same method.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// The single battle_id is written under tag 2, not 1. The tag, not the property name or its
	/// position, identifies the field on the wire, so the receiving side must read tag 2.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgApplyRankRequest")]
	[ProtoContract(Name="PBMsgApplyRankRequest")]
	public class PBMsgApplyRankRequest : IExtensible
	{
		private ulong _battle_id;
		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement writes the ulong as a plain varint. An id of 300 takes two bytes, and
		/// values near the top of the ulong range take ten.
		/// </summary>
		[DefaultValue(0f), XmlAttribute("battle_id"), ProtoMember(2, IsRequired=false, Name="battle_id", DataFormat=DataFormat.TwosComplement)]
		public ulong battle_id
		{
			get
			{
				return this._battle_id;
			}
			set
			{
				this._battle_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Answer carrying a list of PBIMBattleApply entries for one battle_id, plus a result code
	/// under tag 3.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgApplyRankResponse")]
	[ProtoContract(Name="PBMsgApplyRankResponse")]
	public class PBMsgApplyRankResponse : IExtensible
	{
		private ulong _battle_id;
		/// <summary>
		/// Starts as an empty list, so callers can Add without a null check. protobuf-net decodes
		/// each repeated tag-2 entry by appending to the existing list, so merging into an instance
		/// that already holds entries adds to them.
		/// </summary>
		private List<PBIMBattleApply> _apply_list = new List<PBIMBattleApply>();
		/// <summary>
		/// Initialized to 1 to agree with DefaultValue(1). protobuf-net skips writing a value equal
		/// to the declared default, so a ret_code of 1 is never sent. The receiver gets 1 back only
		/// because this initializer runs before decoding. A ret_code of 0 is sent normally.
		/// </summary>
		private int _ret_code = 1;
		private IExtension extensionObject;

		[DefaultValue(0f), XmlAttribute("battle_id"), ProtoMember(1, IsRequired=false, Name="battle_id", DataFormat=DataFormat.TwosComplement)]
		public ulong battle_id
		{
			get
			{
				return this._battle_id;
			}
			set
			{
				this._battle_id = value;
			}
		}

		/// <summary>
		/// XmlSerializer writes each entry as a repeated apply_list child element, while the scalar
		/// fields become attributes of the enclosing element. Order=2 fixes the list's position
		/// among the child elements.
		/// </summary>
		[XmlElement("apply_list", Order=2), ProtoMember(2, Name="apply_list", DataFormat=DataFormat.Default)]
		public List<PBIMBattleApply> apply_list
		{
			get
			{
				return this._apply_list;
			}
			set
			{
				this._apply_list = value;
			}
		}

		/// <summary>
		/// With the value at 1, the encoded response holds only the battle id and the list entries.
		/// </summary>
		[DefaultValue(1), XmlAttribute("ret_code"), ProtoMember(3, IsRequired=false, Name="ret_code", DataFormat=DataFormat.ZigZag)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// One application record from PBMsgApplyRankResponse.apply_list. It links a guild_id and a
	/// guild_name to a battle_id, together with the apply, index and version integers.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBIMBattleApply")]
	[ProtoContract(Name="PBIMBattleApply")]
	public class PBIMBattleApply : IExtensible
	{
		private int _version;
		private ulong _battle_id;
		private ulong _guild_id;
		private int _apply;
		private int _index;
		/// <summary>
		/// Starts as the empty string to match DefaultValue(""). An empty name is therefore not
		/// written, and an absent name decodes as empty rather than null.
		/// </summary>
		private string _guild_name = string.Empty;
		private IExtension extensionObject;

		/// <summary>
		/// The three int fields use ZigZag and the two ids use TwosComplement. Both sides must
		/// agree on each field's format, since the same varint bytes mean different numbers under
		/// the two encodings; for example, a byte of 3 reads as -2 under ZigZag but as 3 as a plain
		/// varint.
		/// </summary>
		[DefaultValue(0), XmlAttribute("version"), ProtoMember(1, IsRequired=false, Name="version", DataFormat=DataFormat.ZigZag)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		[DefaultValue(0f), XmlAttribute("battle_id"), ProtoMember(2, IsRequired=false, Name="battle_id", DataFormat=DataFormat.TwosComplement)]
		public ulong battle_id
		{
			get
			{
				return this._battle_id;
			}
			set
			{
				this._battle_id = value;
			}
		}

		[DefaultValue(0f), XmlAttribute("guild_id"), ProtoMember(3, IsRequired=false, Name="guild_id", DataFormat=DataFormat.TwosComplement)]
		public ulong guild_id
		{
			get
			{
				return this._guild_id;
			}
			set
			{
				this._guild_id = value;
			}
		}

		[DefaultValue(0), XmlAttribute("apply"), ProtoMember(4, IsRequired=false, Name="apply", DataFormat=DataFormat.ZigZag)]
		public int apply
		{
			get
			{
				return this._apply;
			}
			set
			{
				this._apply = value;
			}
		}

		[DefaultValue(0), XmlAttribute("index"), ProtoMember(5, IsRequired=false, Name="index", DataFormat=DataFormat.ZigZag)]
		public int index
		{
			get
			{
				return this._index;
			}
			set
			{
				this._index = value;
			}
		}

		[DefaultValue(""), XmlAttribute("guild_name"), ProtoMember(6, IsRequired=false, Name="guild_name", DataFormat=DataFormat.Default)]
		public string guild_name
		{
			get
			{
				return this._guild_name;
			}
			set
			{
				this._guild_name = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Request with no declared fields. Its encoded form is empty unless it holds extension data
	/// kept from an earlier decode.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgGetBattleLordRequest")]
	[ProtoContract(Name="PBMsgGetBattleLordRequest")]
	public class PBMsgGetBattleLordRequest : IExtensible
	{
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Pairs a result code, which starts at 1 with the same omit-when-default behavior as in
	/// PBMsgApplyRankResponse, with a list of PBIMBattle records under tag 2.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgGetBattleLordResponse")]
	[ProtoContract(Name="PBMsgGetBattleLordResponse")]
	public class PBMsgGetBattleLordResponse : IExtensible
	{
		/// <summary>
		/// Declared first here, unlike in the other classes. The order of private fields has no
		/// effect on either serializer, since both go by the attributes on the public properties.
		/// </summary>
		private IExtension extensionObject;
		private int _ret_code = 1;
		private List<PBIMBattle> _guild_battle = new List<PBIMBattle>();

		[DefaultValue(1), XmlAttribute("ret_code"), ProtoMember(1, IsRequired=false, Name="ret_code", DataFormat=DataFormat.ZigZag)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		[XmlElement("guild_battle", Order=2), ProtoMember(2, Name="guild_battle", DataFormat=DataFormat.Default)]
		public List<PBIMBattle> guild_battle
		{
			get
			{
				return this._guild_battle;
			}
			set
			{
				this._guild_battle = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Summary record for one battle, returned in lists by PBMsgGetBattleLordResponse. It holds a
	/// ulong battle_id, three uint fields, an int battle_prog, a version and two strings.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBIMBattle")]
	[ProtoContract(Name="PBIMBattle")]
	public class PBIMBattle : IExtensible
	{
		private int _version;
		private ulong _battle_id;
		/// <summary>
		/// The uint fields use TwosComplement, so they are written as unsigned varints. A value of
		/// 300 takes two bytes, and the largest uint takes five.
		/// </summary>
		private uint _dungeon_sheet_id;
		private int _battle_prog;
		private uint _sign_end_time;
		private uint _link_dungeon_id;
		private string _lord_guild_name = string.Empty;
		private string _show_name = string.Empty;
		private IExtension extensionObject;

		[DefaultValue(0), XmlAttribute("version"), ProtoMember(1, IsRequired=false, Name="version", DataFormat=DataFormat.ZigZag)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		[XmlAttribute("battle_id"), ProtoMember(2, IsRequired=false, Name="battle_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
		public ulong battle_id
		{
			get
			{
				return this._battle_id;
			}
			set
			{
				this._battle_id = value;
			}
		}

		[XmlAttribute("dungeon_sheet_id"), ProtoMember(3, IsRequired=false, Name="dungeon_sheet_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint dungeon_sheet_id
		{
			get
			{
				return this._dungeon_sheet_id;
			}
			set
			{
				this._dungeon_sheet_id = value;
			}
		}

		[DefaultValue(0), XmlAttribute("battle_prog"), ProtoMember(4, IsRequired=false, Name="battle_prog", DataFormat=DataFormat.ZigZag)]
		public int battle_prog
		{
			get
			{
				return this._battle_prog;
			}
			set
			{
				this._battle_prog = value;
			}
		}

		[XmlAttribute("sign_end_time"), ProtoMember(5, IsRequired=false, Name="sign_end_time", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint sign_end_time
		{
			get
			{
				return this._sign_end_time;
			}
			set
			{
				this._sign_end_time = value;
			}
		}

		[XmlAttribute("link_dungeon_id"), ProtoMember(6, IsRequired=false, Name="link_dungeon_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0L)]
		public uint link_dungeon_id
		{
			get
			{
				return this._link_dungeon_id;
			}
			set
			{
				this._link_dungeon_id = value;
			}
		}

		[XmlAttribute("lord_guild_name"), ProtoMember(7, IsRequired=false, Name="lord_guild_name", DataFormat=DataFormat.Default), DefaultValue("")]
		public string lord_guild_name
		{
			get
			{
				return this._lord_guild_name;
			}
			set
			{
				this._lord_guild_name = value;
			}
		}

		[DefaultValue(""), XmlAttribute("show_name"), ProtoMember(8, IsRequired=false, Name="show_name", DataFormat=DataFormat.Default)]
		public string show_name
		{
			get
			{
				return this._show_name;
			}
			set
			{
				this._show_name = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Request naming the battle to join. Unlike PBMsgApplyRankRequest, it sends battle_id under
	/// tag 1.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgJoinIMBattleRequest")]
	[ProtoContract(Name="PBMsgJoinIMBattleRequest")]
	public class PBMsgJoinIMBattleRequest : IExtensible
	{
		private ulong _battle_id;
		private IExtension extensionObject;

		[DefaultValue(0f), XmlAttribute("battle_id"), ProtoMember(1, IsRequired=false, Name="battle_id", DataFormat=DataFormat.TwosComplement)]
		public ulong battle_id
		{
			get
			{
				return this._battle_id;
			}
			set
			{
				this._battle_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Response that returns battle_info together with a result code. Unlike the other responses
	/// here, its result code starts at 0.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBMsgJoinIMBattleResponse")]
	[ProtoContract(Name="PBMsgJoinIMBattleResponse")]
	public class PBMsgJoinIMBattleResponse : IExtensible
	{
		/// <summary>
		/// Nested message with DefaultValue(null). When left null it is not written, and an absent
		/// tag 1 decodes to null, so readers must check it before use.
		/// </summary>
		private PBIMBattleInfo _battle_info;
		private int _ret_code;
		private IExtension extensionObject;

		[DefaultValue(null), XmlElement("battle_info", Order=1), ProtoMember(1, IsRequired=false, Name="battle_info", DataFormat=DataFormat.Default)]
		public PBIMBattleInfo battle_info
		{
			get
			{
				return this._battle_info;
			}
			set
			{
				this._battle_info = value;
			}
		}

		[DefaultValue(0), XmlAttribute("ret_code"), ProtoMember(2, IsRequired=false, Name="ret_code", DataFormat=DataFormat.ZigZag)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Battle state sent in PBMsgJoinIMBattleResponse. It holds the battle id, two camps each with
	/// an id, a name and a score, a myCampIndex integer, a hasMember flag and a list of PBIMMember
	/// entries.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBIMBattleInfo")]
	[ProtoContract(Name="PBIMBattleInfo")]
	public class PBIMBattleInfo : IExtensible
	{
		private int _version;
		private ulong _battleId;
		private ulong _campAId;
		private ulong _campBId;
		private int _myCampIndex;
		private int _campAScore;
		private int _campBScore;
		private string _campAName = string.Empty;
		private string _campBName = string.Empty;
		/// <summary>
		/// hasMember is a separate field from the list, and nothing here ties it to members.Count;
		/// each is set and read on its own.
		/// </summary>
		private bool _hasMember;
		private List<PBIMMember> _members = new List<PBIMMember>();
		private IExtension extensionObject;

		[DefaultValue(0), XmlAttribute("version"), ProtoMember(1, IsRequired=false, Name="version", DataFormat=DataFormat.ZigZag)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		[DefaultValue(0f), XmlAttribute("battleId"), ProtoMember(2, IsRequired=false, Name="battleId", DataFormat=DataFormat.TwosComplement)]
		public ulong battleId
		{
			get
			{
				return this._battleId;
			}
			set
			{
				this._battleId = value;
			}
		}

		[XmlAttribute("campAId"), ProtoMember(3, IsRequired=false, Name="campAId", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
		public ulong campAId
		{
			get
			{
				return this._campAId;
			}
			set
			{
				this._campAId = value;
			}
		}

		[ProtoMember(4, IsRequired=false, Name="campBId", DataFormat=DataFormat.TwosComplement), DefaultValue(0f), XmlAttribute("campBId")]
		public ulong campBId
		{
			get
			{
				return this._campBId;
			}
			set
			{
				this._campBId = value;
			}
		}

		[DefaultValue(0), XmlAttribute("myCampIndex"), ProtoMember(5, IsRequired=false, Name="myCampIndex", DataFormat=DataFormat.ZigZag)]
		public int myCampIndex
		{
			get
			{
				return this._myCampIndex;
			}
			set
			{
				this._myCampIndex = value;
			}
		}

		[DefaultValue(0), XmlAttribute("campAScore"), ProtoMember(6, IsRequired=false, Name="campAScore", DataFormat=DataFormat.ZigZag)]
		public int campAScore
		{
			get
			{
				return this._campAScore;
			}
			set
			{
				this._campAScore = value;
			}
		}

		[DefaultValue(0), XmlAttribute("campBScore"), ProtoMember(7, IsRequired=false, Name="campBScore", DataFormat=DataFormat.ZigZag)]
		public int campBScore
		{
			get
			{
				return this._campBScore;
			}
			set
			{
				this._campBScore = value;
			}
		}

		[DefaultValue(""), XmlAttribute("campAName"), ProtoMember(8, IsRequired=false, Name="campAName", DataFormat=DataFormat.Default)]
		public string campAName
		{
			get
			{
				return this._campAName;
			}
			set
			{
				this._campAName = value;
			}
		}

		[ProtoMember(9, IsRequired=false, Name="campBName", DataFormat=DataFormat.Default), XmlAttribute("campBName"), DefaultValue("")]
		public string campBName
		{
			get
			{
				return this._campBName;
			}
			set
			{
				this._campBName = value;
			}
		}

		/// <summary>
		/// With DataFormat.Default, a bool is sent as a varint 0 or 1, and DefaultValue(false)
		/// leaves false out entirely.
		/// </summary>
		[XmlAttribute("hasMember"), ProtoMember(10, IsRequired=false, Name="hasMember", DataFormat=DataFormat.Default), DefaultValue(false)]
		public bool hasMember
		{
			get
			{
				return this._hasMember;
			}
			set
			{
				this._hasMember = value;
			}
		}

		/// <summary>
		/// Order=11 matches the tag. This is the only XmlElement in the class; the other members
		/// are written as attributes.
		/// </summary>
		[XmlElement("members", Order=11), ProtoMember(11, Name="members", DataFormat=DataFormat.Default)]
		public List<PBIMMember> members
		{
			get
			{
				return this._members;
			}
			set
			{
				this._members = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Entry in PBIMBattleInfo.members that pairs a player_id with a player_name and a version.
	/// </summary>
	[Serializable]
	[ProtoContract(Name="PBIMMember"), XmlType(TypeName="PBIMMember")]
	public class PBIMMember : IExtensible
	{
		private ulong _player_id;
		private string _player_name = string.Empty;
		private int _version;
		private IExtension extensionObject;

		[XmlAttribute("player_id"), ProtoMember(1, IsRequired=false, Name="player_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
		public ulong player_id
		{
			get
			{
				return this._player_id;
			}
			set
			{
				this._player_id = value;
			}
		}

		[ProtoMember(2, IsRequired=false, Name="player_name", DataFormat=DataFormat.Default), DefaultValue(""), XmlAttribute("player_name")]
		public string player_name
		{
			get
			{
				return this._player_name;
			}
			set
			{
				this._player_name = value;
			}
		}

		[DefaultValue(0), XmlAttribute("version"), ProtoMember(3, IsRequired=false, Name="version", DataFormat=DataFormat.ZigZag)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Notice wrapping one PBIMBattleDynamicInfo under tag 1. If info is left null, the notice
	/// encodes to an empty payload apart from any kept extension data.
	/// </summary>
	[Serializable]
	[ProtoContract(Name="PBMsgBattleDynamicInfoNotice"), XmlType(TypeName="PBMsgBattleDynamicInfoNotice")]
	public class PBMsgBattleDynamicInfoNotice : IExtensible
	{
		private PBIMBattleDynamicInfo _info;
		private IExtension extensionObject;

		[DefaultValue(null), XmlElement("info", Order=1), ProtoMember(1, IsRequired=false, Name="info", DataFormat=DataFormat.Default)]
		public PBIMBattleDynamicInfo info
		{
			get
			{
				return this._info;
			}
			set
			{
				this._info = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Update record carrying battleId, a tokenPlayer id, both camp scores and the tokenCampA and
	/// tokenCampB flags. It uses the same ZigZag and TwosComplement split as PBIMBattleInfo.
	/// </summary>
	[Serializable]
	[ProtoContract(Name="PBIMBattleDynamicInfo"), XmlType(TypeName="PBIMBattleDynamicInfo")]
	public class PBIMBattleDynamicInfo : IExtensible
	{
		private int _version;
		private ulong _battleId;
		private ulong _tokenPlayer;
		private int _campAScore;
		private int _campBScore;
		/// <summary>
		/// Each flag is omitted when false, so a receiver reads an absent flag as false.
		/// </summary>
		private bool _tokenCampA;
		private bool _tokenCampB;
		private IExtension extensionObject;

		[DefaultValue(0), XmlAttribute("version"), ProtoMember(1, IsRequired=false, Name="version", DataFormat=DataFormat.ZigZag)]
		public int version
		{
			get
			{
				return this._version;
			}
			set
			{
				this._version = value;
			}
		}

		[XmlAttribute("battleId"), ProtoMember(2, IsRequired=false, Name="battleId", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
		public ulong battleId
		{
			get
			{
				return this._battleId;
			}
			set
			{
				this._battleId = value;
			}
		}

		[ProtoMember(3, IsRequired=false, Name="tokenPlayer", DataFormat=DataFormat.TwosComplement), DefaultValue(0f), XmlAttribute("tokenPlayer")]
		public ulong tokenPlayer
		{
			get
			{
				return this._tokenPlayer;
			}
			set
			{
				this._tokenPlayer = value;
			}
		}

		[DefaultValue(0), XmlAttribute("campAScore"), ProtoMember(4, IsRequired=false, Name="campAScore", DataFormat=DataFormat.ZigZag)]
		public int campAScore
		{
			get
			{
				return this._campAScore;
			}
			set
			{
				this._campAScore = value;
			}
		}

		[ProtoMember(5, IsRequired=false, Name="campBScore", DataFormat=DataFormat.ZigZag), XmlAttribute("campBScore"), DefaultValue(0)]
		public int campBScore
		{
			get
			{
				return this._campBScore;
			}
			set
			{
				this._campBScore = value;
			}
		}

		[ProtoMember(6, IsRequired=false, Name="tokenCampA", DataFormat=DataFormat.Default), XmlAttribute("tokenCampA"), DefaultValue(false)]
		public bool tokenCampA
		{
			get
			{
				return this._tokenCampA;
			}
			set
			{
				this._tokenCampA = value;
			}
		}

		[XmlAttribute("tokenCampB"), ProtoMember(7, IsRequired=false, Name="tokenCampB", DataFormat=DataFormat.Default), DefaultValue(false)]
		public bool tokenCampB
		{
			get
			{
				return this._tokenCampB;
			}
			set
			{
				this._tokenCampB = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
	/// <summary>
	/// Notice wrapping one PBIMBattleReward under tag 1. As with the other nested fields, an absent
	/// reward decodes to null.
	/// </summary>
	[Serializable]
	[ProtoContract(Name="PBMsgBattleRewardNotice"), XmlType(TypeName="PBMsgBattleRewardNotice")]
	public class PBMsgBattleRewardNotice : IExtensible
	{
		private PBIMBattleReward _reward;
		private IExtension extensionObject;

		[XmlElement("reward", Order=1), ProtoMember(1, IsRequired=false, Name="reward", DataFormat=DataFormat.Default), DefaultValue(null)]
		public PBIMBattleReward reward
		{
			get
			{
				return this._reward;
			}
			set
			{
				this._reward = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
