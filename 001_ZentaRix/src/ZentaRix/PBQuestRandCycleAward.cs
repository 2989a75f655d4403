/*
 * Record pairing an integer cycleID with a loot string, serialized by protobuf-net as fields 1 and
 * 2 and by XmlSerializer as two attributes.
 */
namespace ZentaRix
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBQuestRandCycleAward")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBQuestRandCycleAward")]
	public class PBQuestRandCycleAward : global::ProtoBuf.IExtensible
	{
		public PBQuestRandCycleAward() {}

		/// <summary>
		/// Uses the short attribute name ProtoMember instead of ProtoMemberAttribute; C# resolves
		/// both to the same type, so the mapping is identical.
		/// </summary>
		private int _cycleID;
		[global::System.Xml.Serialization.XmlAttribute("cycleID")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="cycleID", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cycleID
		{
			get { return _cycleID; }
			set { _cycleID = value; }
		}
		/// <summary>
		/// Empty by default and omitted when empty, so an unset loot round-trips as an empty
		/// string.
		/// </summary>
		private string _loot = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("loot")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="loot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string loot
		{
			get { return _loot; }
			set { _loot = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
