/*
 * A request holding one signed integer flag as protobuf field 1.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowOrderRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowOrderRequest")]
	public class PBMsgTeamMemberFollowOrderRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowOrderRequest() {}
		
		/// <summary>
		/// ZigZag with default 0, so 1 is sent as 2 and 0 is omitted. A receiver therefore sees 0
		/// both for an explicit 0 and for a request with no fields.
		/// </summary>
		private int _is_accept = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_accept", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_accept")]
		public int is_accept
		{
			get { return _is_accept; }
			set { _is_accept = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
