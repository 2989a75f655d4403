/*
 * A request holding a single signed integer flag as protobuf field 1, serialized with protobuf-net
 * or, through the same attributes, with XmlSerializer.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamFollowOrderRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamFollowOrderRequest")]
	public class PBMsgTeamFollowOrderRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamFollowOrderRequest() {}
		
		/// <summary>
		/// Encoded as a ZigZag varint, so 1 goes on the wire as 2 and -1 as 1. Because the default
		/// is 0, a value of 0 is left out entirely and reads back as 0.
		/// </summary>
		private int _is_follow = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_follow", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_follow")]
		public int is_follow
		{
			get { return _is_follow; }
			set { _is_follow = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
