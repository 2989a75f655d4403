/*
 * Pair of minute values that is the element type of PBQuestPryCfg.open_time_list, stored as ZigZag
 * integers at field numbers 1 and 2.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBQuestPryOpenTimeCfg")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBQuestPryOpenTimeCfg")]
	public class PBQuestPryOpenTimeCfg : global::ProtoBuf.IExtensible
	{
		public PBQuestPryOpenTimeCfg() {}

		/// <summary>
		/// A value of 0 equals the DefaultValue, so it is not written and a reader gets 0 from the
		/// field's initial state; for example, begin_minute 0 with end_minute 90 serializes only
		/// field 2.
		/// </summary>
		private int _begin_minute;
		[global::System.Xml.Serialization.XmlAttribute("begin_minute")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="begin_minute", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int begin_minute
		{
			get { return _begin_minute; }
			set { _begin_minute = value; }
		}
		private int _end_minute;
		[global::System.Xml.Serialization.XmlAttribute("end_minute")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="end_minute", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int end_minute
		{
			get { return _end_minute; }
			set { _end_minute = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
