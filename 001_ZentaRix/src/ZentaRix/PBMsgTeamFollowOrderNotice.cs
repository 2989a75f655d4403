/*
 * Carries a leader's map information to a client as a protobuf-net message with one optional
 * nested field. The same contract also maps to XML through XmlSerializer attributes.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamFollowOrderNotice"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamFollowOrderNotice")]
	public class PBMsgTeamFollowOrderNotice : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamFollowOrderNotice() {}
		
		/// <summary>
		/// Starts as null, and protobuf-net writes field 1 only when a value is set, so a receiver
		/// must check for null before reading the leader's data.
		/// </summary>
		private PBTeamLeaderMapInfo _leader_info = default(PBTeamLeaderMapInfo);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leader_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[global::System.Xml.Serialization.XmlElement("leader_info", Order = 1)]
		public PBTeamLeaderMapInfo leader_info
		{
			get { return _leader_info; }
			set { _leader_info = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
