/*
 * Carries no declared fields and so encodes to an empty body; only extension data, if any, adds
 * bytes.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowLoseReport"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowLoseReport")]
	public class PBMsgTeamMemberFollowLoseReport : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowLoseReport() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
