/*
 * Declares data contracts for a nested configuration tree that protobuf-net reads by field tag
 * number and XmlSerializer reads by attribute and element name. PBSignOccBaseCfgList holds
 * PBSignOcuBaseConfig entries. Each entry pairs an occu number with a PBSignBaseConfig, which
 * carries up to five optional sections: PBNewerSign, PBMonthSign, PBLevelReward, PBOnlineReward
 * and PBAddEnergyList. Most sections hold lists of entries, and three entry types end in Item
 * lists of sheet and quantity. The classes have no logic: every property reads and writes one
 * backing field, and each class keeps an extension object where protobuf-net can hold fields whose
 * tags it does not know.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace ZentaRix
{
	
	/// <summary>
	/// Nothing else in this file refers to this type. It has the same binary shape as Item (a
	/// string at tag 1, an int at tag 2), so the bytes of one parse as the other, but the XML
	/// attribute is named item here and sheet there.
	/// </summary>
	[Serializable, XmlType(TypeName="PBCangqiongPBReward")]
	[ProtoContract(Name="PBCangqiongPBReward")]
	public class PBCangqiongPBReward : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""). Both serializers skip a member equal
		/// to its default, so an empty item is never written. On read, a missing tag 1 leaves this
		/// empty string rather than null.
		/// </summary>
		private string _item = string.Empty;
		private int _quantity;
		/// <summary>
		/// Stays null until Extensible.GetExtensionObject is called with createIfMissing true.
		/// protobuf-net keeps fields with unknown tags here, so they survive a read followed by a
		/// write of the same instance.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create instances. The other
		/// classes here get one implicitly.
		/// </summary>
		public PBCangqiongPBReward() {}
		
		[DefaultValue("")]
		[XmlAttribute("item")]
		[ProtoMember(1, IsRequired = false, Name="item", DataFormat = DataFormat.Default)]
		public string item
		{
			get { return _item; }
			set { _item = value; }
		}
		
		/// <summary>
		/// A quantity of 0 equals the declared default and is omitted, so a reader cannot tell 0
		/// from absent. TwosComplement writes a plain varint: 150 takes 2 bytes, while any negative
		/// value takes 10.
		/// </summary>
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		[ProtoMember(2, IsRequired = false, Name="quantity", DataFormat = DataFormat.TwosComplement)]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Root of the tree, with a single repeated member at tag 1. An empty list writes no bytes in
	/// binary form and no cfgList elements in XML.
	/// </summary>
	[Serializable, XmlType(TypeName="PBSignOccBaseCfgList")]
	[ProtoContract(Name="PBSignOccBaseCfgList")]
	public class PBSignOccBaseCfgList : IExtensible
	{
		/// <summary>
		/// Initialised so that a new or freshly deserialized instance never returns null.
		/// protobuf-net adds each tag-1 entry it reads to this list in stream order. The setter
		/// accepts null, after which callers must check before iterating.
		/// </summary>
		private List<PBSignOcuBaseConfig> _cfgList = new List<PBSignOcuBaseConfig>();
		/// <summary>
		/// XmlElement on a list, with no XmlArray, writes each entry as its own cfgList element
		/// directly under the parent, with no wrapping element.
		/// </summary>
		[XmlElement("cfgList", Order=1)]
		[ProtoMember(1, Name="cfgList", DataFormat = DataFormat.Default)]
		public List<PBSignOcuBaseConfig> cfgList
		{
			get { return _cfgList; }
			set { _cfgList = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, XmlType(TypeName="PBSignOcuBaseConfig")]
	[ProtoContract(Name="PBSignOcuBaseConfig")]
	public class PBSignOcuBaseConfig : IExtensible
	{
		/// <summary>
		/// Null means the section is absent. With DefaultValue(null), protobuf-net writes nothing
		/// for tag 2 and XmlSerializer omits the element, so callers must null-check basecof before
		/// reading into it.
		/// </summary>
		private PBSignBaseConfig _basecof = null;
		private int _occu;
		/// <summary>
		/// Written as an XML attribute rather than an element. Because 0 is skipped, a config with
		/// occu 0 and one with no occu read back identically.
		/// </summary>
		[XmlAttribute("occu")]
		[ProtoMember(1, IsRequired = false, Name="occu", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int occu
		{
			get { return _occu; }
			set { _occu = value; }
		}
		[DefaultValue(null)]
		[XmlElement("basecof", Order=2)]
		[ProtoMember(2, IsRequired = false, Name="basecof", DataFormat = DataFormat.Default)]
		public PBSignBaseConfig basecof
		{
			get { return _basecof; }
			set { _basecof = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Five optional sections at tags 1 to 5. Any subset may be present, and each absent section
	/// reads back as null. In XML the elements follow Order 1 to 5.
	/// </summary>
	[Serializable, XmlType(TypeName="PBSignBaseConfig")]
	[ProtoContract(Name="PBSignBaseConfig")]
	public class PBSignBaseConfig : IExtensible
	{
		/// <summary>
		/// All five start null, unlike the list and string members elsewhere in this file, so a
		/// section object exists only if the input supplied it or a caller set it.
		/// </summary>
		private PBNewerSign _newsign_list = null;
		private PBMonthSign _monthsign_list = null;
		private PBLevelReward _levelreward_list = null;
		private PBOnlineReward _onlinereward_list = null;
		private PBAddEnergyList _add_energy_list = null;
		
		[DefaultValue(null)]
		[XmlElement("newsign_list", Order=1)]
		[ProtoMember(1, IsRequired = false, Name="newsign_list", DataFormat = DataFormat.Default)]
		public PBNewerSign newsign_list
		{
			get { return _newsign_list; }
			set { _newsign_list = value; }
		}
		[DefaultValue(null)]
		[XmlElement("monthsign_list", Order=2)]
		[ProtoMember(2, IsRequired = false, Name="monthsign_list", DataFormat = DataFormat.Default)]
		public PBMonthSign monthsign_list
		{
			get { return _monthsign_list; }
			set { _monthsign_list = value; }
		}
		[DefaultValue(null)]
		[XmlElement("levelreward_list", Order=3)]
		[ProtoMember(3, IsRequired = false, Name="levelreward_list", DataFormat = DataFormat.Default)]
		public PBLevelReward levelreward_list
		{
			get { return _levelreward_list; }
			set { _levelreward_list = value; }
		}
		[DefaultValue(null)]
		[XmlElement("onlinereward_list", Order=4)]
		[ProtoMember(4, IsRequired = false, Name="onlinereward_list", DataFormat = DataFormat.Default)]
		public PBOnlineReward onlinereward_list
		{
			get { return _onlinereward_list; }
			set { _onlinereward_list = value; }
		}
		[DefaultValue(null)]
		[XmlElement("add_energy_list", Order=5)]
		[ProtoMember(5, IsRequired = false, Name="add_energy_list", DataFormat = DataFormat.Default)]
		public PBAddEnergyList add_energy_list
		{
			get { return _add_energy_list; }
			set { _add_energy_list = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a name, a list of reward entries at tag 2 and four strings at tags 3 to 6. The strings
	/// default to empty and are skipped when empty.
	/// </summary>
	[Serializable, XmlType(TypeName="PBNewerSign")]
	[ProtoContract(Name="PBNewerSign")]
	public class PBNewerSign : IExtensible
	{
		private string _name = string.Empty;
		/// <summary>
		/// Entries read from repeated tag 2 are appended in stream order, so list index order
		/// matches the order in which they were written.
		/// </summary>
		private List<PBNewersignReward> _newsign_reward = new List<PBNewersignReward>();
		private string _atlas_name = string.Empty;
		private string _sprite_name = string.Empty;
		private string _sheet = string.Empty;
		private string _avaterSheetName = string.Empty;
		
		[DefaultValue("")]
		[XmlAttribute("name")]
		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Repeated members carry no DefaultValue or IsRequired; one tag-2 record is written per
		/// entry, and zero entries write nothing.
		/// </summary>
		[XmlElement("newsign_reward", Order=2)]
		[ProtoMember(2, Name="newsign_reward", DataFormat = DataFormat.Default)]
		public List<PBNewersignReward> newsign_reward
		{
			get { return _newsign_reward; }
			set { _newsign_reward = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("atlas_name")]
		[ProtoMember(3, IsRequired = false, Name="atlas_name", DataFormat = DataFormat.Default)]
		public string atlas_name
		{
			get { return _atlas_name; }
			set { _atlas_name = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("sprite_name")]
		[ProtoMember(4, IsRequired = false, Name="sprite_name", DataFormat = DataFormat.Default)]
		public string sprite_name
		{
			get { return _sprite_name; }
			set { _sprite_name = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("sheet")]
		[ProtoMember(5, IsRequired = false, Name="sheet", DataFormat = DataFormat.Default)]
		public string sheet
		{
			get { return _sheet; }
			set { _sheet = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("avaterSheetName")]
		[ProtoMember(6, IsRequired = false, Name="avaterSheetName", DataFormat = DataFormat.Default)]
		public string avaterSheetName
		{
			get { return _avaterSheetName; }
			set { _avaterSheetName = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An id at tag 1 plus a list of Item at tag 2. Because id 0 is not written, an entry with id 0
	/// reads back the same as one without an id.
	/// </summary>
	[Serializable, XmlType(TypeName="PBNewersignReward")]
	[ProtoContract(Name="PBNewersignReward")]
	public class PBNewersignReward : IExtensible
	{
		private List<Item> _item_list = new List<Item>();
		private int _id;
		/// <summary>
		/// XmlSerializer places attributes on the opening tag regardless of Order, so only
		/// item_list needs an Order value.
		/// </summary>
		[XmlAttribute("id")]
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[XmlElement("item_list", Order=2)]
		[ProtoMember(2, Name="item_list", DataFormat = DataFormat.Default)]
		public List<Item> item_list
		{
			get { return _item_list; }
			set { _item_list = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Nine members. cost_num at tag 3 is the only int and monthsign_reward at tag 4 is the only
	/// list; the rest are strings. In XML all the scalars become attributes and the list becomes
	/// repeated monthsign_reward elements.
	/// </summary>
	[Serializable, XmlType(TypeName="PBMonthSign")]
	[ProtoContract(Name="PBMonthSign")]
	public class PBMonthSign : IExtensible
	{
		private string _name = string.Empty;
		private string _cost_sheet = string.Empty;
		/// <summary>
		/// Zero is the default and is omitted, so an unset cost_num and a cost_num of 0 look the
		/// same to any reader.
		/// </summary>
		private int _cost_num;
		/// <summary>
		/// Unlike the sibling entry types, PBMonthsignReward carries its reward inline as sheet and
		/// quantity rather than as an Item list.
		/// </summary>
		private List<PBMonthsignReward> _monthsign_reward = new List<PBMonthsignReward>();
		private string _buqian_sprite = string.Empty;
		private string _lingqu_sprite = string.Empty;
		private string _vip_sprite = string.Empty;
		private string _daytag_sprite = string.Empty;
		private string _avaterSheetName = string.Empty;
		
		[DefaultValue("")]
		[XmlAttribute("name")]
		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("cost_sheet")]
		[ProtoMember(2, IsRequired = false, Name="cost_sheet", DataFormat = DataFormat.Default)]
		public string cost_sheet
		{
			get { return _cost_sheet; }
			set { _cost_sheet = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("cost_num")]
		[ProtoMember(3, IsRequired = false, Name="cost_num", DataFormat = DataFormat.TwosComplement)]
		public int cost_num
		{
			get { return _cost_num; }
			set { _cost_num = value; }
		}
		[XmlElement("monthsign_reward", Order=4)]
		[ProtoMember(4, Name="monthsign_reward", DataFormat = DataFormat.Default)]
		public List<PBMonthsignReward> monthsign_reward
		{
			get { return _monthsign_reward; }
			set { _monthsign_reward = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("buqian_sprite")]
		[ProtoMember(5, IsRequired = false, Name="buqian_sprite", DataFormat = DataFormat.Default)]
		public string buqian_sprite
		{
			get { return _buqian_sprite; }
			set { _buqian_sprite = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("lingqu_sprite")]
		[ProtoMember(6, IsRequired = false, Name="lingqu_sprite", DataFormat = DataFormat.Default)]
		public string lingqu_sprite
		{
			get { return _lingqu_sprite; }
			set { _lingqu_sprite = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("vip_sprite")]
		[ProtoMember(7, IsRequired = false, Name="vip_sprite", DataFormat = DataFormat.Default)]
		public string vip_sprite
		{
			get { return _vip_sprite; }
			set { _vip_sprite = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("daytag_sprite")]
		[ProtoMember(8, IsRequired = false, Name="daytag_sprite", DataFormat = DataFormat.Default)]
		public string daytag_sprite
		{
			get { return _daytag_sprite; }
			set { _daytag_sprite = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("avaterSheetName")]
		[ProtoMember(9, IsRequired = false, Name="avaterSheetName", DataFormat = DataFormat.Default)]
		public string avaterSheetName
		{
			get { return _avaterSheetName; }
			set { _avaterSheetName = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Five scalars and one bool, all written as XML attributes, with no nested objects. The field
	/// declaration order differs from tag order; only the tag numbers decide the binary layout.
	/// </summary>
	[Serializable, XmlType(TypeName="PBMonthsignReward")]
	[ProtoContract(Name="PBMonthsignReward")]
	public class PBMonthsignReward : IExtensible
	{
		private string _sheet = string.Empty;
		private int _id;
		private int _vip;
		private int _times;
		private int _quantity;
		/// <summary>
		/// Encoded as a varint 0 or 1. false is the default, so it is omitted from both outputs,
		/// and a reader gets false whether the field was false or missing.
		/// </summary>
		private bool _isdaytag;
		private IExtension extensionObject;
		/// <summary>
		/// Tag numbers 1 to 6 here are what existing binary data is matched against. Renumbering a
		/// member makes old data land in the wrong property or in the extension object.
		/// </summary>
		[XmlAttribute("id")]
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[XmlAttribute("vip")]
		[ProtoMember(2, IsRequired = false, Name="vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("times")]
		[ProtoMember(3, IsRequired = false, Name="times", DataFormat = DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("sheet")]
		[ProtoMember(4, IsRequired = false, Name="sheet", DataFormat = DataFormat.Default)]
		public string sheet
		{
			get { return _sheet; }
			set { _sheet = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		[ProtoMember(5, IsRequired = false, Name="quantity", DataFormat = DataFormat.TwosComplement)]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}
		[DefaultValue(default(bool))]
		[XmlAttribute("isdaytag")]
		[ProtoMember(6, IsRequired = false, Name="isdaytag", DataFormat = DataFormat.Default)]
		public bool isdaytag
		{
			get { return _isdaytag; }
			set { _isdaytag = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A name, a list of level entries at tag 2 and a string at tag 3. It has the same layout as
	/// PBOnlineReward except for the entry type.
	/// </summary>
	[Serializable, XmlType(TypeName="PBLevelReward")]
	[ProtoContract(Name="PBLevelReward")]
	public class PBLevelReward : IExtensible
	{
		private string _name = string.Empty;
		/// <summary>
		/// Initialised empty so that readers can iterate without a null check when the stream has
		/// no tag-2 records.
		/// </summary>
		private List<PBLevelRewardList> _levelreward_list = new List<PBLevelRewardList>();
		private string _avaterSheetName = string.Empty;
		
		[DefaultValue("")]
		[XmlAttribute("name")]
		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[XmlElement("levelreward_list", Order=2)]
		[ProtoMember(2, Name="levelreward_list", DataFormat = DataFormat.Default)]
		public List<PBLevelRewardList> levelreward_list
		{
			get { return _levelreward_list; }
			set { _levelreward_list = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("avaterSheetName")]
		[ProtoMember(3, IsRequired = false, Name="avaterSheetName", DataFormat = DataFormat.Default)]
		public string avaterSheetName
		{
			get { return _avaterSheetName; }
			set { _avaterSheetName = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An id at tag 1, a level at tag 2 and a list of Item at tag 3. Both ints are skipped when
	/// zero, so a level of 0 cannot be told from a missing level.
	/// </summary>
	[Serializable, XmlType(TypeName="PBLevelRewardList")]
	[ProtoContract(Name="PBLevelRewardList")]
	public class PBLevelRewardList : IExtensible
	{
		private List<Item> _item_list = new List<Item>();
		private int _id;
		private int _level;
		private IExtension extensionObject;
		[DefaultValue(default(int))]
		[XmlAttribute("id")]
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("level")]
		[ProtoMember(2, IsRequired = false, Name="level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		[XmlElement("item_list", Order=3)]
		[ProtoMember(3, Name="item_list", DataFormat = DataFormat.Default)]
		public List<Item> item_list
		{
			get { return _item_list; }
			set { _item_list = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A name, a list of online entries at tag 2 and a string at tag 3. Its XML element name,
	/// onlinereward_list, is the same as the one PBSignBaseConfig uses for this section, so in XML
	/// the parent and child elements share a name.
	/// </summary>
	[Serializable, XmlType(TypeName="PBOnlineReward")]
	[ProtoContract(Name="PBOnlineReward")]
	public class PBOnlineReward : IExtensible
	{
		private string _name = string.Empty;
		private List<PBOnlineRewardList> _onlinereward_list = new List<PBOnlineRewardList>();
		private string _avaterSheetName = string.Empty;
		
		[DefaultValue("")]
		[XmlAttribute("name")]
		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[XmlElement("onlinereward_list", Order=2)]
		[ProtoMember(2, Name="onlinereward_list", DataFormat = DataFormat.Default)]
		public List<PBOnlineRewardList> onlinereward_list
		{
			get { return _onlinereward_list; }
			set { _onlinereward_list = value; }
		}
		[DefaultValue("")]
		[XmlAttribute("avaterSheetName")]
		[ProtoMember(3, IsRequired = false, Name="avaterSheetName", DataFormat = DataFormat.Default)]
		public string avaterSheetName
		{
			get { return _avaterSheetName; }
			set { _avaterSheetName = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An id at tag 1, need_second at tag 2 and a list of Item at tag 3. Ints are varint-encoded,
	/// and zero values are skipped.
	/// </summary>
	[Serializable, XmlType(TypeName="PBOnlineRewardList")]
	[ProtoContract(Name="PBOnlineRewardList")]
	public class PBOnlineRewardList : IExtensible
	{
		private List<Item> _item_list = new List<Item>();
		private int _id;
		/// <summary>
		/// Plain int with TwosComplement encoding: 3600 takes 2 bytes on the wire, and any negative
		/// value takes 10.
		/// </summary>
		private int _need_second;
		private IExtension extensionObject;
		[DefaultValue(default(int))]
		[XmlAttribute("id")]
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("need_second")]
		[ProtoMember(2, IsRequired = false, Name="need_second", DataFormat = DataFormat.TwosComplement)]
		public int need_second
		{
			get { return _need_second; }
			set { _need_second = value; }
		}
		[XmlElement("item_list", Order=3)]
		[ProtoMember(3, Name="item_list", DataFormat = DataFormat.Default)]
		public List<Item> item_list
		{
			get { return _item_list; }
			set { _item_list = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Leaf type used by the item_list of PBNewersignReward, PBLevelRewardList and
	/// PBOnlineRewardList. A sheet string at tag 1 and a quantity at tag 2; an empty sheet and a
	/// zero quantity are both omitted.
	/// </summary>
	[Serializable, XmlType(TypeName="Item")]
	[ProtoContract(Name="Item")]
	public class Item : IExtensible
	{
		private string _sheet = string.Empty;
		private int _quantity;
		private IExtension extensionObject;
		[DefaultValue("")]
		[XmlAttribute("sheet")]
		[ProtoMember(1, IsRequired = false, Name="sheet", DataFormat = DataFormat.Default)]
		public string sheet
		{
			get { return _sheet; }
			set { _sheet = value; }
		}
		[DefaultValue(default(int))]
		[XmlAttribute("quantity")]
		[ProtoMember(2, IsRequired = false, Name="quantity", DataFormat = DataFormat.TwosComplement)]
		public int quantity
		{
			get { return _quantity; }
			set { _quantity = value; }
		}
		
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// A list of PBAddEnergyCfg entries at tag 1 followed by avaterSheetName at tag 2. The backing
	/// field for the string is declared after the list property, but tag numbers, not declaration
	/// order, fix the binary layout.
	/// </summary>
	[Serializable, XmlType(TypeName="PBAddEnergyList")]
	[ProtoContract(Name="PBAddEnergyList")]
	public class PBAddEnergyList : IExtensible
	{
		/// <summary>
		/// Starts as an empty list; deserialized tag-1 entries are added to it in stream order.
		/// </summary>
		private List<PBAddEnergyCfg> _add_energy = new List<PBAddEnergyCfg>();
		[XmlElement("add_energy", Order=1)]
		[ProtoMember(1, Name="add_energy", DataFormat = DataFormat.Default)]
		public List<PBAddEnergyCfg> add_energy
		{
			get { return _add_energy; }
			set { _add_energy = value; }
		}
		
		/// <summary>
		/// Starts empty to match DefaultValue(""), so an unset value is omitted from both outputs
		/// and reads back as an empty string rather than null.
		/// </summary>
		private string _avaterSheetName = string.Empty;
		
		[XmlAttribute("avaterSheetName")]
		[ProtoMember(2, IsRequired = false, Name="avaterSheetName", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string avaterSheetName
		{
			get { return _avaterSheetName; }
			set { _avaterSheetName = value; }
		}
		/// <summary>
		/// As in every class here, this field is created on first request by the protobuf-net
		/// Extensible helper and otherwise stays null.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
