/*
 * One item line of a tower award: an item_name string and an item_num count, stored as field 1 and
 * ZigZag field 2, and as XML attributes.
 */
namespace ZentaRix
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="PBTowerAwardItem")]
	[global::System.Xml.Serialization.XmlType(TypeName="PBTowerAwardItem")]
	public class PBTowerAwardItem : global::ProtoBuf.IExtensible
	{
		public PBTowerAwardItem() {}

		private string _item_name = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("item_name")]
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="item_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string item_name
		{
			get { return _item_name; }
			set { _item_name = value; }
		}
		/// <summary>
		/// No range is enforced: a negative count such as -3 is accepted and ZigZag-encodes to 5 in
		/// one byte, while 0 is dropped on write.
		/// </summary>
		private int _item_num;
		[global::System.Xml.Serialization.XmlAttribute("item_num")]
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num; }
			set { _item_num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
