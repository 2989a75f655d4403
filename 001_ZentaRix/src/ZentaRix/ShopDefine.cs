/*
 * Defines four protobuf-net messages. PBShopInfoRequest carries a shop id. PBShopInfoResponse
 * carries a return code and an optional PBShop, which is where the nested PBShop, PBShopGoods and
 * PBGoodsTmpl graph enters the wire. PBShopGoodsSoldNotice gives a shop id, a goods id and a
 * remaining count, and PBShopGoodsBuyInfo holds an index, an id, a count, an npc id, a price, a
 * sheet name and a selection index. As in the other contracts, fields equal to their defaults are
 * not written, and unknown tags are kept in each message's extension object.
 */
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopInfoRequest")]
	[global::System.Xml.Serialization.XmlType("PBShopInfoRequest")]
	public class PBShopInfoRequest : global::ProtoBuf.IExtensible
	{
		public PBShopInfoRequest(){}
		
		/// <summary>
		/// Signed ZigZag, matching PBShop.shop_id. A shop id of 0 is not written, so a request for
		/// shop 0 serializes to an empty body.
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
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopInfoResponse")]
	[global::System.Xml.Serialization.XmlType("PBShopInfoResponse")]
	public class PBShopInfoResponse : global::ProtoBuf.IExtensible
	{
		public PBShopInfoResponse(){}
		
		/// <summary>
		/// Plain-varint uint, left out when 0, so a response carrying 0 and one with no ret_code
		/// decode alike. No values for it are defined here.
		/// </summary>
		private uint _ret_code;
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Null unless tag 2 is present, so a response holding only ret_code decodes with shop
		/// null, and callers must check it before reading goods_list.
		/// </summary>
		private PBShop _shop = null;
		[global::System.Xml.Serialization.XmlElement("shop", Order = 2)]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBShop))]
		public PBShop shop
		{
			get { return _shop; }
			set { _shop = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopGoodsSoldNotice")]
	[global::System.Xml.Serialization.XmlType("PBShopGoodsSoldNotice")]
	public class PBShopGoodsSoldNotice : global::ProtoBuf.IExtensible
	{
		public PBShopGoodsSoldNotice(){}
		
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
		/// A ZigZag int, while PBGoodsTmpl.goods_id and PBShopGoodsBuyInfo.goods_id are
		/// plain-varint uints. Matching a notice to a template needs a cast, and an unchecked cast
		/// of a uint above int.MaxValue comes out negative.
		/// </summary>
		private int _goods_id;
		[global::System.Xml.Serialization.XmlAttribute("goods_id")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}
		/// <summary>
		/// ZigZag int, so a negative count still round-trips. Nothing here bounds it, and 0 is left
		/// out on write.
		/// </summary>
		private int _remian_count;
		[global::System.Xml.Serialization.XmlAttribute("remian_count")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remian_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int remian_count
		{
			get { return _remian_count; }
			set { _remian_count = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Seven independent fields with no checks on them. goods_index and sel_index are signed ZigZag
	/// ints, so either can hold -1, which encodes as the single byte 0x01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBShopGoodsBuyInfo")]
	[global::System.Xml.Serialization.XmlType("PBShopGoodsBuyInfo")]
	public class PBShopGoodsBuyInfo : global::ProtoBuf.IExtensible
	{
		public PBShopGoodsBuyInfo(){}
		
		private int _goods_index;
		[global::System.Xml.Serialization.XmlAttribute("goods_index")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goods_index
		{
			get { return _goods_index; }
			set { _goods_index = value; }
		}
		private uint _goods_id;
		[global::System.Xml.Serialization.XmlAttribute("goods_id")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}
		private uint _goods_count;
		[global::System.Xml.Serialization.XmlAttribute("goods_count")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goods_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint goods_count
		{
			get { return _goods_count; }
			set { _goods_count = value; }
		}
		private uint _npc_id;
		[global::System.Xml.Serialization.XmlAttribute("npc_id")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		/// <summary>
		/// A uint, while PBGoodsTmpl.price is a signed int. Copying a price from the template needs
		/// a cast, and an unchecked cast turns a negative value into a large one, for example -1
		/// into 4294967295.
		/// </summary>
		private uint _goods_price;
		[global::System.Xml.Serialization.XmlAttribute("goods_price")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"goods_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint goods_price
		{
			get { return _goods_price; }
			set { _goods_price = value; }
		}
		/// <summary>
		/// Starts as an empty string and is left out when empty, so an absent sheet name reads back
		/// as "" rather than null.
		/// </summary>
		private string _goods_sheet_name = "";
		[global::System.Xml.Serialization.XmlAttribute("goods_sheet_name")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"goods_sheet_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goods_sheet_name
		{
			get { return _goods_sheet_name; }
			set { _goods_sheet_name = value; }
		}
		private int _sel_index;
		[global::System.Xml.Serialization.XmlAttribute("sel_index")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sel_index", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sel_index
		{
			get { return _sel_index; }
			set { _sel_index = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
