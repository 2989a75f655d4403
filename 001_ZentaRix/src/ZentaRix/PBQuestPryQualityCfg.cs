/*
 * Per-quality entry of PBQuestPryCfg.quality_list, made of nine integer settings at protobuf field
 * numbers 1 to 9. All of them are ZigZag encoded and all are written as XML attributes. No member
 * refers to another record object; the ids are plain numbers.
 */
namespace ZentaRix
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBQuestPryQualityCfg")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBQuestPryQualityCfg")]
	public class PBQuestPryQualityCfg : global::ProtoBuf.IExtensible
	{
		public PBQuestPryQualityCfg() {}

		/// <summary>
		/// Every integer here defaults to 0 and carries DefaultValue(0), so protobuf-net and
		/// XmlSerializer skip any member left at 0; a reader cannot tell an explicit 0 from an
		/// absent value.
		/// </summary>
		private int _quality;
		[global::System.Xml.Serialization.XmlAttribute("quality")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="quality", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		/// <summary>
		/// ZigZag keeps negative values short: prop = -1 encodes as varint 1 in one byte, where
		/// plain two's-complement would spend ten bytes.
		/// </summary>
		private int _prop;
		[global::System.Xml.Serialization.XmlAttribute("prop")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="prop", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int prop
		{
			get { return _prop; }
			set { _prop = value; }
		}
		private int _award;
		[global::System.Xml.Serialization.XmlAttribute("award")]
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="award", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int award
		{
			get { return _award; }
			set { _award = value; }
		}
		private int _notice_id;
		[global::System.Xml.Serialization.XmlAttribute("notice_id")]
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="notice_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int notice_id
		{
			get { return _notice_id; }
			set { _notice_id = value; }
		}
		/// <summary>
		/// Stored independently of success_buff_mtime; nothing in this class checks that the two
		/// are set together.
		/// </summary>
		private int _success_buff_id;
		[global::System.Xml.Serialization.XmlAttribute("success_buff_id")]
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="success_buff_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int success_buff_id
		{
			get { return _success_buff_id; }
			set { _success_buff_id = value; }
		}
		/// <summary>
		/// As an int it holds at most 2147483647, whose ZigZag code 4294967294 takes five varint
		/// bytes.
		/// </summary>
		private int _success_buff_mtime;
		[global::System.Xml.Serialization.XmlAttribute("success_buff_mtime")]
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="success_buff_mtime", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int success_buff_mtime
		{
			get { return _success_buff_mtime; }
			set { _success_buff_mtime = value; }
		}
		/// <summary>
		/// Fields 7 to 9 follow the same rule: each id is read and written on its own and defaults
		/// to 0 when absent.
		/// </summary>
		private int _commit_gateway_notice_id;
		[global::System.Xml.Serialization.XmlAttribute("commit_gateway_notice_id")]
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="commit_gateway_notice_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int commit_gateway_notice_id
		{
			get { return _commit_gateway_notice_id; }
			set { _commit_gateway_notice_id = value; }
		}
		private int _self_gateway_notice_id;
		[global::System.Xml.Serialization.XmlAttribute("self_gateway_notice_id")]
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="self_gateway_notice_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int self_gateway_notice_id
		{
			get { return _self_gateway_notice_id; }
			set { _self_gateway_notice_id = value; }
		}
		private int _enemy_gateway_notice_id;
		[global::System.Xml.Serialization.XmlAttribute("enemy_gateway_notice_id")]
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="enemy_gateway_notice_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int enemy_gateway_notice_id
		{
			get { return _enemy_gateway_notice_id; }
			set { _enemy_gateway_notice_id = value; }
		}
		/// <summary>
		/// Receives any field number other than 1 to 9 found on the wire, so data from a longer
		/// schema is kept on round trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
