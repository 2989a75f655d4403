/*
 * A reply carrying only a signed result code as field 1.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamFollowOrderResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamFollowOrderResponse")]
	public class PBMsgTeamFollowOrderResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamFollowOrderResponse() {}
		
		/// <summary>
		/// ZigZag varint with default 0. A code of 0 is not written at all, while a code such as -3
		/// is written as 5, so small negative codes stay one byte.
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
