/*
 * Message classes that protobuf-net and XmlSerializer both map to and from a serialized form. Each
 * property carries a protobuf tag number and encoding plus an XML attribute or element name, and a
 * private field holds the value. PBMsgItem sits at the top: it holds a PBMsgInvSlot, which holds
 * PBProperties sets (lists of PBProperty), a list of PBMsgVitBall and a PBPetInfo. The classes
 * hold no logic beyond storage. Each keeps an extension object so that protobuf fields it does not
 * declare are kept on read and written back on the next write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;
using System.Xml;

namespace ZentaRix{
/// <summary>
/// Pairs a sheet_id with a count. count uses ZigZag, so a small negative such as -1 encodes as 1
/// and takes one byte, where two's complement would take ten. Sender and reader must agree on this
/// per field, or the number is decoded as a different value.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgItemQuantity"), ProtoContract(Name="PBMsgItemQuantity")]
public class PBMsgItemQuantity : IExtensible
{
		private uint _sheet_id;
		/// <summary>
		/// Tag 1 is the wire identity of this field; renumbering it breaks every peer that still
		/// uses 1. With IsRequired false the field may be absent, and an absent field leaves the
		/// backing value at 0.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="sheet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
		  get { return this._sheet_id; }
		  set { this._sheet_id = value; }
		}
		private int _count;
		[ProtoMember(2, IsRequired = false, Name="count", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("count")]
		public int count
		{
		  get { return this._count; }
		  set { this._count = value; }
		}
		/// <summary>
		/// Holds fields that arrive with tags this class does not declare. It stays null until
		/// protobuf-net asks for it with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Implemented explicitly, so the store is reachable only through IExtensible.
		/// Extensible.GetExtensionObject fills the ref field on demand and otherwise returns what
		/// it already holds.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Locates a slot by inventory type and index. Both fields are two's complement, so a negative
/// value still round-trips but costs ten bytes on the wire.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgSlot"), ProtoContract(Name="PBMsgSlot")]
public class PBMsgSlot : IExtensible
{
		private int _inv_type;
		[ProtoMember(1, IsRequired = false, Name="inv_type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("inv_type")]
		public int inv_type
		{
		  get { return this._inv_type; }
		  set { this._inv_type = value; }
		}
		private int _slot;
		[ProtoMember(2, IsRequired = false, Name="slot", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("slot")]
		public int slot
		{
		  get { return this._slot; }
		  set { this._slot = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Carries the same inv_type and slot as PBMsgSlot, but char_id takes tag 1, so the two are not
/// wire-compatible. A PBMsgSlot reader given these bytes would put char_id into inv_type and this
/// inv_type into slot, and it would send this slot (tag 3) to its extension object.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgSlotEX"), ProtoContract(Name="PBMsgSlotEX")]
public class PBMsgSlotEX : IExtensible
{
		private ulong _char_id;
		/// <summary>
		/// An unsigned 64-bit value written as a plain varint. Values above 2^63 round-trip
		/// unchanged because the property type is unsigned.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="char_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0f)]
		[XmlAttribute("char_id")]
		public ulong char_id
		{
		  get { return this._char_id; }
		  set { this._char_id = value; }
		}
		private int _inv_type;
		[ProtoMember(2, IsRequired = false, Name="inv_type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("inv_type")]
		public int inv_type
		{
		  get { return this._inv_type; }
		  set { this._inv_type = value; }
		}
		private int _slot;
		[ProtoMember(3, IsRequired = false, Name="slot", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("slot")]
		public int slot
		{
		  get { return this._slot; }
		  set { this._slot = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Slot location plus a count. Unlike PBMsgItemQuantity.count, this count is two's complement, so
/// the two count fields need different encodings even though their names match.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgSlotQuantity"), ProtoContract(Name="PBMsgSlotQuantity")]
public class PBMsgSlotQuantity : IExtensible
{
		private int _inv_type;
		[ProtoMember(1, IsRequired = false, Name="inv_type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("inv_type")]
		public int inv_type
		{
		  get { return this._inv_type; }
		  set { this._inv_type = value; }
		}
		private int _slot;
		[ProtoMember(2, IsRequired = false, Name="slot", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("slot")]
		public int slot
		{
		  get { return this._slot; }
		  set { this._slot = value; }
		}
		private int _count;
		/// <summary>
		/// Tag 3 in this class. A value sent with ZigZag by a peer would be read here as twice its
		/// magnitude or more, for example 3 sent as ZigZag arrives as 6.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name="count", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("count")]
		public int count
		{
		  get { return this._count; }
		  set { this._count = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Pet data inside an item. Scalar stats are XML attributes, while the three lists are XML elements
/// because an attribute cannot hold a collection or nested object.
/// </summary>
[Serializable, XmlType(TypeName="PBItemPet"), ProtoContract(Name="PBItemPet")]
public class PBItemPet : IExtensible
{
		private uint _sheet_id;
		[ProtoMember(1, IsRequired = false, Name="sheet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
		  get { return this._sheet_id; }
		  set { this._sheet_id = value; }
		}
		/// <summary>
		/// Starts as string.Empty rather than null, so a message without tag 2 reads back an empty
		/// name. Because DefaultValue is "", XmlSerializer leaves the name attribute out when the
		/// value is empty.
		/// </summary>
		private string _name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default), DefaultValue("")]
		[XmlAttribute("name")]
		public string name
		{
		  get { return this._name; }
		  set { this._name = value; }
		}
		private uint _level;
		[ProtoMember(3, IsRequired = false, Name="level", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("level")]
		public uint level
		{
		  get { return this._level; }
		  set { this._level = value; }
		}
		/// <summary>
		/// A repeated field with no IsPacked, so each entry is written under its own tag 4. On
		/// read, protobuf-net adds entries to the list already held, which is why the list starts
		/// non-null. In XML, each entry becomes its own rand_base element with no wrapper element.
		/// </summary>
		private List<uint> _rand_base = new List<uint>();
		[ProtoMember(4, Name="rand_base", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("rand_base", Order=4)]
		public List<uint> rand_base
		{
		  get { return this._rand_base; }
		      set {this._rand_base = value;}
		}
		/// <summary>
		/// Same layout as rand_base under tag 5. The two lists are independent, and nothing here
		/// keeps their lengths equal.
		/// </summary>
		private List<uint> _rand_grow_base = new List<uint>();
		[ProtoMember(5, Name="rand_grow_base", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("rand_grow_base", Order=5)]
		public List<uint> rand_grow_base
		{
		  get { return this._rand_grow_base; }
		      set {this._rand_grow_base = value;}
		}
		/// <summary>
		/// Each PBPetSkillList is a nested message written length-delimited under tag 6. An empty
		/// list writes nothing for this tag.
		/// </summary>
		private List<PBPetSkillList> _skill_list = new List<PBPetSkillList>();
		[ProtoMember(6, Name="skill_list", DataFormat = DataFormat.Default)]
		[XmlElement("skill_list", Order=6)]
		public List<PBPetSkillList> skill_list
		{
		  get { return this._skill_list; }
		      set {this._skill_list = value;}
		}
		private long _exp;
		/// <summary>
		/// A 64-bit signed value in ZigZag, so a negative value stays short on the wire; for
		/// example, -2 encodes as 3.
		/// </summary>
		[ProtoMember(7, IsRequired = false, Name="exp", DataFormat = DataFormat.ZigZag), DefaultValue(0L)]
		[XmlAttribute("exp")]
		public long exp
		{
		  get { return this._exp; }
		  set { this._exp = value; }
		}
		private uint _life;
		[ProtoMember(8, IsRequired = false, Name="life", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("life")]
		public uint life
		{
		  get { return this._life; }
		  set { this._life = value; }
		}
		private int _rand_grow_battle;
		/// <summary>
		/// ZigZag again, unlike the two's-complement uint fields around it. A negative growth value
		/// therefore costs one or two bytes instead of ten.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name="rand_grow_battle", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("rand_grow_battle")]
		public int rand_grow_battle
		{
		  get { return this._rand_grow_battle; }
		  set { this._rand_grow_battle = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Full state of one inventory slot. Tags 11, 13 and 14 have no member here, so incoming fields
/// with those numbers go to the extension object and are written back unchanged. Scalars map to XML
/// attributes, and lists and nested messages map to ordered elements.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgInvSlot"), ProtoContract(Name="PBMsgInvSlot")]
public class PBMsgInvSlot : IExtensible
{
		private int _slot;
		[ProtoMember(1, IsRequired = false, Name="slot", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("slot")]
		public int slot
		{
		  get { return this._slot; }
		  set { this._slot = value; }
		}
		private int _bind;
		[ProtoMember(2, IsRequired = false, Name="bind", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("bind")]
		public int bind
		{
		  get { return this._bind; }
		  set { this._bind = value; }
		}
		private uint _sheet_id;
		[ProtoMember(3, IsRequired = false, Name="sheet_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
		  get { return this._sheet_id; }
		  set { this._sheet_id = value; }
		}
		private int _quantity;
		[ProtoMember(4, IsRequired = false, Name="quantity", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("quantity")]
		public int quantity
		{
		  get { return this._quantity; }
		  set { this._quantity = value; }
		}
		private int _enchant_lv;
		[ProtoMember(5, IsRequired = false, Name="enchant_lv", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("enchant_lv")]
		public int enchant_lv
		{
		  get { return this._enchant_lv; }
		  set { this._enchant_lv = value; }
		}
		private int _bat_score;
		[ProtoMember(6, IsRequired = false, Name="bat_score", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("bat_score")]
		public int bat_score
		{
		  get { return this._bat_score; }
		  set { this._bat_score = value; }
		}
		private int _sort_weight;
		[ProtoMember(7, IsRequired = false, Name="sort_weight", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("sort_weight")]
		public int sort_weight
		{
		  get { return this._sort_weight; }
		  set { this._sort_weight = value; }
		}
		private int _prop_up_total;
		[ProtoMember(8, IsRequired = false, Name="prop_up_total", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("prop_up_total")]
		public int prop_up_total
		{
		  get { return this._prop_up_total; }
		  set { this._prop_up_total = value; }
		}
		private uint _expired_time;
		[ProtoMember(9, IsRequired = false, Name="expired_time", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("expired_time")]
		public uint expired_time
		{
		  get { return this._expired_time; }
		  set { this._expired_time = value; }
		}
		private int _price;
		[ProtoMember(10, IsRequired = false, Name="price", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("price")]
		public int price
		{
		  get { return this._price; }
		  set { this._price = value; }
		}
		private int _rune_exp;
		[ProtoMember(12, IsRequired = false, Name="rune_exp", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("rune_exp")]
		public int rune_exp
		{
		  get { return this._rune_exp; }
		  set { this._rune_exp = value; }
		}
		private List<PBMsgVitBall> _ball_info = new List<PBMsgVitBall>();
		/// <summary>
		/// XmlSerializer requires Order on every element member once any member in the class uses
		/// it. A new element member here needs an Order too, while attribute members do not.
		/// </summary>
		[ProtoMember(15, Name="ball_info", DataFormat = DataFormat.Default)]
		[XmlElement("ball_info", Order=15)]
		public List<PBMsgVitBall> ball_info
		{
		  get { return this._ball_info; }
		      set {this._ball_info = value;}
		}
		private PBProperties _rune_stat_pro;
		/// <summary>
		/// Nested property sets start null. A message without tag 16 leaves the value null, so
		/// callers must check it before reading its properties list.
		/// </summary>
		[ProtoMember(16, IsRequired = false, Name="rune_stat_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("rune_stat_pro", Order=16)]
		public PBProperties rune_stat_pro
		{
		  get { return this._rune_stat_pro; }
		  set { this._rune_stat_pro = value; }
		}
		private PBProperties _rune_add_pro;
		[ProtoMember(17, IsRequired = false, Name="rune_add_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("rune_add_pro", Order=17)]
		public PBProperties rune_add_pro
		{
		  get { return this._rune_add_pro; }
		  set { this._rune_add_pro = value; }
		}
		private PBProperties _stat_pro;
		[ProtoMember(18, IsRequired = false, Name="stat_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("stat_pro", Order=18)]
		public PBProperties stat_pro
		{
		  get { return this._stat_pro; }
		  set { this._stat_pro = value; }
		}
		private PBProperties _add_pro;
		[ProtoMember(19, IsRequired = false, Name="add_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("add_pro", Order=19)]
		public PBProperties add_pro
		{
		  get { return this._add_pro; }
		  set { this._add_pro = value; }
		}
		private ELastEnchantType _LastEnchantType;
		/// <summary>
		/// Written to protobuf as the enum's integer value in two's complement. In XML it is
		/// written as the member name in the LastEnchantType attribute.
		/// </summary>
		[ProtoMember(20, IsRequired = false, Name="LastEnchantType", DataFormat = DataFormat.TwosComplement), DefaultValue(ELastEnchantType.Enchant_Null)]
		[XmlAttribute("LastEnchantType")]
		public ELastEnchantType LastEnchantType
		{
		  get { return this._LastEnchantType; }
		  set { this._LastEnchantType = value; }
		}
		private int _StaticProStar;
		/// <summary>
		/// ZigZag-encoded, so a negative star value stays compact.
		/// </summary>
		[ProtoMember(21, IsRequired = false, Name="StaticProStar", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		[XmlAttribute("StaticProStar")]
		public int StaticProStar
		{
		  get { return this._StaticProStar; }
		  set { this._StaticProStar = value; }
		}
		private PBProperties _rune_rand_pro;
		[ProtoMember(22, IsRequired = false, Name="rune_rand_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("rune_rand_pro", Order=22)]
		public PBProperties rune_rand_pro
		{
		  get { return this._rune_rand_pro; }
		  set { this._rune_rand_pro = value; }
		}
		private PBProperties _endurance_pro;
		[ProtoMember(23, IsRequired = false, Name="endurance_pro", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("endurance_pro", Order=23)]
		public PBProperties endurance_pro
		{
		  get { return this._endurance_pro; }
		  set { this._endurance_pro = value; }
		}
		private PBPetInfo _pet;
		/// <summary>
		/// Nested PBPetInfo, null when tag 24 is absent. Its presence, not a separate flag, is what
		/// shows a pet is attached to this slot.
		/// </summary>
		[ProtoMember(24, IsRequired = false, Name="pet", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("pet", Order=24)]
		public PBPetInfo pet
		{
		  get { return this._pet; }
		  set { this._pet = value; }
		}
		private uint _can_use_time;
		/// <summary>
		/// Unsigned 32-bit value in two's complement. The uint type rules out negative values, so
		/// the encoding stays at most five bytes.
		/// </summary>
		[ProtoMember(25, IsRequired = false, Name="can_use_time", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("can_use_time")]
		public uint can_use_time
		{
		  get { return this._can_use_time; }
		  set { this._can_use_time = value; }
		}
		private uint _color_style_id;
		[ProtoMember(26, IsRequired = false, Name="color_style_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("color_style_id")]
		public uint color_style_id
		{
		  get { return this._color_style_id; }
		  set { this._color_style_id = value; }
		}
		private uint _dye_style_id;
		[ProtoMember(27, IsRequired = false, Name="dye_style_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("dye_style_id")]
		public uint dye_style_id
		{
		  get { return this._dye_style_id; }
		  set { this._dye_style_id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// A property value alongside a max_value. Nothing here enforces value &lt;= max_value or any range
/// for is_fixed; both are stored exactly as received.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgProp"), ProtoContract(Name="PBMsgProp")]
public class PBMsgProp : IExtensible
{
		private ulong _prop_id;
		/// <summary>
		/// An unsigned 64-bit id written as a plain varint, so large ids take up to ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="prop_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0f)]
		[XmlAttribute("prop_id")]
		public ulong prop_id
		{
		  get { return this._prop_id; }
		  set { this._prop_id = value; }
		}
		private int _value;
		[ProtoMember(2, IsRequired = false, Name="value", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("value")]
		public int value
		{
		  get { return this._value; }
		  set { this._value = value; }
		}
		private int _max_value;
		[ProtoMember(3, IsRequired = false, Name="max_value", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("max_value")]
		public int max_value
		{
		  get { return this._max_value; }
		  set { this._max_value = value; }
		}
		private int _is_fixed;
		[ProtoMember(4, IsRequired = false, Name="is_fixed", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("is_fixed")]
		public int is_fixed
		{
		  get { return this._is_fixed; }
		  set { this._is_fixed = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// One entry of a PBProperties list, made of four two's-complement ints. A negative value in any of
/// them costs ten bytes on the wire.
/// </summary>
[Serializable, XmlType(TypeName="PBProperty"), ProtoContract(Name="PBProperty")]
public class PBProperty : IExtensible
{
		private int _funcMode;
		[ProtoMember(1, IsRequired = false, Name="funcMode", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("funcMode")]
		public int funcMode
		{
		  get { return this._funcMode; }
		  set { this._funcMode = value; }
		}
		private int _funcType;
		[ProtoMember(2, IsRequired = false, Name="funcType", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("funcType")]
		public int funcType
		{
		  get { return this._funcType; }
		  set { this._funcType = value; }
		}
		private int _value;
		[ProtoMember(3, IsRequired = false, Name="value", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("value")]
		public int value
		{
		  get { return this._value; }
		  set { this._value = value; }
		}
		private int _quality;
		[ProtoMember(4, IsRequired = false, Name="quality", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
		[XmlAttribute("quality")]
		public int quality
		{
		  get { return this._quality; }
		  set { this._quality = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Wraps the list in its own message so a holder can tell an absent set from an empty one. A null
/// reference writes no field, while a non-null one with an empty list writes a zero-length field
/// that reads back as an empty PBProperties.
/// </summary>
[Serializable, XmlType(TypeName="PBProperties"), ProtoContract(Name="PBProperties")]
public class PBProperties : IExtensible
{
		/// <summary>
		/// Starts non-null so deserialization can add PBProperty entries straight into it. Entries
		/// keep their wire order, and duplicates are kept as separate items.
		/// </summary>
		private List<PBProperty> _properties = new List<PBProperty>();
		[ProtoMember(1, Name="properties", DataFormat = DataFormat.Default)]
		[XmlElement("properties", Order=1)]
		public List<PBProperty> properties
		{
		  get { return this._properties; }
		      set {this._properties = value;}
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// A single unsigned counter in its own message. A message with no tag 1 reads back as cur_exp 0.
/// </summary>
[Serializable, XmlType(TypeName="PBRuneItemPro"), ProtoContract(Name="PBRuneItemPro")]
public class PBRuneItemPro : IExtensible
{
		private uint _cur_exp;
		[ProtoMember(1, IsRequired = false, Name="cur_exp", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		[XmlAttribute("cur_exp")]
		public uint cur_exp
		{
		  get { return this._cur_exp; }
		  set { this._cur_exp = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


/// <summary>
/// Top-level item record: inv_id, the nested slot contents and a char_id. Tags 3 and 4 have no
/// member here, so data carrying them lands in the extension object rather than being dropped.
/// </summary>
[Serializable, XmlType(TypeName="PBMsgItem"), ProtoContract(Name="PBMsgItem")]
public class PBMsgItem : IExtensible
{
		private uint _inv_id;
		/// <summary>
		/// Splitting the attributes across lines changes nothing; this is tag 1, a two's-complement
		/// varint that defaults to 0 when absent.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="inv_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(0L)]
		[XmlAttribute("inv_id")]
		public uint inv_id
		{
		  get { return this._inv_id; }
		  set { this._inv_id = value; }
		}
		private PBMsgInvSlot _slot_info;
		/// <summary>
		/// Holds the whole slot state. It is null when tag 2 is absent, so a PBMsgItem can arrive
		/// carrying only ids.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="slot_info", DataFormat = DataFormat.Default), DefaultValue(null)]
		[XmlElement("slot_info", Order=2)]
		public PBMsgInvSlot slot_info
		{
		  get { return this._slot_info; }
		  set { this._slot_info = value; }
		}
		private ulong _char_id;
		/// <summary>
		/// Tag 5, an unsigned 64-bit varint. A missing value reads back as 0.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name="char_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0f)]
		[XmlAttribute("char_id")]
		public ulong char_id
		{
		  get { return this._char_id; }
		  set { this._char_id = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Same on-demand extension store as the other classes. Unknown tags from peers are
		/// preserved here across a read and write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


}
