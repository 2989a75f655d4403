/*
 * Defines the protobuf and XML shapes of pet item, revival, slot and container requests and
 * responses, of skill-use requests for three kinds of caster, and of a nested fight report. Each
 * class is a plain property bag. protobuf-net reads and writes it through its ProtoMember field
 * numbers, and XmlSerializer through its Xml attributes, so both encoders work on the same backing
 * fields. Reports nest from PBMsgFightReportNotice to PBReport to PBCmdActAll, then to a list of
 * PBCmdAct, each holding a list of PBCmdUnit, which in turn holds a list of ints. Every class
 * keeps an extension object, so fields with numbers it does not declare survive a read and a
 * re-write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
	/// <summary>
	/// Request naming an entity and an item, with a number. All three fields are unsigned plain
	/// varints, so a value of 300 takes two bytes on the wire and 0 to 127 take one.
	/// </summary>
	[XmlType(TypeName = "PBPetDrugRequest"), Serializable]
	[ProtoContract(Name = "PBPetDrugRequest")]
	public class PBPetDrugRequest : IExtensible
	{
		/// <summary>
		/// The peer matches on field number 1, not on the property name. Renumbering the field or
		/// changing its type breaks decoding of bytes produced by the other side, while renaming
		/// the C# property alone does not.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "entity_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("entity_id"), DefaultValue(0f)]
		public ulong entity_id
		{
			get
			{
				return this._entity_id;
			}
			set
			{
				this._entity_id = value;
			}
		}

		[ProtoMember(2, IsRequired = false, Name = "item_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0L), XmlAttribute("item_id")]
		public uint item_id
		{
			get
			{
				return this._item_id;
			}
			set
			{
				this._item_id = value;
			}
		}

		[DefaultValue(0L), ProtoMember(3, IsRequired = false, Name = "item_number", DataFormat = DataFormat.TwosComplement), XmlAttribute("item_number")]
		public uint item_number
		{
			get
			{
				return this._item_number;
			}
			set
			{
				this._item_number = value;
			}
		}

		/// <summary>
		/// Returns the store for unknown fields, creating it only when createIfMissing is true.
		/// protobuf-net uses it while reading so that undeclared fields are kept and written back
		/// out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _entity_id;

		private uint _item_id;

		private uint _item_number;

		/// <summary>
		/// Stays null until an unknown field is read or a caller asks for the store to be created.
		/// </summary>
		private IExtension extensionObject;
	}

	/// <summary>
	/// Response carrying one unsigned result code. When field 1 is absent on the wire, the backing
	/// field keeps its C# default of 0.
	/// </summary>
	[ProtoContract(Name = "PBPetDrugResponse"), XmlType(TypeName = "PBPetDrugResponse"), Serializable]
	public class PBPetDrugResponse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.TwosComplement), XmlAttribute("ret_code"), DefaultValue(0L)]
		public uint ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private uint _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Request carrying only an entity id, encoded exactly like entity_id in PBPetDrugRequest.
	/// </summary>
	[ProtoContract(Name = "PBPetRenascenceRequest"), XmlType(TypeName = "PBPetRenascenceRequest"), Serializable]
	public class PBPetRenascenceRequest : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = "entity_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0f), XmlAttribute("entity_id")]
		public ulong entity_id
		{
			get
			{
				return this._entity_id;
			}
			set
			{
				this._entity_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _entity_id;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Same single-field layout as PBPetDrugResponse, so the bytes of the two are identical; only
	/// the message type tells them apart.
	/// </summary>
	[ProtoContract(Name = "PBPetRenascenceResponse"), XmlType(TypeName = "PBPetRenascenceResponse"), Serializable]
	public class PBPetRenascenceResponse : IExtensible
	{
		[DefaultValue(0L), XmlAttribute("ret_code"), ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.TwosComplement)]
		public uint ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private uint _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Declares no fields, so an instance without extension data encodes to zero bytes and its
	/// content carries nothing that sets it apart from any other empty message.
	/// </summary>
	[XmlType(TypeName = "PBPetBuySlotRequest"), Serializable]
	[ProtoContract(Name = "PBPetBuySlotRequest")]
	public class PBPetBuySlotRequest : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private IExtension extensionObject;
	}

	/// <summary>
	/// Response with ret_code and buy_slot as fields 1 and 2. Both are unsigned plain varints, so
	/// values from 0 to 127 cost one byte each plus a one-byte key.
	/// </summary>
	[XmlType(TypeName = "PBPetBuySlotResponse"), Serializable]
	[ProtoContract(Name = "PBPetBuySlotResponse")]
	public class PBPetBuySlotResponse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.TwosComplement), XmlAttribute("ret_code"), DefaultValue(0L)]
		public uint ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		/// <summary>
		/// A reader whose contract lacks field 2 keeps this value in its extension object instead
		/// of failing.
		/// </summary>
		[XmlAttribute("buy_slot"), ProtoMember(2, IsRequired = false, Name = "buy_slot", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public uint buy_slot
		{
			get
			{
				return this._buy_slot;
			}
			set
			{
				this._buy_slot = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private uint _ret_code;

		private uint _buy_slot;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Request naming an entity, with the same single-field layout as PBPetRenascenceRequest.
	/// </summary>
	[ProtoContract(Name = "PBPetContainerRequest"), XmlType(TypeName = "PBPetContainerRequest"), Serializable]
	public class PBPetContainerRequest : IExtensible
	{
		[DefaultValue(0f), ProtoMember(1, IsRequired = false, Name = "entity_id", DataFormat = DataFormat.TwosComplement), XmlAttribute("entity_id")]
		public ulong entity_id
		{
			get
			{
				return this._entity_id;
			}
			set
			{
				this._entity_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private ulong _entity_id;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Result code for the container request, laid out like the other pet responses.
	/// </summary>
	[ProtoContract(Name = "PBPetContainerResponse"), XmlType(TypeName = "PBPetContainerResponse"), Serializable]
	public class PBPetContainerResponse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.TwosComplement), XmlAttribute("ret_code"), DefaultValue(0L)]
		public uint ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private uint _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Wrapper that holds one PBCmdActAll as a length-prefixed sub-message under field 1. The
	/// property is null when the field is absent, and a null value is left out on write.
	/// </summary>
	[XmlType(TypeName = "PBCommandInfo"), Serializable]
	[ProtoContract(Name = "PBCommandInfo")]
	public class PBCommandInfo : IExtensible
	{
		[DefaultValue(null), XmlElement("all_cmd_list", Order = 1), ProtoMember(1, IsRequired = false, Name = "all_cmd_list", DataFormat = DataFormat.Default)]
		public PBCmdActAll all_cmd_list
		{
			get
			{
				return this._all_cmd_list;
			}
			set
			{
				this._all_cmd_list = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private PBCmdActAll _all_cmd_list;

		private IExtension extensionObject;
	}

	/// <summary>
	/// One group of command units. Each PBCmdUnit in cmd_list is written as its own length-prefixed
	/// field-1 entry, so the order on the wire is the order of the list.
	/// </summary>
	[ProtoContract(Name = "PBCmdAct"), XmlType(TypeName = "PBCmdAct"), Serializable]
	public class PBCmdAct : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// protobuf-net adds decoded items to the list already present, so reading into an instance
		/// that already holds units appends to them rather than replacing them.
		/// </summary>
		[XmlElement("cmd_list", Order = 1), ProtoMember(1, Name = "cmd_list", DataFormat = DataFormat.Default)]
		public List<PBCmdUnit> cmd_list
		{
			get
			{
				return this._cmd_list;
			}
			set
			{
				this._cmd_list = value;
			}
		}

		/// <summary>
		/// Starts non-null so callers can Add without a check and the decoder has a list to fill;
		/// assigning null through the setter gives up that starting state.
		/// </summary>
		private List<PBCmdUnit> _cmd_list = new List<PBCmdUnit>();

		private IExtension extensionObject;
	}

	/// <summary>
	/// Root of the command tree. It declares only field number 2 for its list of PBCmdAct, so a
	/// field 1 found on the wire goes to the extension object. The XML element order also uses 2.
	/// </summary>
	[XmlType(TypeName = "PBCmdActAll"), Serializable]
	[ProtoContract(Name = "PBCmdActAll")]
	public class PBCmdActAll : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// The name all_cmd_list is used both for the PBCmdActAll held by PBCommandInfo and
		/// PBReport and for the list inside it. As a result, report.all_cmd_list.all_cmd_list
		/// reaches the PBCmdAct entries.
		/// </summary>
		[ProtoMember(2, Name = "all_cmd_list", DataFormat = DataFormat.Default), XmlElement("all_cmd_list", Order = 2)]
		public List<PBCmdAct> all_cmd_list
		{
			get
			{
				return this._all_cmd_list;
			}
			set
			{
				this._all_cmd_list = value;
			}
		}

		/// <summary>
		/// Starts as an empty list; decoding appends to it.
		/// </summary>
		private List<PBCmdAct> _all_cmd_list = new List<PBCmdAct>();

		private IExtension extensionObject;
	}

	/// <summary>
	/// One action entry: a loop value, an EFightAction, two dataset ids and a variable-length list
	/// of int parameters, numbered 1 to 5.
	/// </summary>
	[XmlType(TypeName = "PBCmdUnit"), Serializable]
	[ProtoContract(Name = "PBCmdUnit")]
	public class PBCmdUnit : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// Uses plain varint encoding, so a negative value such as -1 is sign-extended to 64 bits
		/// and takes ten bytes, while 0 to 127 take one.
		/// </summary>
		[DefaultValue(0), XmlAttribute("loop"), ProtoMember(1, IsRequired = false, Name = "loop", DataFormat = DataFormat.TwosComplement)]
		public int loop
		{
			get
			{
				return this._loop;
			}
			set
			{
				this._loop = value;
			}
		}

		/// <summary>
		/// The enum is written as its underlying integer. The DefaultValue matches the field
		/// initializer, so a unit left at UseSkill is not written, and a message without field 2
		/// still reads back as UseSkill.
		/// </summary>
		[DefaultValue(EFightAction.UseSkill), ProtoMember(2, IsRequired = false, Name = "ActionID", DataFormat = DataFormat.TwosComplement), XmlAttribute("ActionID")]
		public EFightAction ActionID
		{
			get
			{
				return this._ActionID;
			}
			set
			{
				this._ActionID = value;
			}
		}

		/// <summary>
		/// datasetID (field 3) and srcDatasetID (field 5) share a type but not a number. Swapping
		/// the two numbers would silently exchange the values on the wire.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "datasetID", DataFormat = DataFormat.TwosComplement), DefaultValue(0L), XmlAttribute("datasetID")]
		public uint datasetID
		{
			get
			{
				return this._datasetID;
			}
			set
			{
				this._datasetID = value;
			}
		}

		/// <summary>
		/// The repeated ints are written unpacked, each element with its own field-4 key. The list
		/// [5, -2] costs two bytes for 5 (key plus value) and eleven for -2 (key plus a ten-byte
		/// varint). In XML, each int becomes a separate Param element.
		/// </summary>
		[ProtoMember(4, Name = "Param", DataFormat = DataFormat.TwosComplement), XmlElement("Param", Order = 4)]
		public List<int> Param
		{
			get
			{
				return this._Param;
			}
			set
			{
				this._Param = value;
			}
		}

		/// <summary>
		/// Unsigned plain varint under field 5, placed after Param in number order.
		/// </summary>
		[DefaultValue(0L), XmlAttribute("srcDatasetID"), ProtoMember(5, IsRequired = false, Name = "srcDatasetID", DataFormat = DataFormat.TwosComplement)]
		public uint srcDatasetID
		{
			get
			{
				return this._srcDatasetID;
			}
			set
			{
				this._srcDatasetID = value;
			}
		}

		private int _loop;

		/// <summary>
		/// Initialized to UseSkill so that a new unit and a decoded unit lacking field 2 both hold
		/// the value DefaultValue tells the serializer to omit.
		/// </summary>
		private EFightAction _ActionID = EFightAction.UseSkill;

		private uint _datasetID;

		/// <summary>
		/// Like the other lists here, decoding adds to this instance rather than replacing it.
		/// </summary>
		private List<int> _Param = new List<int>();

		private uint _srcDatasetID;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Fight report made of a signed 64-bit src value in field 1 and the command tree in field 2.
	/// </summary>
	[XmlType(TypeName = "PBReport"), Serializable]
	[ProtoContract(Name = "PBReport")]
	public class PBReport : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		/// <summary>
		/// A long in plain varint form: 1000 takes two bytes, and any negative value takes ten.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = "src", DataFormat = DataFormat.TwosComplement), DefaultValue(0L), XmlAttribute("src")]
		public long src
		{
			get
			{
				return this._src;
			}
			set
			{
				this._src = value;
			}
		}

		/// <summary>
		/// Null when field 2 was not on the wire, so code walking report.all_cmd_list has to check
		/// it before reading the inner list.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = "all_cmd_list", DataFormat = DataFormat.Default), XmlElement("all_cmd_list", Order = 2), DefaultValue(null)]
		public PBCmdActAll all_cmd_list
		{
			get
			{
				return this._all_cmd_list;
			}
			set
			{
				this._all_cmd_list = value;
			}
		}

		private long _src;

		private PBCmdActAll _all_cmd_list;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Three signed coordinates in ZigZag form, which maps 0, -1, 1, -2 to 0, 1, 2, 3 so that small
	/// negatives stay short. x_pos = -64 encodes as 127 in one byte, and -65 as 129 in two.
	/// </summary>
	[ProtoContract(Name = "PBFightMousePos"), XmlType(TypeName = "PBFightMousePos"), Serializable]
	public class PBFightMousePos : IExtensible
	{
		[DefaultValue(0), ProtoMember(1, IsRequired = false, Name = "x_pos", DataFormat = DataFormat.ZigZag), XmlAttribute("x_pos")]
		public int x_pos
		{
			get
			{
				return this._x_pos;
			}
			set
			{
				this._x_pos = value;
			}
		}

		/// <summary>
		/// Same ZigZag rule as x_pos, under field 2.
		/// </summary>
		[XmlAttribute("y_pos"), ProtoMember(2, IsRequired = false, Name = "y_pos", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		public int y_pos
		{
			get
			{
				return this._y_pos;
			}
			set
			{
				this._y_pos = value;
			}
		}

		/// <summary>
		/// Same ZigZag rule, under field 3.
		/// </summary>
		[XmlAttribute("z_pos"), DefaultValue(0), ProtoMember(3, IsRequired = false, Name = "z_pos", DataFormat = DataFormat.ZigZag)]
		public int z_pos
		{
			get
			{
				return this._z_pos;
			}
			set
			{
				this._z_pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _x_pos;

		private int _y_pos;

		private int _z_pos;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Skill-use request with fields 1 to 5: suite_id and skill_step as ZigZag ints, an unsigned
	/// entity id, an optional mouse position and the int is_mouse_pos.
	/// </summary>
	[ProtoContract(Name = "PBMsgUseSkillRequest"), XmlType(TypeName = "PBMsgUseSkillRequest"), Serializable]
	public class PBMsgUseSkillRequest : IExtensible
	{
		[XmlAttribute("suite_id"), ProtoMember(1, IsRequired = false, Name = "suite_id", DataFormat = DataFormat.ZigZag), DefaultValue(0)]
		public int suite_id
		{
			get
			{
				return this._suite_id;
			}
			set
			{
				this._suite_id = value;
			}
		}

		[XmlAttribute("skill_step"), DefaultValue(0), ProtoMember(2, IsRequired = false, Name = "skill_step", DataFormat = DataFormat.ZigZag)]
		public int skill_step
		{
			get
			{
				return this._skill_step;
			}
			set
			{
				this._skill_step = value;
			}
		}

		[ProtoMember(3, IsRequired = false, Name = "entityid", DataFormat = DataFormat.TwosComplement), XmlAttribute("entityid"), DefaultValue(0L)]
		public uint entityid
		{
			get
			{
				return this._entityid;
			}
			set
			{
				this._entityid = value;
			}
		}

		/// <summary>
		/// A nested message that is null by default and then not written. is_mouse_pos travels as a
		/// separate field, and nothing in the class ties the two together.
		/// </summary>
		[XmlElement("mouse_pos", Order = 4), DefaultValue(null), ProtoMember(4, IsRequired = false, Name = "mouse_pos", DataFormat = DataFormat.Default)]
		public PBFightMousePos mouse_pos
		{
			get
			{
				return this._mouse_pos;
			}
			set
			{
				this._mouse_pos = value;
			}
		}

		[XmlAttribute("is_mouse_pos"), DefaultValue(0), ProtoMember(5, IsRequired = false, Name = "is_mouse_pos", DataFormat = DataFormat.ZigZag)]
		public int is_mouse_pos
		{
			get
			{
				return this._is_mouse_pos;
			}
			set
			{
				this._is_mouse_pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _suite_id;

		private int _skill_step;

		private uint _entityid;

		private PBFightMousePos _mouse_pos;

		private int _is_mouse_pos;

		private IExtension extensionObject;
	}

	/// <summary>
	/// ret_code here is a signed ZigZag int, unlike the unsigned plain-varint ret_code of the pet
	/// responses, so the same number encodes differently: 1 is the byte 2 here and the byte 1
	/// there.
	/// </summary>
	[ProtoContract(Name = "PBMsgUseSkillResponse"), XmlType(TypeName = "PBMsgUseSkillResponse"), Serializable]
	public class PBMsgUseSkillResponse : IExtensible
	{
		[ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code"), DefaultValue(0)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Same field numbers, types and encodings as PBMsgUseSkillRequest, so the two produce
	/// identical bytes for identical values.
	/// </summary>
	[ProtoContract(Name = "PBMsgPetUseSkillRequest"), XmlType(TypeName = "PBMsgPetUseSkillRequest"), Serializable]
	public class PBMsgPetUseSkillRequest : IExtensible
	{
		[DefaultValue(0), XmlAttribute("suite_id"), ProtoMember(1, IsRequired = false, Name = "suite_id", DataFormat = DataFormat.ZigZag)]
		public int suite_id
		{
			get
			{
				return this._suite_id;
			}
			set
			{
				this._suite_id = value;
			}
		}

		[DefaultValue(0), ProtoMember(2, IsRequired = false, Name = "skill_step", DataFormat = DataFormat.ZigZag), XmlAttribute("skill_step")]
		public int skill_step
		{
			get
			{
				return this._skill_step;
			}
			set
			{
				this._skill_step = value;
			}
		}

		[DefaultValue(0L), XmlAttribute("entityid"), ProtoMember(3, IsRequired = false, Name = "entityid", DataFormat = DataFormat.TwosComplement)]
		public uint entityid
		{
			get
			{
				return this._entityid;
			}
			set
			{
				this._entityid = value;
			}
		}

		[DefaultValue(null), XmlElement("mouse_pos", Order = 4), ProtoMember(4, IsRequired = false, Name = "mouse_pos", DataFormat = DataFormat.Default)]
		public PBFightMousePos mouse_pos
		{
			get
			{
				return this._mouse_pos;
			}
			set
			{
				this._mouse_pos = value;
			}
		}

		[ProtoMember(5, IsRequired = false, Name = "is_mouse_pos", DataFormat = DataFormat.ZigZag), DefaultValue(0), XmlAttribute("is_mouse_pos")]
		public int is_mouse_pos
		{
			get
			{
				return this._is_mouse_pos;
			}
			set
			{
				this._is_mouse_pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _suite_id;

		private int _skill_step;

		private uint _entityid;

		private PBFightMousePos _mouse_pos;

		private int _is_mouse_pos;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Same layout and ZigZag encoding as PBMsgUseSkillResponse.
	/// </summary>
	[ProtoContract(Name = "PBMsgPetUseSkillResponse"), XmlType(TypeName = "PBMsgPetUseSkillResponse"), Serializable]
	public class PBMsgPetUseSkillResponse : IExtensible
	{
		[XmlAttribute("ret_code"), DefaultValue(0), ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag)]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Has no suite_id or skill_step and numbers its fields from 2. entityid, mouse_pos and
	/// is_mouse_pos sit at 2, 3 and 4 instead of 3, 4 and 5 as in the other skill requests, so
	/// reading one type's bytes as the other would mix up the fields.
	/// </summary>
	[XmlType(TypeName = "PBMsgMagicWeaponUseSkillRequest"), Serializable]
	[ProtoContract(Name = "PBMsgMagicWeaponUseSkillRequest")]
	public class PBMsgMagicWeaponUseSkillRequest : IExtensible
	{
		[XmlAttribute("entityid"), ProtoMember(2, IsRequired = false, Name = "entityid", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
		public uint entityid
		{
			get
			{
				return this._entityid;
			}
			set
			{
				this._entityid = value;
			}
		}

		/// <summary>
		/// XML element Order 3 follows this message's own numbering, not the Order 4 used for
		/// mouse_pos in the other skill requests.
		/// </summary>
		[DefaultValue(null), ProtoMember(3, IsRequired = false, Name = "mouse_pos", DataFormat = DataFormat.Default), XmlElement("mouse_pos", Order = 3)]
		public PBFightMousePos mouse_pos
		{
			get
			{
				return this._mouse_pos;
			}
			set
			{
				this._mouse_pos = value;
			}
		}

		[DefaultValue(0), ProtoMember(4, IsRequired = false, Name = "is_mouse_pos", DataFormat = DataFormat.ZigZag), XmlAttribute("is_mouse_pos")]
		public int is_mouse_pos
		{
			get
			{
				return this._is_mouse_pos;
			}
			set
			{
				this._is_mouse_pos = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private uint _entityid;

		private PBFightMousePos _mouse_pos;

		private int _is_mouse_pos;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Same layout and ZigZag ret_code as the other skill-use responses.
	/// </summary>
	[XmlType(TypeName = "PBMsgMagicWeaponUseSkillResponse"), Serializable]
	[ProtoContract(Name = "PBMsgMagicWeaponUseSkillResponse")]
	public class PBMsgMagicWeaponUseSkillResponse : IExtensible
	{
		[DefaultValue(0), ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag), XmlAttribute("ret_code")]
		public int ret_code
		{
			get
			{
				return this._ret_code;
			}
			set
			{
				this._ret_code = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		private int _ret_code;

		private IExtension extensionObject;
	}

	/// <summary>
	/// Notice wrapping one PBReport under field 1. Commands are reached through
	/// report.all_cmd_list.all_cmd_list and then each act's cmd_list, with null checks at the
	/// report and at report.all_cmd_list.
	/// </summary>
	[ProtoContract(Name = "PBMsgFightReportNotice"), XmlType(TypeName = "PBMsgFightReportNotice"), Serializable]
	public class PBMsgFightReportNotice : IExtensible
	{
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}

		[ProtoMember(1, IsRequired = false, Name = "report", DataFormat = DataFormat.Default), XmlElement("report", Order = 1), DefaultValue(null)]
		public PBReport report
		{
			get
			{
				return this._report;
			}
			set
			{
				this._report = value;
			}
		}

		/// <summary>
		/// Null until set or decoded from field 1.
		/// </summary>
		private PBReport _report;

		private IExtension extensionObject;
	}
}
