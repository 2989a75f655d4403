/*
 * A reply with a result code, a follow flag and an optional nested PBTeamLeaderMapInfo as fields 1
 * to 3. Its layout matches PBMsgTeamMemberFollowResponse field for field.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowOrderResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowOrderResponse")]
	public class PBMsgTeamMemberFollowOrderResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowOrderResponse() {}
		
		/// <summary>
		/// ZigZag with a default of 0, so a code of 0 is omitted and reads back as 0.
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
		/// An omitted flag reads back as 0, and a value of 1 is written as 2.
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
		/// Null by default and written only when set, so a reply can carry a code and a flag
		/// without leader data; readers must check for null. The XmlElement Order of 3 matches the
		/// protobuf number.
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
