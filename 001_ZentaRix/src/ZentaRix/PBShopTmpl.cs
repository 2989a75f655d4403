/*
 * Defines PBShopTmpl, the message a PBShop carries in shop_tmpl: a shop id, name and description
 * strings, two repeated uint lists and refresh settings. All scalars are optional and left out
 * when equal to their defaults. Both lists start empty and are filled by appending during
 * deserialization.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopTmpl")]
	[global::System.Xml.Serialization.XmlType("PBShopTmpl")]
	public class PBShopTmpl : global::ProtoBuf.IExtensible
	{
		public PBShopTmpl(){}
		
		/// <summary>
		/// Plain-varint uint, unlike PBShop.shop_id, which is a ZigZag int, so the same id encodes
		/// to different bytes in the two messages: 1 becomes 0x01 here and 0x02 there.
		/// </summary>
		private uint _shop_id;
		[global::System.Xml.Serialization.XmlAttribute("shop_id")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}
		/// <summary>
		/// shop_name and shop_desc start as empty strings and are left out when empty, so absent
		/// values read back as "" rather than null.
		/// </summary>
		private string _shop_name = "";
		[global::System.Xml.Serialization.XmlAttribute("shop_name")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shop_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string shop_name
		{
			get { return _shop_name; }
			set { _shop_name = value; }
		}
		private string _shop_desc = "";
		[global::System.Xml.Serialization.XmlAttribute("shop_desc")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"shop_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string shop_desc
		{
			get { return _shop_desc; }
			set { _shop_desc = value; }
		}
		/// <summary>
		/// Repeated uint field without IsPacked, so each element is written as its own tag-4 key
		/// plus varint: three values under 128 cost six bytes instead of five for a packed run.
		/// XmlElement without a wrapper makes each item a sibling show_moeny element.
		/// </summary>
		private global::System.Collections.Generic.List<uint> _show_moeny = new global::System.Collections.Generic.List<uint>();
		[global::System.Xml.Serialization.XmlElement("show_moeny", Order = 4)]
		[global::ProtoBuf.ProtoMember(4, Name=@"show_moeny", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<uint> show_moeny
		{
			get { return _show_moeny; }
			set { _show_moeny = value; }
		}
		

		/// <summary>
		/// refresh_type, refresh_time and refresh_item are stored independently; no code here
		/// chooses among the other refresh fields by refresh_type.
		/// </summary>
		private uint _refresh_type;
		[global::System.Xml.Serialization.XmlAttribute("refresh_type")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"refresh_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint refresh_type
		{
			get { return _refresh_type; }
			set { _refresh_type = value; }
		}
		private uint _refresh_time;
		[global::System.Xml.Serialization.XmlAttribute("refresh_time")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"refresh_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint refresh_time
		{
			get { return _refresh_time; }
			set { _refresh_time = value; }
		}
		/// <summary>
		/// Encoded like show_moeny under tag 7. Duplicates and unsorted values are kept as given,
		/// since nothing here checks them.
		/// </summary>
		private global::System.Collections.Generic.List<uint> _refresh_moment = new global::System.Collections.Generic.List<uint>();
		[global::System.Xml.Serialization.XmlElement("refresh_moment", Order = 7)]
		[global::ProtoBuf.ProtoMember(7, Name=@"refresh_moment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public System.Collections.Generic.List<uint> refresh_moment
		{
			get { return _refresh_moment; }
			set { _refresh_moment = value; }
		}
		

		private uint _refresh_item;
		[global::System.Xml.Serialization.XmlAttribute("refresh_item")]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"refresh_item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint refresh_item
		{
			get { return _refresh_item; }
			set { _refresh_item = value; }
		}
		/// <summary>
		/// The only signed field in this message, so it uses ZigZag, while its neighbours use plain
		/// varint.
		/// </summary>
		private int _refresh_fun;
		[global::System.Xml.Serialization.XmlAttribute("refresh_fun")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"refresh_fun", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refresh_fun
		{
			get { return _refresh_fun; }
			set { _refresh_fun = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
