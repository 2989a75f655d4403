/*
 * A reply carrying a single signed result code as field 1.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberAutoFollowResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberAutoFollowResponse")]
	public class PBMsgTeamMemberAutoFollowResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberAutoFollowResponse() {}
		
		/// <summary>
		/// A code of 0 equals the default and is omitted, so a reply with no fields at all decodes
		/// to ret_code 0. A negative code such as -1 encodes as 1 under ZigZag.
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
