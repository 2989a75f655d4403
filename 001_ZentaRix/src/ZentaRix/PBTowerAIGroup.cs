/*
 * Wrapper around a list of strings named ai_groupname, used as the ai_bot member of
 * PBTowerRunshInfo.
 */
namespace ZentaRix
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerAIGroup")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBTowerAIGroup")]
	public class PBTowerAIGroup : global::ProtoBuf.IExtensible
	{
		public PBTowerAIGroup() {}
		/// <summary>
		/// Each string is its own repeated field 1 entry and XML element; the list starts empty, so
		/// reads append, and duplicates are kept in order.
		/// </summary>
		private global::System.Collections.Generic.List<string> _ai_groupname = new global::System.Collections.Generic.List<string>();
		[global::System.Xml.Serialization.XmlElement("ai_groupname", Order=1)]
		[global::ProtoBuf.ProtoMemberAttribute(1, Name="ai_groupname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> ai_groupname
		{
			get { return _ai_groupname; }
			set { _ai_groupname = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
