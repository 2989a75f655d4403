/*
 * A request carrying one signed integer flag as protobuf field 1.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberAutoFollowRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberAutoFollowRequest")]
	public class PBMsgTeamMemberAutoFollowRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberAutoFollowRequest() {}
		
		/// <summary>
		/// ZigZag varint with default 0. A value of 0 is omitted and reads back as 0, while 1 is
		/// written as the byte 2.
		/// </summary>
		private int _is_auto = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_auto", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_auto")]
		public int is_auto
		{
			get { return _is_auto; }
			set { _is_auto = value; }
		}
		/// <summary>
		/// Holds any fields not declared here; protobuf-net creates the extension object only when
		/// createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
