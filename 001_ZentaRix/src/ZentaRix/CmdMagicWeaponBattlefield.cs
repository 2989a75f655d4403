/*
 * Defines the protobuf-net message contracts for battlefield commands: harvest start and cancel,
 * harvest status, material delivery, inspire, and match start and cancel. Each class only maps
 * private fields to numbered protobuf members and XML attributes, and nothing here sends or
 * handles the messages. Four of the classes declare no fields, so they encode to zero bytes unless
 * they carry extension data, and the type alone tells them apart.
 */
using System;
using System.ComponentModel;
namespace ZentaRix{
using ProtoBuf;

[Serializable, ProtoContract(Name = @"PBBattlefieldHarvestRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldHarvestRequest")]
public partial class PBBattlefieldHarvestRequest : IExtensible
{
	public PBBattlefieldHarvestRequest()
	{
	}

	private uint _material_id = default(uint);

	/// <summary>
	/// Unsigned plain varint under tag 1. Leaving it at 0 omits it from the output.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"material_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("material_id")]
	public uint material_id
	{
		get => _material_id;
		set { _material_id = value; }
	}

	private uint _material_sheet_id = default(uint);

	/// <summary>
	/// The same sheet id appears as tag 1 in the cancel request; numbers are per message, so the
	/// two classes are encoded independently.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"material_sheet_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("material_sheet_id")]
	public uint material_sheet_id
	{
		get => _material_sheet_id;
		set { _material_sheet_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldHarvestCancelRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldHarvestCancelRequest")]
public partial class PBBattlefieldHarvestCancelRequest : IExtensible
{
	public PBBattlefieldHarvestCancelRequest()
	{
	}

	private uint _material_sheet_id = default(uint);

	/// <summary>
	/// The cancel request carries only the sheet id, not material_id.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"material_sheet_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("material_sheet_id")]
	public uint material_sheet_id
	{
		get => _material_sheet_id;
		set { _material_sheet_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldHarvestStatusResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldHarvestStatusResponse")]
public partial class PBBattlefieldHarvestStatusResponse : IExtensible
{
	public PBBattlefieldHarvestStatusResponse()
	{
	}

	private int _harvest_status = default(int);

	/// <summary>
	/// Signed with ZigZag, so negative status values stay compact. A status of 0 is omitted and
	/// read back as 0.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"harvest_status", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("harvest_status")]
	public int harvest_status
	{
		get => _harvest_status;
		set { _harvest_status = value; }
	}

	private int _harvest_time = default(int);

	/// <summary>
	/// Also ZigZag-encoded. A 32-bit int, so any time it carries must fit in that range.
	/// </summary>
	[ProtoMember(2, IsRequired = false, Name = @"harvest_time", DataFormat = DataFormat.ZigZag)]
	[DefaultValue(default(int))]
	[System.Xml.Serialization.XmlAttributeAttribute("harvest_time")]
	public int harvest_time
	{
		get => _harvest_time;
		set { _harvest_time = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldDeliverMaterialRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldDeliverMaterialRequest")]
public partial class PBBattlefieldDeliverMaterialRequest : IExtensible
{
	public PBBattlefieldDeliverMaterialRequest()
	{
	}

	private uint _camp_id = default(uint);

	/// <summary>
	/// Unsigned plain varint. A camp id of 0 is indistinguishable on the wire from an unset one.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"camp_id", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("camp_id")]
	public uint camp_id
	{
		get => _camp_id;
		set { _camp_id = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldDeliverMaterialResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldDeliverMaterialResponse")]
public partial class PBBattlefieldDeliverMaterialResponse : IExtensible
{
	/// <summary>
	/// An empty constructor and no data members, so an instance serializes to zero bytes unless
	/// unknown fields were captured.
	/// </summary>
	public PBBattlefieldDeliverMaterialResponse()
	{
	}
	/// <summary>
	/// Even with no declared members, unknown fields from a richer sender are kept here and written
	/// back on re-encode.
	/// </summary>
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldInspireRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldInspireRequest")]
public partial class PBBattlefieldInspireRequest : IExtensible
{
	public PBBattlefieldInspireRequest()
	{
	}

	private uint _inspire_type = default(uint);

	/// <summary>
	/// The only member of this request. Values up to 127 fit in one byte.
	/// </summary>
	[ProtoMember(1, IsRequired = false, Name = @"inspire_type", DataFormat = DataFormat.TwosComplement)]
	[DefaultValue(default(uint))]
	[System.Xml.Serialization.XmlAttributeAttribute("inspire_type")]
	public uint inspire_type
	{
		get => _inspire_type;
		set { _inspire_type = value; }
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldInspireResponse")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldInspireResponse")]
public partial class PBBattlefieldInspireResponse : IExtensible
{
	/// <summary>
	/// Another field-less message; the receiver learns only that this type arrived.
	/// </summary>
	public PBBattlefieldInspireResponse()
	{
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldMatchRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldMatchRequest")]
public partial class PBBattlefieldMatchRequest : IExtensible
{
	/// <summary>
	/// No members, so the request body is empty and the message type is the whole signal.
	/// </summary>
	public PBBattlefieldMatchRequest()
	{
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}

[Serializable, ProtoContract(Name = @"PBBattlefieldMatchCancelRequest")]
[System.Xml.Serialization.XmlTypeAttribute(TypeName = "PBBattlefieldMatchCancelRequest")]
public partial class PBBattlefieldMatchCancelRequest : IExtensible
{
	/// <summary>
	/// Empty like the match request; the two differ only by their contract name.
	/// </summary>
	public PBBattlefieldMatchCancelRequest()
	{
	}
	private IExtension extensionObject;
	IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
}
