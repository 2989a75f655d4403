/*
 * One tower entry inside PBTowerList.tower: a layer number, a dungeon name, a PBETowerType value,
 * an integer param1 and seven more strings for image, atlas, num1, num2 and three awards.
 * protobuf-net maps these to field numbers 1 to 3 and 5 to 12, and XmlSerializer writes every one
 * as an attribute.
 */
namespace ZentaRix
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTower")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBTower")]
	public class PBTower : global::ProtoBuf.IExtensible
	{
		public PBTower() {}

		/// <summary>
		/// ZigZag integer defaulting to 0; a layer of 0 is not written, so it reads back the same
		/// as an absent one.
		/// </summary>
		private int _layer;
		[global::System.Xml.Serialization.XmlAttribute("layer")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="layer", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int layer
		{
			get { return _layer; }
			set { _layer = value; }
		}
		private string _dungeon_name = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("dungeon_name")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="dungeon_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string dungeon_name
		{
			get { return _dungeon_name; }
			set { _dungeon_name = value; }
		}
		/// <summary>
		/// Starts at eTowerType_None, which is also its DefaultValue, so that value is skipped on
		/// write and restored by the initializer on read.
		/// </summary>
		private PBETowerType _type = PBETowerType.eTowerType_None;
		/// <summary>
		/// TwosComplement stores the enum as a plain varint: a non-negative value below 128 takes
		/// one byte, while a negative one would take ten.
		/// </summary>
		[global::System.Xml.Serialization.XmlAttribute("type")]
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(PBETowerType.eTowerType_None)]
		public PBETowerType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// Field number 4 is not assigned in this class, so param1 is field 5; a field 4 arriving
		/// on the wire goes to extensionObject rather than to any property.
		/// </summary>
		private int _param1;
		[global::System.Xml.Serialization.XmlAttribute("param1")]
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name="param1", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int param1
		{
			get { return _param1; }
			set { _param1 = value; }
		}
		private string _img = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("img")]
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name="img", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string img
		{
			get { return _img; }
			set { _img = value; }
		}
		/// <summary>
		/// Held as a string, not an int, so the serializer applies no number check; text such as
		/// "12" is stored and round-tripped only as text here.
		/// </summary>
		private string _num1 = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("num1")]
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name="num1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string num1
		{
			get { return _num1; }
			set { _num1 = value; }
		}
		private string _num2 = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("num2")]
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name="num2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string num2
		{
			get { return _num2; }
			set { _num2 = value; }
		}
		private string _atlas = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("atlas")]
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name="atlas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string atlas
		{
			get { return _atlas; }
			set { _atlas = value; }
		}
		/// <summary>
		/// The three award strings are independent fields 10 to 12; any of them left empty is
		/// omitted on write and reads back as an empty string.
		/// </summary>
		private string _award1 = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("award1")]
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name="award1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string award1
		{
			get { return _award1; }
			set { _award1 = value; }
		}
		private string _award2 = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("award2")]
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name="award2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string award2
		{
			get { return _award2; }
			set { _award2 = value; }
		}
		private string _award3 = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("award3")]
		[global::ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name="award3", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string award3
		{
			get { return _award3; }
			set { _award3 = value; }
		}
		/// <summary>
		/// Keeps unknown fields, including one numbered 4, for later rewriting.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
