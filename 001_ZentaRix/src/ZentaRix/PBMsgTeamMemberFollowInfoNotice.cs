/*
 * A notice pushing a member's follow state: a type value, a list index, a following flag, the
 * leader's map info as a nested message, and three more integer flags. All scalar fields are
 * ZigZag ints defaulting to 0 and mapped to XML attributes, while leader_info is the only member
 * mapped to an XML element.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowInfoNotice"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowInfoNotice")]
	public class PBMsgTeamMemberFollowInfoNotice : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowInfoNotice() {}
		
		/// <summary>
		/// Field 1. Like every scalar here, a value of 0 is left off the wire and reads back as 0.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("type")]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _list_index = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"list_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("list_index")]
		public int list_index
		{
			get { return _list_index; }
			set { _list_index = value; }
		}
		private int _is_following = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_following", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_following")]
		public int is_following
		{
			get { return _is_following; }
			set { _is_following = value; }
		}
		/// <summary>
		/// Field 4 sits between scalars but is a nested message, written length-delimited and only
		/// when it is non-null. Its XmlElement Order of 4 matches the protobuf number.
		/// </summary>
		private PBTeamLeaderMapInfo _leader_info = default(PBTeamLeaderMapInfo);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[global::System.Xml.Serialization.XmlElement("leader_info", Order = 4)]
		public PBTeamLeaderMapInfo leader_info
		{
			get { return _leader_info; }
			set { _leader_info = value; }
		}
		/// <summary>
		/// is_mount, is_autofight and is_autofollow are independent fields 5 to 7, and a notice
		/// with all three at 0 adds no bytes for them.
		/// </summary>
		private int _is_mount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_mount", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_mount")]
		public int is_mount
		{
			get { return _is_mount; }
			set { _is_mount = value; }
		}
		private int _is_autofight = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_autofight", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_autofight")]
		public int is_autofight
		{
			get { return _is_autofight; }
			set { _is_autofight = value; }
		}
		private int _is_autofollow = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"is_autofollow", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_autofollow")]
		public int is_autofollow
		{
			get { return _is_autofollow; }
			set { _is_autofollow = value; }
		}
		/// <summary>
		/// Holds unrecognized fields read from the wire, so they are written back out when this
		/// object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
