/*
 * Defines PBShopGoods, one entry of PBShop.goods_list, which pairs a nested PBGoodsTmpl with a
 * sold_out counter.
 */
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopGoods")]
	[global::System.Xml.Serialization.XmlType("PBShopGoods")]
	public class PBShopGoods : global::ProtoBuf.IExtensible
	{
		public PBShopGoods(){}
		
		/// <summary>
		/// Null unless tag 1 is present, so a goods_list entry can arrive without a template, and
		/// readers must check before using its goods_id or price.
		/// </summary>
		private PBGoodsTmpl _goods_tmpl = null;
		[global::System.Xml.Serialization.XmlElement("goods_tmpl", Order = 1)]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_tmpl", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBGoodsTmpl))]
		public PBGoodsTmpl goods_tmpl
		{
			get { return _goods_tmpl; }
			set { _goods_tmpl = value; }
		}
		/// <summary>
		/// Plain-varint uint, left out when 0. Nothing here compares it with the template's
		/// max_quantity or left_quantity.
		/// </summary>
		private uint _sold_out;
		[global::System.Xml.Serialization.XmlAttribute("sold_out")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sold_out", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sold_out
		{
			get { return _sold_out; }
			set { _sold_out = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
