/*
 * Defines the IMBattle configuration as data contracts that protobuf-net and XmlSerializer can
 * both read and write. PBIMBattleConfig is the root and holds one PBIMBattleBasicVar record plus a
 * list of PBIMBattleList entries keyed by week_day. Each property carries a protobuf tag and an
 * XML name, so one object graph can be loaded from XML and emitted as protobuf, or the reverse.
 * The classes only store values. Each one keeps protobuf fields it does not declare in its own
 * lazily created extension object, so those fields survive a read and a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[XmlType(TypeName="PBIMBattleConfig")]
	[ProtoContract(Name = "PBIMBattleConfig")]
	public class PBIMBattleConfig : IExtensible
	{
		/// <summary>
		/// Starts as null and stays null when the input has no tag 1, so readers must check it
		/// before dereferencing.
		/// </summary>
		private PBIMBattleBasicVar _basic_var;

		/// <summary>
		/// Starts as an empty list, so deserialization can append into it and callers can add
		/// without a null check; the setter can still replace it, including with null.
		/// </summary>
		private List<PBIMBattleList> _battle_list = new List<PBIMBattleList>();

		/// <summary>
		/// Holds protobuf fields that this contract does not declare; GetExtensionObject creates it
		/// only on demand.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// DefaultValue(null) lets both serializers omit the element entirely when basic_var is
		/// unset.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "basic_var", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("basic_var", Order = 1)]
		public PBIMBattleBasicVar basic_var
		{
			get
			{
				return this._basic_var;
			}
			set
			{
				this._basic_var = value;
			}
		}

		/// <summary>
		/// Repeated tag 2. Without an XmlArray wrapper, each entry is written as its own
		/// battle_list element, placed after basic_var because of Order 2.
		/// </summary>
		[XmlElement("battle_list", Order = 2)]
		[ProtoMember(2, Name = "battle_list", DataFormat = DataFormat.Default)]
		public List<PBIMBattleList> battle_list
		{
			get
			{
				return this._battle_list;
			}
			set
			{
				this._battle_list = value;
			}
		}

		/// <summary>
		/// Passes the field by ref so Extensible can create the store and save it here when
		/// createIfMissing is true; otherwise it returns whatever is already stored, which may be
		/// null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[XmlType(TypeName="PBIMBattleBasicVar")]
	[ProtoContract(Name = "PBIMBattleBasicVar")]
	public class PBIMBattleBasicVar : IExtensible
	{
		/// <summary>
		/// The float members use DataFormat.FixedSize, so each takes 4 bytes on the wire whatever
		/// its value.
		/// </summary>
		private float _imbattle_sign_end;

		private float _imbattle_sign_lock_end;

		private float _imbattle_pvp_end;

		/// <summary>
		/// The int members use ZigZag, which keeps small negative numbers short on the wire: -1
		/// encodes as 1, 1 as 2, -2 as 3.
		/// </summary>
		private int _imbattle_win_scends;

		private int _max_sign_battle;

		private int _imbattle_sign_level_limit;

		private int _imbattle_pvp_notice;

		private float _imbattle_rest_end_time;

		private int _imbattle_max_member;

		/// <summary>
		/// The string members start empty rather than null and declare DefaultValue(""), so an
		/// empty value is left out of both protobuf and XML output.
		/// </summary>
		private string _imbattle_token = string.Empty;

		private string _imbattle_kill_rank_reward = string.Empty;

		private IExtension extensionObject;

		/// <summary>
		/// With IsRequired false and DefaultValue 0, a value of exactly 0 is not written, and a
		/// message without tag 1 leaves the property at 0.
		/// </summary>
		[DefaultValue(0f)]
		[ProtoMember(1, IsRequired = false, Name = "imbattle_sign_end", DataFormat = DataFormat.FixedSize)]
		[XmlAttribute("imbattle_sign_end")]
		public float imbattle_sign_end
		{
			get
			{
				return this._imbattle_sign_end;
			}
			set
			{
				this._imbattle_sign_end = value;
			}
		}

		[DefaultValue(0f)]
		[ProtoMember(2, IsRequired = false, Name = "imbattle_sign_lock_end", DataFormat = DataFormat.FixedSize)]
		[XmlAttribute("imbattle_sign_lock_end")]
		public float imbattle_sign_lock_end
		{
			get
			{
				return this._imbattle_sign_lock_end;
			}
			set
			{
				this._imbattle_sign_lock_end = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "imbattle_pvp_end", DataFormat = DataFormat.FixedSize), DefaultValue(0f)]
		[XmlAttribute("imbattle_pvp_end")]
		public float imbattle_pvp_end
		{
			get
			{
				return this._imbattle_pvp_end;
			}
			set
			{
				this._imbattle_pvp_end = value;
			}
		}

		[XmlAttribute("imbattle_win_scends")]
		[ProtoMember(4, IsRequired = false, Name = "imbattle_win_scends", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		public int imbattle_win_scends
		{
			get
			{
				return this._imbattle_win_scends;
			}
			set
			{
				this._imbattle_win_scends = value;
			}
		}

		/// <summary>
		/// Tag numbers do not follow field declaration order; on the wire only the number
		/// identifies a member, so renumbering any tag breaks existing data.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = "imbattle_token", DataFormat = DataFormat.Default), DefaultValue("")]
		[XmlAttribute("imbattle_token")]
		public string imbattle_token
		{
			get
			{
				return this._imbattle_token;
			}
			set
			{
				this._imbattle_token = value;
			}
		}

		[DefaultValue(0)]
		[XmlAttribute("max_sign_battle")]
		[ProtoMember(6, IsRequired = false, Name = "max_sign_battle", DataFormat = DataFormat.ZigZag)]
		public int max_sign_battle
		{
			get
			{
				return this._max_sign_battle;
			}
			set
			{
				this._max_sign_battle = value;
			}
		}

		[ProtoMember(7, IsRequired = false, Name = "imbattle_kill_rank_reward", DataFormat = DataFormat.Default), DefaultValue("")]
		[XmlAttribute("imbattle_kill_rank_reward")]
		public string imbattle_kill_rank_reward
		{
			get
			{
				return this._imbattle_kill_rank_reward;
			}
			set
			{
				this._imbattle_kill_rank_reward = value;
			}
		}

		[ProtoMember(8, IsRequired = false, Name = "imbattle_sign_level_limit", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("imbattle_sign_level_limit")]
		public int imbattle_sign_level_limit
		{
			get
			{
				return this._imbattle_sign_level_limit;
			}
			set
			{
				this._imbattle_sign_level_limit = value;
			}
		}

		[XmlAttribute("imbattle_pvp_notice")]
		[ProtoMember(9, IsRequired = false, Name = "imbattle_pvp_notice", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		public int imbattle_pvp_notice
		{
			get
			{
				return this._imbattle_pvp_notice;
			}
			set
			{
				this._imbattle_pvp_notice = value;
			}
		}

		[XmlAttribute("imbattle_rest_end_time")]
		[DefaultValue(0f)]
		[ProtoMember(10, IsRequired = false, Name = "imbattle_rest_end_time", DataFormat = DataFormat.FixedSize)]
		public float imbattle_rest_end_time
		{
			get
			{
				return this._imbattle_rest_end_time;
			}
			set
			{
				this._imbattle_rest_end_time = value;
			}
		}

		/// <summary>
		/// Tag 11 is the highest tag in this contract; a new member needs an unused number.
		/// </summary>
		[DefaultValue(0)]
		[XmlAttribute("imbattle_max_member")]
		[ProtoMember(11, IsRequired = false, Name = "imbattle_max_member", DataFormat = DataFormat.ZigZag)]
		public int imbattle_max_member
		{
			get
			{
				return this._imbattle_max_member;
			}
			set
			{
				this._imbattle_max_member = value;
			}
		}

		/// <summary>
		/// Gives this record its own extension store, separate from the one on PBIMBattleConfig.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	[Serializable]
	[XmlType(TypeName="PBIMBattleList")]
	[ProtoContract(Name = "PBIMBattleList")]
	public class PBIMBattleList : IExtensible
	{
		/// <summary>
		/// ZigZag-encoded like the other ints; the code places no range check on the value.
		/// </summary>
		private int _week_day;

		private string _battles = string.Empty;

		private IExtension extensionObject;

		[ProtoMember(1, IsRequired = false, Name = "week_day", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("week_day")]
		public int week_day
		{
			get
			{
				return this._week_day;
			}
			set
			{
				this._week_day = value;
			}
		}

		/// <summary>
		/// Holds the battles for one week_day as a single string that this class does not parse;
		/// the empty default is omitted on output.
		/// </summary>
		[XmlAttribute("battles")]
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = "battles", DataFormat = DataFormat.Default)]
		public string battles
		{
			get
			{
				return this._battles;
			}
			set
			{
				this._battles = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
