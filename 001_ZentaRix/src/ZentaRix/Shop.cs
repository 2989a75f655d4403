/*
 * Defines message contracts for shop, mall, buy-back and consignment exchanges. protobuf-net
 * serializes them by tag number, and XmlSerializer serializes them by the attribute and element
 * names. The classes hold data only and link to each other by reference: PBBuyBackInfoResponse
 * carries a list of PBBuyBackItem, PBMsgConsignListResponse carries a list of PBMsgConsign, and
 * PBMsgConsignMyListResponse carries PBMsgMyConsign entries that each wrap a PBMsgConsign. Every
 * class implements IExtensible, so fields this build does not know are kept and written back out.
 * Optional scalars left at their default and null message fields are omitted, so a reader cannot
 * tell an absent field from zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;


namespace ZentaRix
{
	/// <summary>
	/// protobuf-net matches fields by the number in each ProtoMember attribute, not by its Name
	/// string. Renaming a property leaves the wire format unchanged, but changing a tag number or a
	/// DataFormat makes this side disagree with any peer built from the same schema.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBShopGoodsBuyRequest")]
	[XmlType(TypeName = "PBShopGoodsBuyRequest")]
	public class PBShopGoodsBuyRequest : IExtensible
	{
		/// <summary>
		/// Backing field read and written only through shop_id; it is zero until set or
		/// deserialized.
		/// </summary>
		private int _shop_id;

		/// <summary>
		/// ZigZag encoding maps n to (n &lt;&lt; 1) ^ (n &gt;&gt; 31) before writing a varint, so
		/// small negative numbers stay short. For shop_id = 5 the bytes are 0x08 (tag 1, varint)
		/// then 0x0A. For shop_id = -3 the value written is 5.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		/// <summary>
		/// Reference to a nested message; it stays null unless a caller assigns it or the incoming
		/// data contains tag 2.
		/// </summary>
		private PBShopGoodsBuyInfo _goods;

		/// <summary>
		/// Nested messages are written length-delimited. DefaultValue(null) with IsRequired = false
		/// means a null goods is simply not written, and a reader receiving no tag 2 leaves it
		/// null, so consumers must check for null.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"goods", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("goods", Order = 2)]
		public PBShopGoodsBuyInfo goods
		{
			get { return _goods; }
			set { _goods = value; }
		}

		/// <summary>
		/// Holds unknown fields captured during deserialization; it stays null until such a field
		/// arrives or the extension object is requested with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation that protobuf-net calls. Extensible.GetExtensionObject
		/// allocates the store on demand when createIfMissing is true and otherwise returns
		/// whatever the field already holds.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// A public parameterless constructor is needed by XmlSerializer, and protobuf-net uses it
		/// to create the instance before filling its fields.
		/// </summary>
		public PBShopGoodsBuyRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBShopGoodsBuyResponse")]
	[XmlType(TypeName = "PBShopGoodsBuyResponse")]
	public class PBShopGoodsBuyResponse : IExtensible
	{
		private uint _ret_code;

		/// <summary>
		/// Unsigned varint with no ZigZag step. For example, ret_code = 300 is written as 0x08 0xAC
		/// 0x02. A value of zero is omitted entirely because it equals the declared default.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _shop_id;

		/// <summary>
		/// Tag numbers are scoped to each message, so shop_id is tag 2 here while the request uses
		/// tag 1. Swapping the two classes' tags would misread shop_id as ret_code.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		private PBShopGoodsBuyInfo _goods;

		/// <summary>
		/// The XmlElement Order matches the tag number, but Order affects only element order in the
		/// XML output; the protobuf layout depends solely on the tag.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"goods", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("goods", Order = 3)]
		public PBShopGoodsBuyInfo goods
		{
			get { return _goods; }
			set { _goods = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBShopGoodsBuyResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBShopRefreshRequest")]
	[XmlType(TypeName = "PBShopRefreshRequest")]
	public class PBShopRefreshRequest : IExtensible
	{
		private int _shop_id;

		/// <summary>
		/// The only field in this request; a request with shop_id = 0 serializes to zero bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBShopRefreshRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBShopRefreshResponse")]
	[XmlType(TypeName = "PBShopRefreshResponse")]
	public class PBShopRefreshResponse : IExtensible
	{
		private uint _ret_code;

		/// <summary>
		/// Same unsigned ret_code layout as the goods-buy response, followed by the echoed shop_id
		/// on tag 2.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _shop_id;

		[ProtoMember(2, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBShopRefreshResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMallGoodsBuyRequest")]
	[XmlType(TypeName = "PBMallGoodsBuyRequest")]
	public class PBMallGoodsBuyRequest : IExtensible
	{
		private int _shop_id;

		/// <summary>
		/// Unlike the shop buy request, this request carries flat scalar fields instead of a nested
		/// goods message.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		private uint _goods_id;

		/// <summary>
		/// goods_id is a 32-bit unsigned value here but 64-bit in PBBuyBackItem, so identifiers
		/// above uint.MaxValue cannot be carried by this message.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"goods_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("goods_id")]
		public uint goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}

		private int _quantity;

		/// <summary>
		/// quantity is signed and ZigZag-encoded, so negative counts remain representable on the
		/// wire; this class performs no range check.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMallGoodsBuyRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMallGoodsBuyResponse")]
	[XmlType(TypeName = "PBMallGoodsBuyResponse")]
	public class PBMallGoodsBuyResponse : IExtensible
	{
		private uint _ret_code;

		/// <summary>
		/// Responds with a status code only; when ret_code is zero the whole message encodes to
		/// zero bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMallGoodsBuyResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMallInfoRequest")]
	[XmlType(TypeName = "PBMallInfoRequest")]
	public class PBMallInfoRequest : IExtensible
	{
		private int _shop_id;

		[ProtoMember(1, IsRequired = false, Name = @"shop_id", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("shop_id")]
		public int shop_id
		{
			get { return _shop_id; }
			set { _shop_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMallInfoRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMallInfoResponse")]
	[XmlType(TypeName = "PBMallInfoResponse")]
	public class PBMallInfoResponse : IExtensible
	{
		private uint _ret_code;

		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private PBGoodsShopAll _shop;

		/// <summary>
		/// Nested message of type PBGoodsShopAll; it remains null when the sender omits tag 2.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"shop", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("shop", Order = 2)]
		public PBGoodsShopAll shop
		{
			get { return _shop; }
			set { _shop = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMallInfoResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBBackGoodsBuyRequest")]
	[XmlType(TypeName = "PBBackGoodsBuyRequest")]
	public class PBBackGoodsBuyRequest : IExtensible
	{
		private ulong _item_id;

		/// <summary>
		/// A 64-bit unsigned varint can take up to 10 bytes; values below 128 take one byte after
		/// the tag.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlAttribute("item_id")]
		public ulong item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBBackGoodsBuyRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBBackGoodsBuyResponse")]
	[XmlType(TypeName = "PBBackGoodsBuyResponse")]
	public class PBBackGoodsBuyResponse : IExtensible
	{
		private uint _ret_code;

		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBBackGoodsBuyResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBBuyBackItem")]
	[XmlType(TypeName = "PBBuyBackItem")]
	public class PBBuyBackItem : IExtensible
	{
		/// <summary>
		/// PBBuyBackItem's six fields are all optional scalars, so an item with every field zero is
		/// written as an empty nested message.
		/// </summary>
		private ulong _goods_id;

		[ProtoMember(1, IsRequired = false, Name = @"goods_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlAttribute("goods_id")]
		public ulong goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}

		private ulong _item_id;

		[ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlAttribute("item_id")]
		public ulong item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}

		/// <summary>
		/// An unsigned varint like goods_id and item_id, but limited to 32 bits.
		/// </summary>
		private uint _item_sheet;

		[ProtoMember(3, IsRequired = false, Name = @"item_sheet", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("item_sheet")]
		public uint item_sheet
		{
			get { return _item_sheet; }
			set { _item_sheet = value; }
		}

		private int _price;

		/// <summary>
		/// price and item_count are signed ZigZag fields, so their wire type is sint32 rather than
		/// the uint32 used by price_id.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("price")]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}

		private int _item_count;

		[ProtoMember(5, IsRequired = false, Name = @"item_count", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("item_count")]
		public int item_count
		{
			get { return _item_count; }
			set { _item_count = value; }
		}

		private uint _price_id;

		/// <summary>
		/// price_id is tag 6 and unsigned; it is distinct from price on tag 4.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = @"price_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("price_id")]
		public uint price_id
		{
			get { return _price_id; }
			set { _price_id = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBBuyBackItem() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBBuyBackInfoRequest")]
	[XmlType(TypeName = "PBBuyBackInfoRequest")]
	public class PBBuyBackInfoRequest : IExtensible
	{
		/// <summary>
		/// PBBuyBackInfoRequest declares no fields, so the message serializes to zero bytes unless
		/// an extension object holds captured data.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBBuyBackInfoRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBBuyBackInfoResponse")]
	[XmlType(TypeName = "PBBuyBackInfoResponse")]
	public class PBBuyBackInfoResponse : IExtensible
	{
		private uint _ret_code;

		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ret_code")]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		/// <summary>
		/// The list is created eagerly, so item_list is non-null after construction. On
		/// deserialization protobuf-net adds incoming items to the existing list rather than
		/// replacing it.
		/// </summary>
		private List<PBBuyBackItem> _item_list = new List<PBBuyBackItem>();

		/// <summary>
		/// Repeated fields carry no DefaultValue. An empty list writes nothing. With XmlElement
		/// applied to a list, XmlSerializer writes each item as its own item_list element with no
		/// wrapper.
		/// </summary>
		[ProtoMember(2, Name = @"item_list", DataFormat = DataFormat.Default)]
		[XmlElement("item_list", Order = 2)]
		public List<PBBuyBackItem> item_list
		{
			get { return _item_list; }
			set { _item_list = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBBuyBackInfoResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgConsignListRequest")]
	[XmlType(TypeName = "PBMsgConsignListRequest")]
	public class PBMsgConsignListRequest : IExtensible
	{
		/// <summary>
		/// Eagerly created so that callers can Add identifiers without a null check.
		/// </summary>
		private List<uint> _id_list = new List<uint>();

		/// <summary>
		/// IsPacked is not set, so each element is written with its own tag. For the list [1, 2]
		/// the bytes are 08 01 08 02.
		/// </summary>
		[ProtoMember(1, Name = @"id_list", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("id_list", Order = 1)]
		public List<uint> id_list
		{
			get { return _id_list; }
			set { _id_list = value; }
		}

		private int _type_key;

		/// <summary>
		/// A signed ZigZag field; zero is omitted on the wire and in the XML output because it
		/// equals the declared default.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"type_key", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("type_key")]
		public int type_key
		{
			get { return _type_key; }
			set { _type_key = value; }
		}

		private int _start_index;

		/// <summary>
		/// start_index and number are independent signed fields; nothing in this class ties them
		/// together or bounds them.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"start_index", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("start_index")]
		public int start_index
		{
			get { return _start_index; }
			set { _start_index = value; }
		}

		private int _number;

		/// <summary>
		/// number is tag 4; a zero value is not written, so the receiver sees the same zero whether
		/// or not the sender set it.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"number", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("number")]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMsgConsignListRequest() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgMyConsign")]
	[XmlType(TypeName = "PBMsgMyConsign")]
	public class PBMsgMyConsign : IExtensible
	{
		/// <summary>
		/// Wraps a full PBMsgConsign as a length-delimited nested message and adds sale_status and
		/// expiration beside it.
		/// </summary>
		private PBMsgConsign _info;

		[ProtoMember(1, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("info", Order = 1)]
		public PBMsgConsign info
		{
			get { return _info; }
			set { _info = value; }
		}

		private int _sale_status;

		[ProtoMember(2, IsRequired = false, Name = @"sale_status", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("sale_status")]
		public int sale_status
		{
			get { return _sale_status; }
			set { _sale_status = value; }
		}

		private uint _expiration;

		/// <summary>
		/// An unsigned 32-bit varint with no unit conversion in this class; the value is stored
		/// exactly as received.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"expiration", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("expiration")]
		public uint expiration
		{
			get { return _expiration; }
			set { _expiration = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMsgMyConsign() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgConsign")]
	[XmlType(TypeName = "PBMsgConsign")]
	public class PBMsgConsign : IExtensible
	{
		/// <summary>
		/// id is the only 64-bit field in PBMsgConsign; sheet_id on tag 2 is 32-bit.
		/// </summary>
		private ulong _id;

		[ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlAttribute("id")]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private uint _sheet_id;

		[ProtoMember(2, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
			get { return _sheet_id; }
			set { _sheet_id = value; }
		}

		/// <summary>
		/// quantity and price are signed ZigZag fields with the same tags (3 and 4) and encoding as
		/// in PBMsgConsignUpRequire, except that there they sit on tags 2 and 3.
		/// </summary>
		private int _quantity;

		[ProtoMember(3, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}

		private int _price;

		[ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("price")]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMsgConsign() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgConsignListResponse")]
	[XmlType(TypeName = "PBMsgConsignListResponse")]
	public class PBMsgConsignListResponse : IExtensible
	{
		/// <summary>
		/// In this response ret_code is a signed ZigZag field, unlike the unsigned varint used in
		/// the shop, mall and buy-back responses. A value of 1 is written as 0x02 here but as 0x01
		/// there, so each message must be decoded with its own type.
		/// </summary>
		private int _ret_code;

		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _start_index;

		[ProtoMember(2, IsRequired = false, Name = @"start_index", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("start_index")]
		public int start_index
		{
			get { return _start_index; }
			set { _start_index = value; }
		}

		/// <summary>
		/// Eagerly created and filled by appending during deserialization; entries are written
		/// unpacked, each as tag 3 followed by a length-delimited PBMsgConsign.
		/// </summary>
		private List<PBMsgConsign> _consign_list = new List<PBMsgConsign>();

		[ProtoMember(3, Name = @"consign_list", DataFormat = DataFormat.Default)]
		[XmlElement("consign_list", Order = 3)]
		public List<PBMsgConsign> consign_list
		{
			get { return _consign_list; }
			set { _consign_list = value; }
		}

		private int _total_count;

		/// <summary>
		/// total_count travels separately from consign_list, so its value need not equal
		/// consign_list.Count.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"total_count", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("total_count")]
		public int total_count
		{
			get { return _total_count; }
			set { _total_count = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMsgConsignListResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgConsignMyListResponse")]
	[XmlType(TypeName = "PBMsgConsignMyListResponse")]
	public class PBMsgConsignMyListResponse : IExtensible
	{
		private int _ret_code;

		[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		/// <summary>
		/// Each entry is a PBMsgMyConsign whose info may be null if the sender omitted it.
		/// </summary>
		private List<PBMsgMyConsign> _my_list = new List<PBMsgMyConsign>();

		[ProtoMember(2, Name = @"my_list", DataFormat = DataFormat.Default)]
		[XmlElement("my_list", Order = 2)]
		public List<PBMsgMyConsign> my_list
		{
			get { return _my_list; }
			set { _my_list = value; }
		}

		private int _max_count;

		/// <summary>
		/// A signed ZigZag field on tag 3; it is not derived from my_list in this class.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"max_count", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("max_count")]
		public int max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		public PBMsgConsignMyListResponse() { }
	}

	[Serializable]
	[ProtoContract(Name = @"PBMsgConsignUpRequire")]
	[XmlType(TypeName = "PBMsgConsignUpRequire")]
	public class PBMsgConsignUpRequire : IExtensible
	{
		/// <summary>
		/// An unsigned 32-bit varint on tag 1; quantity and price follow on tags 2 and 3 as signed
		/// ZigZag fields.
		/// </summary>
		private uint _item_slot;

		[ProtoMember(1, IsRequired = false, Name = @"item_slot", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("item_slot")]
		public uint item_slot
		{
			get { return _item_slot; }
			set { _item_slot = value; }
		}

		private int _quantity;

		[ProtoMember(2, IsRequired = false, Name = @"quantity", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}

		private int _price;

		[ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("price")]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// The parameterless constructor leaves every field at zero, so a freshly built request
		/// serializes to zero bytes until values are assigned.
		/// </summary>
		public PBMsgConsignUpRequire() { }
	}
}
