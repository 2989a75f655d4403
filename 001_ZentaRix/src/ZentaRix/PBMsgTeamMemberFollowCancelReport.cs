/*
 * A message with no declared fields, so its encoded body is empty unless extension data has been
 * attached.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowCancelReport"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowCancelReport")]
	public class PBMsgTeamMemberFollowCancelReport : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowCancelReport() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
