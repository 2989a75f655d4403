/*
 * Snapshot of a character's base data: identifiers, name, camp, role, gender, progression scores,
 * three vp values, status, guild, team, head icon and location ids. protobuf-net maps the
 * properties to tags 1 through 25, and XmlSerializer maps them to attributes. The class performs
 * no computation, so each value is whatever was last set or decoded.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	[Serializable]
	[ProtoContract(Name="PBRoleBase")]
	[XmlType(TypeName="PBRoleBase")]
	public class PBRoleBase : IExtensible
	{
		/// <summary>
		/// role_id is an unsigned 32-bit id and char_id (tag 2) is a 64-bit one. Both are plain
		/// varints, so a value such as 300 encodes in two bytes.
		/// </summary>
		private uint _role_id;

		private ulong _char_id;

		private string _name = string.Empty;

		private uint _camp_id;

		private uint _role;

		private uint _gender;

		private int _level;

		private long _exp;

		private int _battle_score;

		private int _pvp_score;

		private int _kills;

		private int _vip_level;

		private ulong _vpa;

		private ulong _vpb;

		private ulong _vpc;

		private uint _sheet_id;

		/// <summary>
		/// Begins as ROLE_STATUS_OFFLINE, matching the DefaultValue on status, so a role decoded
		/// without tag 17 reads as offline.
		/// </summary>
		private ERoleStatus _status = ERoleStatus.ROLE_STATUS_OFFLINE;

		private uint _login_camp_id;

		private ulong _guild_id;

		private string _guild_name = string.Empty;

		private uint _team_id;

		private string _head_icon = string.Empty;

		private ulong _dungeon_id;

		private ulong _map_id;

		private IExtension extensionObject;

		[DefaultValue(0L)]
		[ProtoMember(1, IsRequired=false, Name="role_id", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("role_id")]
		public uint role_id
		{
			get
			{
				return _role_id;
			}
			set
			{
				_role_id = value;
			}
		}

		[ProtoMember(2, IsRequired=false, Name="char_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		[XmlAttribute("char_id")]
		public ulong char_id
		{
			get
			{
				return _char_id;
			}
			set
			{
				_char_id = value;
			}
		}

		/// <summary>
		/// name, guild_name and head_icon all start as empty strings, so decoding input that omits
		/// them leaves "" rather than null.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(3, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
		[XmlAttribute("name")]
		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[XmlAttribute("camp_id")]
		[ProtoMember(4, IsRequired=false, Name="camp_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint camp_id
		{
			get
			{
				return _camp_id;
			}
			set
			{
				_camp_id = value;
			}
		}

		[DefaultValue(0L)]
		[ProtoMember(5, IsRequired=false, Name="role", DataFormat=DataFormat.TwosComplement)]
		[XmlAttribute("role")]
		public uint role
		{
			get
			{
				return _role;
			}
			set
			{
				_role = value;
			}
		}

		[ProtoMember(6, IsRequired=false, Name="gender", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("gender")]
		public uint gender
		{
			get
			{
				return _gender;
			}
			set
			{
				_gender = value;
			}
		}

		/// <summary>
		/// The signed counters level, exp, battle_score, pvp_score, kills and vip_level all use
		/// ZigZag, so small negatives stay short: -1 maps to 1 and takes one byte.
		/// </summary>
		[XmlAttribute("level")]
		[ProtoMember(7, IsRequired=false, Name="level", DataFormat=DataFormat.ZigZag)]
		[DefaultValue(0)]
		public int level
		{
			get
			{
				return _level;
			}
			set
			{
				_level = value;
			}
		}

		/// <summary>
		/// exp is the only 64-bit ZigZag member here, so values beyond the int range, such as
		/// 3,000,000,000, round-trip without truncation.
		/// </summary>
		[ProtoMember(8, IsRequired=false, Name="exp", DataFormat=DataFormat.ZigZag)]
		[DefaultValue(0L)]
		[XmlAttribute("exp")]
		public long exp
		{
			get
			{
				return _exp;
			}
			set
			{
				_exp = value;
			}
		}

		[ProtoMember(9, IsRequired=false, Name="battle_score", DataFormat=DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("battle_score")]
		public int battle_score
		{
			get
			{
				return _battle_score;
			}
			set
			{
				_battle_score = value;
			}
		}

		[ProtoMember(10, IsRequired=false, Name="pvp_score", DataFormat=DataFormat.ZigZag)]
		[DefaultValue(0)]
		[XmlAttribute("pvp_score")]
		public int pvp_score
		{
			get
			{
				return _pvp_score;
			}
			set
			{
				_pvp_score = value;
			}
		}

		[ProtoMember(11, IsRequired=false, Name="kills", DataFormat=DataFormat.ZigZag)]
		[XmlAttribute("kills")]
		[DefaultValue(0)]
		public int kills
		{
			get
			{
				return _kills;
			}
			set
			{
				_kills = value;
			}
		}

		[ProtoMember(12, IsRequired=false, Name="vip_level", DataFormat=DataFormat.ZigZag)]
		[XmlAttribute("vip_level")]
		[DefaultValue(0)]
		public int vip_level
		{
			get
			{
				return _vip_level;
			}
			set
			{
				_vip_level = value;
			}
		}

		/// <summary>
		/// vpa, vpb and vpc are unsigned 64-bit plain varints, and no relation among them is
		/// enforced. Tag 15 is the last tag whose field key fits in one byte, since 15 &lt;&lt; 3 =
		/// 120.
		/// </summary>
		[XmlAttribute("vpa")]
		[ProtoMember(13, IsRequired=false, Name="vpa", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong vpa
		{
			get
			{
				return _vpa;
			}
			set
			{
				_vpa = value;
			}
		}

		[XmlAttribute("vpb")]
		[DefaultValue(0f)]
		[ProtoMember(14, IsRequired=false, Name="vpb", DataFormat=DataFormat.TwosComplement)]
		public ulong vpb
		{
			get
			{
				return _vpb;
			}
			set
			{
				_vpb = value;
			}
		}

		[XmlAttribute("vpc")]
		[ProtoMember(15, IsRequired=false, Name="vpc", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong vpc
		{
			get
			{
				return _vpc;
			}
			set
			{
				_vpc = value;
			}
		}

		/// <summary>
		/// From tag 16 on, each field key needs two varint bytes (16 &lt;&lt; 3 = 128). So sheet_id
		/// and every later member costs one byte more on the wire than members with tags 1 to 15.
		/// </summary>
		[XmlAttribute("sheet_id")]
		[ProtoMember(16, IsRequired=false, Name="sheet_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		public uint sheet_id
		{
			get
			{
				return _sheet_id;
			}
			set
			{
				_sheet_id = value;
			}
		}

		[XmlAttribute("status")]
		[ProtoMember(17, IsRequired=false, Name="status", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(ERoleStatus.ROLE_STATUS_OFFLINE)]
		public ERoleStatus status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		[XmlAttribute("login_camp_id")]
		[DefaultValue(0L)]
		[ProtoMember(18, IsRequired=false, Name="login_camp_id", DataFormat=DataFormat.TwosComplement)]
		public uint login_camp_id
		{
			get
			{
				return _login_camp_id;
			}
			set
			{
				_login_camp_id = value;
			}
		}

		/// <summary>
		/// guild_id and guild_name are independent members: setting one leaves the other untouched,
		/// and nothing here keeps them consistent.
		/// </summary>
		[XmlAttribute("guild_id")]
		[ProtoMember(19, IsRequired=false, Name="guild_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0f)]
		public ulong guild_id
		{
			get
			{
				return _guild_id;
			}
			set
			{
				_guild_id = value;
			}
		}

		[XmlAttribute("guild_name")]
		[ProtoMember(20, IsRequired=false, Name="guild_name", DataFormat=DataFormat.Default)]
		[DefaultValue("")]
		public string guild_name
		{
			get
			{
				return _guild_name;
			}
			set
			{
				_guild_name = value;
			}
		}

		[ProtoMember(21, IsRequired=false, Name="team_id", DataFormat=DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("team_id")]
		public uint team_id
		{
			get
			{
				return _team_id;
			}
			set
			{
				_team_id = value;
			}
		}

		[ProtoMember(22, IsRequired=false, Name="head_icon", DataFormat=DataFormat.Default)]
		[XmlAttribute("head_icon")]
		[DefaultValue("")]
		public string head_icon
		{
			get
			{
				return _head_icon;
			}
			set
			{
				_head_icon = value;
			}
		}

		/// <summary>
		/// No member uses tag 23; dungeon_id follows head_icon's tag 22 with tag 24. A tag-23 field
		/// read from the wire is therefore held by the extension object, not by a property.
		/// </summary>
		[XmlAttribute("dungeon_id")]
		[DefaultValue(0f)]
		[ProtoMember(24, IsRequired=false, Name="dungeon_id", DataFormat=DataFormat.TwosComplement)]
		public ulong dungeon_id
		{
			get
			{
				return _dungeon_id;
			}
			set
			{
				_dungeon_id = value;
			}
		}

		[DefaultValue(0f)]
		[XmlAttribute("map_id")]
		[ProtoMember(25, IsRequired=false, Name="map_id", DataFormat=DataFormat.TwosComplement)]
		public ulong map_id
		{
			get
			{
				return _map_id;
			}
			set
			{
				_map_id = value;
			}
		}

		/// <summary>
		/// Creates the extension storage on demand when createIfMissing is true. Besides tag 23, it
		/// holds any tag above 25 or otherwise undeclared, keeping such fields through a decode and
		/// re-encode.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
