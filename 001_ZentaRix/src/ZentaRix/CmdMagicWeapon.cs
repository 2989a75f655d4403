/*
 * Defines the protobuf-net message contracts for magic weapon commands: swallow preview and result
 * replies, book info, group activation, stone calls, generic operations and advance attempts. Each
 * class is a plain data holder whose public properties wrap private fields. Callers fill the
 * properties, and protobuf-net or XmlSerializer turns the object into bytes or XML by reading the
 * attributes on each property. PBSwallowItem nests a PBSwallowEgg, and the swallow preview reply
 * nests a PBMagicWeaponProperty, so those children are written inside their parent as
 * length-prefixed submessages. Signed numbers use ZigZag encoding and unsigned ones use plain
 * varints. Each class keeps an extension slot, so fields it does not declare survive a decode
 * followed by a re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace ZentaRix{
using ProtoBuf;

[Serializable, ProtoContract(Name = @"PBMagicWeaponSwallowPreviewResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponSwallowPreviewResponse")]
public partial class PBMagicWeaponSwallowPreviewResponse : IExtensible
{
	/// <summary>
	/// The constructor is empty, so a new instance relies only on the field initializers: zeros, a
	/// null preview_property, and so nothing to encode until a property is set.
	/// </summary>
	public PBMagicWeaponSwallowPreviewResponse()
	{
	}

	/// <summary>
	/// Starts at 0, which matches the DefaultValue below, so an untouched reply writes no bytes for
	/// this member.
	/// </summary>
	private int _ret_code = default(int);

	/// <summary>
	/// ZigZag maps signed values to unsigned ones before varint encoding (0→0, -1→1, 1→2). A code
	/// of -1 therefore costs one byte instead of the ten a plain varint needs. With IsRequired
	/// false and DefaultValue 0, protobuf-net leaves a 0 out of the output, and a reader keeps the
	/// 0 from the field initializer.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}

	private int _money_spend = default(int);

	[ProtoMember(2, IsRequired = false, Name = @"money_spend", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("money_spend")]
	public int money_spend
	{
		get => _money_spend;
		set { _money_spend = value; }
	}

	private int _preview_level = default(int);

	[ProtoMember(3, IsRequired = false, Name = @"preview_level", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("preview_level")]
	public int preview_level
	{
		get => _preview_level;
		set { _preview_level = value; }
	}

	private long _preview_exp = default(long);

	/// <summary>
	/// The same ZigZag mapping applies over 64 bits. For example, 300 becomes 600, which fits in a
	/// two-byte varint.
	/// </summary>
	[ProtoMember(4, IsRequired = false, Name = @"preview_exp", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(long))]
	[System.Xml.Serialization.XmlAttributeAttribute("preview_exp")]
	public long preview_exp
	{
		get => _preview_exp;
		set { _preview_exp = value; }
	}

	private long _preview_max_exp = default(long);

	/// <summary>
	/// Encoded on its own under number 5. Nothing here checks that preview_exp stays at or below
	/// this value.
	/// </summary>
	[ProtoMember(5, IsRequired = false, Name = @"preview_max_exp", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(long))]
	[System.Xml.Serialization.XmlAttributeAttribute("preview_max_exp")]
	public long preview_max_exp
	{
		get => _preview_max_exp;
		set { _preview_max_exp = value; }
	}

	/// <summary>
	/// Null means absent. A null member is skipped on write, and on read protobuf-net fills it only
	/// when tag 6 appears in the input.
	/// </summary>
	private PBMagicWeaponProperty _preview_property = null;

	[ProtoMember(6, IsRequired = false, Name = @"preview_property", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	[System.Xml.Serialization.XmlElementAttribute("preview_property", Order = 6)]
	public PBMagicWeaponProperty preview_property
	{
		get => _preview_property;
		set { _preview_property = value; }
	}
	/// <summary>
	/// Holds fields that arrived with numbers this class does not declare, so they can be written
	/// back out unchanged.
	/// </summary>
	private IExtension extensionObject;
	/// <summary>
	/// Extensible.GetExtensionObject creates the store only when createIfMissing is true; otherwise
	/// it returns whatever is already held, which may be null.
	/// </summary>
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponSwallowRealResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponSwallowRealResponse")]
public partial class PBMagicWeaponSwallowRealResponse : IExtensible
{
	/// <summary>
	/// This reply carries only a result code, so a default instance encodes to zero bytes.
	/// </summary>
	public PBMagicWeaponSwallowRealResponse()
	{
	}

	private int _ret_code = default(int);

	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBSwallowEgg")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBSwallowEgg")]
public partial class PBSwallowEgg : IExtensible
{
	public PBSwallowEgg()
	{
	}

	/// <summary>
	/// Unsigned, so it uses plain varint (TwosComplement) rather than ZigZag. A value of 5 takes
	/// one byte, and values of 128 or more take two or more.
	/// </summary>
	private uint _sheet_id = default(uint);

	[ProtoMember(1, IsRequired = false, Name = @"sheet_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("sheet_id")]
	public uint sheet_id
	{
		get => _sheet_id;
		set { _sheet_id = value; }
	}

	private int _count = default(int);

	/// <summary>
	/// Signed and ZigZag-encoded like the other int members, so a negative count costs no more than
	/// a small positive one.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("count")]
	public int count
	{
		get => _count;
		set { _count = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBSwallowItem")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBSwallowItem")]
public partial class PBSwallowItem : IExtensible
{
	public PBSwallowItem()
	{
	}

	private int _swallow_type = default(int);

	/// <summary>
	/// Tag 1 of PBSwallowItem. Field numbers are scoped to each message, so this does not clash
	/// with tag 1 elsewhere.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"swallow_type", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("swallow_type")]
	public int swallow_type
	{
		get => _swallow_type;
		set { _swallow_type = value; }
	}

	private ulong _magicweapon_id = default(ulong);

	/// <summary>
	/// A plain varint over 64 bits, so ids at or above 2^63 take ten bytes and small ids take one.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"magicweapon_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(ulong))]
	[System.Xml.Serialization.XmlAttributeAttribute("magicweapon_id")]
	public ulong magicweapon_id
	{
		get => _magicweapon_id;
		set { _magicweapon_id = value; }
	}

	/// <summary>
	/// Null leaves the egg out of the encoding entirely; when set, it is written as a nested
	/// length-prefixed PBSwallowEgg.
	/// </summary>
	private PBSwallowEgg _egg = null;

	[ProtoMember(3, IsRequired = false, Name = @"egg", DataFormat = DataFormat.Default)]
	[DefaultValue(null)]
	[System.Xml.Serialization.XmlElementAttribute("egg", Order = 3)]
	public PBSwallowEgg egg
	{
		get => _egg;
		set { _egg = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponBookInfoResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponBookInfoResponse")]
public partial class PBMagicWeaponBookInfoResponse : IExtensible
{
	public PBMagicWeaponBookInfoResponse()
	{
	}

	private int _ret_code = default(int);

	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}

	/// <summary>
	/// Initialized to an empty list, so readers never see null after construction unless the setter
	/// is given null.
	/// </summary>
	private List<uint> _new_magicweapon_sheet = new List<uint>();

	/// <summary>
	/// Repeated without packing, so each uint is written with its own tag 3. Three sheets produce
	/// three tag-value pairs, and an empty list writes nothing.
	/// </summary>
	[ProtoMember(3, Name = @"new_magicweapon_sheet", DataFormat = DataFormat.TwosComplement)]
	[System.Xml.Serialization.XmlElementAttribute("new_magicweapon_sheet", Order = 3)]
	public List<uint> new_magicweapon_sheet
	{
		get => _new_magicweapon_sheet;
		set { _new_magicweapon_sheet = value; }
	}

	private List<uint> _owned_magicweapon_sheet = new List<uint>();

	/// <summary>
	/// Same repeated layout as above, under tag 4.
	/// </summary>
	[ProtoMember(4, Name = @"owned_magicweapon_sheet", DataFormat = DataFormat.TwosComplement)]
	[System.Xml.Serialization.XmlElementAttribute("owned_magicweapon_sheet", Order = 4)]
	public List<uint> owned_magicweapon_sheet
	{
		get => _owned_magicweapon_sheet;
		set { _owned_magicweapon_sheet = value; }
	}

	private List<uint> _activate_group_id = new List<uint>();

	/// <summary>
	/// Same repeated layout, under tag 5.
	/// </summary>
	[ProtoMember(5, Name = @"activate_group_id", DataFormat = DataFormat.TwosComplement)]
	[System.Xml.Serialization.XmlElementAttribute("activate_group_id", Order = 5)]
	public List<uint> activate_group_id
	{
		get => _activate_group_id;
		set { _activate_group_id = value; }
	}

	private int _magicweapon_book_score = default(int);

	/// <summary>
	/// Declared last but numbered 2. Field numbers, not declaration order, identify members on the
	/// wire, so moving this property would not change how existing bytes decode.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"magicweapon_book_score", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("magicweapon_book_score")]
	public int magicweapon_book_score
	{
		get => _magicweapon_book_score;
		set { _magicweapon_book_score = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponBookActivateGroupRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponBookActivateGroupRequest")]
public partial class PBMagicWeaponBookActivateGroupRequest : IExtensible
{
	public PBMagicWeaponBookActivateGroupRequest()
	{
	}

	private int _group_id = default(int);

	/// <summary>
	/// The attribute order here differs from the other classes, which has no effect on
	/// serialization.
	/// </summary>
	[DefaultValue(default(int))]
	[ProtoMember(1, IsRequired = false, Name = @"group_id", DataFormat = DataFormat.ZigZag)]
	[System.Xml.Serialization.XmlAttributeAttribute("group_id")]
	public int group_id
	{
		get => _group_id;
		set { _group_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBCallMagicWeaponUseStoneRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBCallMagicWeaponUseStoneRequest")]
public partial class PBCallMagicWeaponUseStoneRequest : IExtensible
{
	public PBCallMagicWeaponUseStoneRequest()
	{
	}

	private int _callType = default(int);

	/// <summary>
	/// A single ZigZag int is the whole request, so callType 0 encodes to an empty message.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"callType", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("callType")]
	public int callType
	{
		get => _callType;
		set { _callType = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBCallMagicWeaponUseStoneResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBCallMagicWeaponUseStoneResponse")]
public partial class PBCallMagicWeaponUseStoneResponse : IExtensible
{
	public PBCallMagicWeaponUseStoneResponse()
	{
	}

	private int _ret_code = default(int);

	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponOpRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponOpRequest")]
public partial class PBMagicWeaponOpRequest : IExtensible
{
	public PBMagicWeaponOpRequest()
	{
	}

	private uint _op_type = default(uint);

	/// <summary>
	/// Unsigned plain varint. The matching response repeats op_type under its own tag 2.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("op_type")]
	public uint op_type
	{
		get => _op_type;
		set { _op_type = value; }
	}

	private ulong _magicweapon_id = default(ulong);

	/// <summary>
	/// Same encoding as magicweapon_id in PBSwallowItem, but numbered 2 in this message.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"magicweapon_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(ulong))]
	[System.Xml.Serialization.XmlAttributeAttribute("magicweapon_id")]
	public ulong magicweapon_id
	{
		get => _magicweapon_id;
		set { _magicweapon_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponOpResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponOpResponse")]
public partial class PBMagicWeaponOpResponse : IExtensible
{
	public PBMagicWeaponOpResponse()
	{
	}

	private int _ret_code = default(int);

	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}

	private uint _op_type = default(uint);

	[ProtoMember(2, IsRequired = false, Name = @"op_type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("op_type")]
	public uint op_type
	{
		get => _op_type;
		set { _op_type = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponTryAdvanceRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponTryAdvanceRequest")]
public partial class PBMagicWeaponTryAdvanceRequest : IExtensible
{
	public PBMagicWeaponTryAdvanceRequest()
	{
	}

	private ulong _magicweapon_id = default(ulong);

	/// <summary>
	/// The only member of this request, so an id of 0 sends an empty body.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"magicweapon_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(ulong))]
	[System.Xml.Serialization.XmlAttributeAttribute("magicweapon_id")]
	public ulong magicweapon_id
	{
		get => _magicweapon_id;
		set { _magicweapon_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBMagicWeaponTryAdvanceResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBMagicWeaponTryAdvanceResponse")]
public partial class PBMagicWeaponTryAdvanceResponse : IExtensible
{
	public PBMagicWeaponTryAdvanceResponse()
	{
	}

	private int _ret_code = default(int);

	[ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("ret_code")]
	public int ret_code
	{
		get => _ret_code;
		set { _ret_code = value; }
	}

	/// <summary>
	/// A repeated signed list, initialized empty so that property is never null on a fresh
	/// instance.
	/// </summary>
	private List<int> _property = new List<int>();

	/// <summary>
	/// Each element is ZigZag-encoded under its own tag 2. For example, [3, -2] is written as two
	/// entries holding 6 and 3.
	/// </summary>
	[ProtoMember(2, Name = @"property", DataFormat = DataFormat.ZigZag)]
	[System.Xml.Serialization.XmlElementAttribute("property", Order = 2)]
	public List<int> property
	{
		get => _property;
		set { _property = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
}
