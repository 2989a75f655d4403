/*
 * A reply with a signed result code, a signed follow flag and an optional nested
 * PBTeamLeaderMapInfo, as protobuf fields 1 to 3.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowResponse")]
	public class PBMsgTeamMemberFollowResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowResponse() {}
		
		/// <summary>
		/// A code of 0 equals the default and is left off the wire. A negative code such as -2
		/// encodes as 3.
		/// </summary>
		private int _ret_code = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// ZigZag with default 0, so a follow flag of 1 takes the single byte 2.
		/// </summary>
		private int _is_follow = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_follow", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_follow")]
		public int is_follow
		{
			get { return _is_follow; }
			set { _is_follow = value; }
		}
		/// <summary>
		/// Stays null unless set, and protobuf-net writes field 3 only for a non-null value, so a
		/// decoded reply may lack it.
		/// </summary>
		private PBTeamLeaderMapInfo _leader_info = default(PBTeamLeaderMapInfo);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"leader_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[global::System.Xml.Serialization.XmlElement("leader_info", Order = 3)]
		public PBTeamLeaderMapInfo leader_info
		{
			get { return _leader_info; }
			set { _leader_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
