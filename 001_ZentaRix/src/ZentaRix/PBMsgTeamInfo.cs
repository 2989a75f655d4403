/*
 * Describes one team for listing: the leader's id, name, level, role, sex, head icon, VIP level,
 * battle score and camp, plus a member count and a team id, as eleven optional protobuf fields
 * numbered 1 to 11. Instances travel as the repeated team entries of PBMsgTeamListResponse. Every
 * field is skipped on the wire while it equals its default, so a receiver cannot tell an unset
 * field from one set to zero or to its initial string.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamInfo"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamInfo")]
	public class PBMsgTeamInfo : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamInfo() {}
		
		/// <summary>
		/// An unsigned 64-bit id written as a plain varint, not ZigZag. An id near 2^64 takes ten
		/// bytes, while 0 equals the default and is omitted.
		/// </summary>
		private ulong _leader_full_id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader_full_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlAttribute("leader_full_id")]
		public ulong leader_full_id
		{
			get { return _leader_full_id; }
			set { _leader_full_id = value; }
		}
		/// <summary>
		/// Starts as an empty string rather than null, and a value equal to that default is left
		/// out when serializing.
		/// </summary>
		private string _leader_name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute("leader_name")]
		public string leader_name
		{
			get { return _leader_name; }
			set { _leader_name = value; }
		}
		/// <summary>
		/// Signed fields from here on use ZigZag, so a level of 60 is written as 120, which still
		/// fits in a single varint byte.
		/// </summary>
		private int _leader_level = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_level")]
		public int leader_level
		{
			get { return _leader_level; }
			set { _leader_level = value; }
		}
		/// <summary>
		/// Like the other ZigZag ints, 0 is the default and is never written, so a role of 0 and a
		/// missing role read back the same.
		/// </summary>
		private int _leader_role = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_role")]
		public int leader_role
		{
			get { return _leader_role; }
			set { _leader_role = value; }
		}
		private int _leader_sex = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"leader_sex", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_sex")]
		public int leader_sex
		{
			get { return _leader_sex; }
			set { _leader_sex = value; }
		}
		/// <summary>
		/// Follows the same default rule as leader_name: it is initialized to an empty string and
		/// omitted while it still holds it.
		/// </summary>
		private string _leader_head_icon = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leader_head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute("leader_head_icon")]
		public string leader_head_icon
		{
			get { return _leader_head_icon; }
			set { _leader_head_icon = value; }
		}
		private int _leader_vip_level = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"leader_vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_vip_level")]
		public int leader_vip_level
		{
			get { return _leader_vip_level; }
			set { _leader_vip_level = value; }
		}
		/// <summary>
		/// ZigZag doubles a positive value before varint packing, so a score of 100000 becomes
		/// 200000 and takes three bytes.
		/// </summary>
		private int _leader_battle_score = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"leader_battle_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_battle_score")]
		public int leader_battle_score
		{
			get { return _leader_battle_score; }
			set { _leader_battle_score = value; }
		}
		private int _leader_camp = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"leader_camp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("leader_camp")]
		public int leader_camp
		{
			get { return _leader_camp; }
			set { _leader_camp = value; }
		}
		/// <summary>
		/// The count is carried as a plain number because this message holds no member list it
		/// could be derived from.
		/// </summary>
		private int _member_num = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"member_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("member_num")]
		public int member_num
		{
			get { return _member_num; }
			set { _member_num = value; }
		}
		/// <summary>
		/// An unsigned 32-bit id sent as a plain varint, so values up to 2^32-1 take at most five
		/// bytes.
		/// </summary>
		private uint _team_id = default(uint);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("team_id")]
		public uint team_id
		{
			get { return _team_id; }
			set { _team_id = value; }
		}
		/// <summary>
		/// Keeps fields not declared here so they survive a read followed by a re-write.
		/// protobuf-net creates it only when called with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
