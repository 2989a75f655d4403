/*
 * Quest configuration record holding two text settings, a list of per-quality entries
 * (PBQuestPryQualityCfg), a list of open windows (PBQuestPryOpenTimeCfg) and two integer timings.
 * protobuf-net reads it by field numbers 1 to 6. XmlSerializer maps the strings and integers to
 * attributes and the two lists to repeated child elements in the given Order.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBQuestPryCfg")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBQuestPryCfg")]
	public class PBQuestPryCfg : global::ProtoBuf.IExtensible
	{
		public PBQuestPryCfg() {}

		/// <summary>
		/// Defaults to empty, matching its DefaultValue, so an empty string is left out by both
		/// protobuf-net and XmlSerializer and comes back as empty, not null.
		/// </summary>
		private string _quality_ref_npc = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("quality_ref_npc")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="quality_ref_npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string quality_ref_npc
		{
			get { return _quality_ref_npc; }
			set { _quality_ref_npc = value; }
		}
		/// <summary>
		/// Initialized so decoded field 2 items can be appended; XmlElement without a wrapper
		/// writes each entry as its own quality_list element.
		/// </summary>
		private global::System.Collections.Generic.List<PBQuestPryQualityCfg> _quality_list = new global::System.Collections.Generic.List<PBQuestPryQualityCfg>();
		[global::System.Xml.Serialization.XmlElement("quality_list", Order=2)]
		[global::ProtoBuf.ProtoMemberAttribute(2, Name="quality_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PBQuestPryQualityCfg> quality_list
		{
			get { return _quality_list; }
			set { _quality_list = value; }
		}
		private string _act_sheet = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("act_sheet")]
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="act_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string act_sheet
		{
			get { return _act_sheet; }
			set { _act_sheet = value; }
		}
		/// <summary>
		/// Same append-on-read rule as quality_list; an empty list writes nothing and reads back
		/// empty.
		/// </summary>
		private global::System.Collections.Generic.List<PBQuestPryOpenTimeCfg> _open_time_list = new global::System.Collections.Generic.List<PBQuestPryOpenTimeCfg>();
		[global::System.Xml.Serialization.XmlElement("open_time_list", Order=4)]
		[global::ProtoBuf.ProtoMemberAttribute(4, Name="open_time_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<PBQuestPryOpenTimeCfg> open_time_list
		{
			get { return _open_time_list; }
			set { _open_time_list = value; }
		}
		/// <summary>
		/// ZigZag maps small negatives to small codes (0→0, -1→1, 1→2, -2→3), so values near zero
		/// take one byte; 0 matches the default and is omitted.
		/// </summary>
		private int _quest_finish_notice_cd;
		[global::System.Xml.Serialization.XmlAttribute("quest_finish_notice_cd")]
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="quest_finish_notice_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quest_finish_notice_cd
		{
			get { return _quest_finish_notice_cd; }
			set { _quest_finish_notice_cd = value; }
		}
		private int _quest_commit_notice_cd;
		[global::System.Xml.Serialization.XmlAttribute("quest_commit_notice_cd")]
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="quest_commit_notice_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quest_commit_notice_cd
		{
			get { return _quest_commit_notice_cd; }
			set { _quest_commit_notice_cd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
