/*
 * Per-layer entry of PBTowerRush.tower_rush: a layer number, a drop_table string, an optional
 * PBTowerAIGroup in ai_bot and an integer rush_cd, at field numbers 1 to 4.
 */
namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerRunshInfo")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBTowerRunshInfo")]
	public class PBTowerRunshInfo : global::ProtoBuf.IExtensible
	{
		public PBTowerRunshInfo() {}

		private int _layer;
		[global::System.Xml.Serialization.XmlAttribute("layer")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int layer
		{
			get { return _layer; }
			set { _layer = value; }
		}
		private string _drop_table = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("drop_table")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="drop_table", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string drop_table
		{
			get { return _drop_table; }
			set { _drop_table = value; }
		}
		/// <summary>
		/// Null by default, matching DefaultValue(null); when no field 3 is present it stays null,
		/// so callers must check it before reading ai_bot.ai_groupname.
		/// </summary>
		private PBTowerAIGroup _ai_bot = null;
		/// <summary>
		/// Written as a nested ai_bot element rather than an attribute, because XmlSerializer
		/// cannot put a complex type in an attribute.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement("ai_bot", Order=3)]
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="ai_bot", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public PBTowerAIGroup ai_bot
		{
			get { return _ai_bot; }
			set { _ai_bot = value; }
		}
		/// <summary>
		/// ZigZag integer defaulting to 0; a value of 0 is skipped on write, and a negative value
		/// such as -1 still fits in one byte.
		/// </summary>
		private int _rush_cd;
		[global::System.Xml.Serialization.XmlAttribute("rush_cd")]
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name="rush_cd", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rush_cd
		{
			get { return _rush_cd; }
			set { _rush_cd = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
