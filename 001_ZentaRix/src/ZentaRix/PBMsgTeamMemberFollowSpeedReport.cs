/*
 * A report carrying one signed integer flag as protobuf field 1.
 */
namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamMemberFollowSpeedReport"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamMemberFollowSpeedReport")]
	public class PBMsgTeamMemberFollowSpeedReport : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamMemberFollowSpeedReport() {}
		
		/// <summary>
		/// ZigZag with default 0, so a value of 1 becomes the byte 2 and 0 is not sent; a decoded
		/// report with no fields reads as 0.
		/// </summary>
		private int _is_run = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_run", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("is_run")]
		public int is_run
		{
			get { return _is_run; }
			set { _is_run = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
