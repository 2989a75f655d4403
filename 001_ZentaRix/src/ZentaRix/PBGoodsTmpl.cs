/*
 * Defines two protobuf-net message contracts, also mapped for XmlSerializer: a goods template with
 * twenty-three optional fields, and a three-field limit condition that the template embeds twice,
 * as visible_condition and sale_condition. Each property is a plain get/set over a private field,
 * so all encoding rules live in the attributes. The ProtoMember tag numbers fix the wire layout,
 * and DataFormat picks plain varint for uint values and ZigZag varint for int values. Fields equal
 * to their DefaultValue are not written, so a reader gets the constructor's initial value for
 * anything absent. Tags that neither class declares are kept in each class's extension object.
 */
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBGoodsTmpl")]
	[global::System.Xml.Serialization.XmlType("PBGoodsTmpl")]
	public class PBGoodsTmpl : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, and the field initializers run
		/// as part of it, which is how absent fields end up with their defaults after
		/// deserialization.
		/// </summary>
		public PBGoodsTmpl(){}
		
		/// <summary>
		/// Tag 1, plain varint: a uint is written as-is, so 300 takes two bytes. A value of 0
		/// equals the DefaultValue and is left out entirely, so a reader cannot tell goods_id 0
		/// from a missing one.
		/// </summary>
		private uint _goods_id;
		[global::System.Xml.Serialization.XmlAttribute("goods_id")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint goods_id
		{
			get { return _goods_id; }
			set { _goods_id = value; }
		}
		private uint _item_sheet_id;
		[global::System.Xml.Serialization.XmlAttribute("item_sheet_id")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint item_sheet_id
		{
			get { return _item_sheet_id; }
			set { _item_sheet_id = value; }
		}
		/// <summary>
		/// ZigZag maps signed values to unsigned before varint encoding (0→0, -1→1, 1→2, -2→3), so
		/// a small negative costs one byte instead of the ten a plain int varint would use. Every
		/// int field in these contracts uses it, and both ends must use the same format for a tag
		/// or the value comes back scrambled.
		/// </summary>
		private int _pack_unit_num;
		[global::System.Xml.Serialization.XmlAttribute("pack_unit_num")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pack_unit_num", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pack_unit_num
		{
			get { return _pack_unit_num; }
			set { _pack_unit_num = value; }
		}
		private int _max_quantity;
		[global::System.Xml.Serialization.XmlAttribute("max_quantity")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_quantity", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_quantity
		{
			get { return _max_quantity; }
			set { _max_quantity = value; }
		}
		/// <summary>
		/// Nothing in this class keeps left_quantity at or below max_quantity; the setters accept
		/// any int, negatives included.
		/// </summary>
		private int _left_quantity;
		[global::System.Xml.Serialization.XmlAttribute("left_quantity")]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_quantity", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_quantity
		{
			get { return _left_quantity; }
			set { _left_quantity = value; }
		}
		private int _buy_limit_per_char;
		[global::System.Xml.Serialization.XmlAttribute("buy_limit_per_char")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"buy_limit_per_char", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy_limit_per_char
		{
			get { return _buy_limit_per_char; }
			set { _buy_limit_per_char = value; }
		}
		/// <summary>
		/// price_type is a uint with plain varint, while original_price and price are ZigZag ints.
		/// Changing a field's type or DataFormat changes its bytes on the wire, so both ends must
		/// change together.
		/// </summary>
		private uint _price_type;
		[global::System.Xml.Serialization.XmlAttribute("price_type")]
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint price_type
		{
			get { return _price_type; }
			set { _price_type = value; }
		}
		private int _original_price;
		[global::System.Xml.Serialization.XmlAttribute("original_price")]
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"original_price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int original_price
		{
			get { return _original_price; }
			set { _original_price = value; }
		}
		private int _price;
		[global::System.Xml.Serialization.XmlAttribute("price")]
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int price
		{
			get { return _price; }
			set { _price = value; }
		}
		/// <summary>
		/// Bools use DataFormat.Default, a one-byte varint. Because the default is false, only true
		/// values are written, so a false flag and an absent flag decode the same; the same holds
		/// for binding, persentable, lucky and time_limited.
		/// </summary>
		private bool _active;
		[global::System.Xml.Serialization.XmlAttribute("active")]
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool active
		{
			get { return _active; }
			set { _active = value; }
		}
		private bool _binding;
		[global::System.Xml.Serialization.XmlAttribute("binding")]
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"binding", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool binding
		{
			get { return _binding; }
			set { _binding = value; }
		}
		private bool _persentable;
		[global::System.Xml.Serialization.XmlAttribute("persentable")]
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"persentable", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool persentable
		{
			get { return _persentable; }
			set { _persentable = value; }
		}
		private bool _lucky;
		[global::System.Xml.Serialization.XmlAttribute("lucky")]
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lucky", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool lucky
		{
			get { return _lucky; }
			set { _lucky = value; }
		}
		private bool _time_limited;
		[global::System.Xml.Serialization.XmlAttribute("time_limited")]
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"time_limited", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool time_limited
		{
			get { return _time_limited; }
			set { _time_limited = value; }
		}
		/// <summary>
		/// start_time, duration_hour and end_time are independent uints. No code here derives
		/// end_time from the other two or checks their order, so any relation between them is not
		/// kept by this class.
		/// </summary>
		private uint _start_time;
		[global::System.Xml.Serialization.XmlAttribute("start_time")]
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}
		/// <summary>
		/// From tag 16 on, the field key ((tag &lt;&lt; 3) | wire type) exceeds 127 and takes two
		/// varint bytes. For example, tag 15 gives key 120 in one byte, while tag 16 gives 128 in
		/// two.
		/// </summary>
		private uint _duration_hour;
		[global::System.Xml.Serialization.XmlAttribute("duration_hour")]
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"duration_hour", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint duration_hour
		{
			get { return _duration_hour; }
			set { _duration_hour = value; }
		}
		private uint _end_time;
		[global::System.Xml.Serialization.XmlAttribute("end_time")]
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}
		/// <summary>
		/// Nested message, written length-prefixed when non-null. It starts as null and stays null
		/// when the tag is absent, so readers must null-check it before reading its levels.
		/// XmlElement Order 18 mirrors the proto tag, and XmlSerializer requires an Order on every
		/// element member once one member has it.
		/// </summary>
		private PBGoodsLimitCondition _visible_condition = null;
		[global::System.Xml.Serialization.XmlElement("visible_condition", Order = 18)]
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"visible_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBGoodsLimitCondition))]
		public PBGoodsLimitCondition visible_condition
		{
			get { return _visible_condition; }
			set { _visible_condition = value; }
		}
		/// <summary>
		/// Same PBGoodsLimitCondition type as visible_condition but a separate slot. The two can
		/// hold different objects or one shared object, and a change to a shared object shows
		/// through both.
		/// </summary>
		private PBGoodsLimitCondition _sale_condition = null;
		[global::System.Xml.Serialization.XmlElement("sale_condition", Order = 19)]
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"sale_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBGoodsLimitCondition))]
		public PBGoodsLimitCondition sale_condition
		{
			get { return _sale_condition; }
			set { _sale_condition = value; }
		}
		/// <summary>
		/// Starts as an empty string, and DefaultValue("") leaves empty strings out on write, so an
		/// absent description reads back as "" rather than null. The setter still accepts null.
		/// </summary>
		private string _description = "";
		[global::System.Xml.Serialization.XmlAttribute("description")]
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}
		private uint _sale_tag;
		[global::System.Xml.Serialization.XmlAttribute("sale_tag")]
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"sale_tag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint sale_tag
		{
			get { return _sale_tag; }
			set { _sale_tag = value; }
		}
		private uint _price_sheet;
		[global::System.Xml.Serialization.XmlAttribute("price_sheet")]
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"price_sheet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint price_sheet
		{
			get { return _price_sheet; }
			set { _price_sheet = value; }
		}
		private int _buy_vitem;
		[global::System.Xml.Serialization.XmlAttribute("buy_vitem")]
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"buy_vitem", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy_vitem
		{
			get { return _buy_vitem; }
			set { _buy_vitem = value; }
		}
		/// <summary>
		/// Lazily created store for fields whose tags this class does not declare. protobuf-net
		/// asks for it with createIfMissing true when it meets such a field while reading, and with
		/// false when writing, so unknown data is carried back out when the object is serialized
		/// again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Three signed level thresholds, all defaulting to 0 and omitted when 0. An attached condition
	/// with every level at 0 still appears on the wire as its tag with a zero length, which is not
	/// the same as a null condition.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PBGoodsLimitCondition")]
	[global::System.Xml.Serialization.XmlType("PBGoodsLimitCondition")]
	public class PBGoodsLimitCondition : global::ProtoBuf.IExtensible
	{
		public PBGoodsLimitCondition(){}
		
		private int _char_level;
		[global::System.Xml.Serialization.XmlAttribute("char_level")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int char_level
		{
			get { return _char_level; }
			set { _char_level = value; }
		}
		private int _vip_level;
		[global::System.Xml.Serialization.XmlAttribute("vip_level")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		private int _immortal_union_level;
		[global::System.Xml.Serialization.XmlAttribute("immortal_union_level")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"immortal_union_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int immortal_union_level
		{
			get { return _immortal_union_level; }
			set { _immortal_union_level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
