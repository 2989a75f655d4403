/*
 * A reply with three signed ZigZag fields: a result code, a following flag and a list index. Each
 * is omitted when it is 0, so a reader cannot tell an index of 0 from an index that was never
 * sent.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowEnterListResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowEnterListResponse")]
	public class PBMsgTeamMemberFollowEnterListResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowEnterListResponse() {}
		
		/// <summary>
		/// Field 1, with a default of 0. An omitted result code reads back as 0.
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
		/// 1 is encoded as the byte 2, and 0 is not written.
		/// </summary>
		private int _is_following = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_following", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_following")]
		public int is_following
		{
			get { return _is_following; }
			set { _is_following = value; }
		}
		/// <summary>
		/// A negative index such as -1 would encode as 1, a single byte, because ZigZag keeps small
		/// negatives short.
		/// </summary>
		private int _list_index = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"list_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("list_index")]
		public int list_index
		{
			get { return _list_index; }
			set { _list_index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
