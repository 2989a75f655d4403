/*
 * A request with no declared fields, so its encoded body is empty. Any unknown fields it receives
 * are kept only through the extension object below.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowEnterListRequest"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowEnterListRequest")]
	public class PBMsgTeamMemberFollowEnterListRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowEnterListRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
