/*
 * A request with no declared fields, so its encoded body is empty unless extension data was
 * attached through the extension object.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowRequest")]
	public class PBMsgTeamMemberFollowRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
