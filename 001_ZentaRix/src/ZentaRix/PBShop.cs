/*
 * Defines the PBShop protobuf-net message, which bundles a signed shop id, a list of PBShopGoods
 * entries, three refresh-time uints and an optional PBShopTmpl. goods_list is a repeated field:
 * each entry is written as its own length-prefixed item under tag 2, and on read the items are
 * appended to the list the constructor created.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShop")]
	[global::System.Xml.Serialization.XmlType("PBShop")]
	public class PBShop : global::ProtoBuf.IExtensible
	{
		public PBShop(){}
		
		/// <summary>
		/// Signed ZigZag int, unlike PBShopTmpl.shop_id, which is a plain-varint uint, so copying
		/// an id between the two needs a cast.
		/// </summary>
		private int _shop_id;
		[global::System.Xml.Serialization.XmlAttribute("shop_id")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shop_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}
		/// <summary>
		/// Starts as an empty list, and an empty repeated field simply writes nothing, so it has no
		/// DefaultValue attribute. The public setter can still replace the list with any value,
		/// including null.
		/// </summary>
		private global::System.Collections.Generic.List<PBShopGoods> _goods_list = new global::System.Collections.Generic.List<PBShopGoods>();
		[global::System.Xml.Serialization.XmlElement("goods_list", Order = 2)]
		[global::ProtoBuf.ProtoMember(2, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<PBShopGoods> goods_list
		{
			get { return _goods_list; }
			set { _goods_list = value; }
		}
		

		/// <summary>
		/// Zero is left out on write, so a refresh time of 0 and a missing one decode the same; the
		/// same applies to dy_refreshtime and dy_moneyrefreshtime.
		/// </summary>
		private uint _sys_refreshtime;
		[global::System.Xml.Serialization.XmlAttribute("sys_refreshtime")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sys_refreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sys_refreshtime
		{
			get { return _sys_refreshtime; }
			set { _sys_refreshtime = value; }
		}
		private uint _dy_refreshtime;
		[global::System.Xml.Serialization.XmlAttribute("dy_refreshtime")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dy_refreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint dy_refreshtime
		{
			get { return _dy_refreshtime; }
			set { _dy_refreshtime = value; }
		}
		/// <summary>
		/// Null unless tag 5 is present. The shop's name, description and refresh settings live
		/// here rather than on PBShop, so readers must null-check it first.
		/// </summary>
		private PBShopTmpl _shop_tmpl = null;
		[global::System.Xml.Serialization.XmlElement("shop_tmpl", Order = 5)]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"shop_tmpl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBShopTmpl))]
		public PBShopTmpl shop_tmpl
		{
			get { return _shop_tmpl; }
			set { _shop_tmpl = value; }
		}
		private uint _dy_moneyrefreshtime;
		[global::System.Xml.Serialization.XmlAttribute("dy_moneyrefreshtime")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"dy_moneyrefreshtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint dy_moneyrefreshtime
		{
			get { return _dy_moneyrefreshtime; }
			set { _dy_moneyrefreshtime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
