/*
 * Protobuf-net message contracts that can also be written by XmlSerializer: they carry red packet
 * exchange lists, Jifen balance queries, arena creation and entry, guild kill map reports, gate
 * item lookups, player-online checks and flower sending. Each class only stores fields behind
 * plain get/set properties and has no logic of its own. The attributes on each property set its
 * wire tag, integer encoding, default value and XML name. Some messages embed others by reference:
 * PBPosition, PBMsgItemRequest, PBMsgItemInfoResponse, or a list of PBServerWeiXinExchangeInfo.
 * Every class implements IExtensible, so fields with tags it does not declare are kept.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using ProtoBuf;
using System.Xml.Serialization;
namespace ZentaRix
{
	/// <summary>
	/// One entry in the weixin_exchange_info list of PBServerMsgRedPacketExchangeListResponse. All
	/// its members are scalars, so XmlSerializer writes an entry as a single element that carries
	/// only attributes.
	/// </summary>
	[XmlType(TypeName = "PBServerWeiXinExchangeInfo")]
	[global::ProtoBuf.ProtoContract(Name = "PBServerWeiXinExchangeInfo")]
	[Serializable]
	public class PBServerWeiXinExchangeInfo : IExtensible
	{
		/// <summary>
		/// Starts as string.Empty to match DefaultValue("") on token. protobuf-net does not write a
		/// value that equals its declared default, so the reader keeps this initializer instead. If
		/// the initializer and DefaultValue disagreed, an omitted field would read back as a value
		/// the sender never had.
		/// </summary>
		private string _token = string.Empty;
		private int _token_type = 0;
		private int _use_state = 0;
		private int _point_amount = 0;
		private uint _generate_time = 0;
		
		
		
		public PBServerWeiXinExchangeInfo()
		{
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare. Extensible.GetExtensionObject
		/// creates it lazily, only when createIfMissing is true, so it stays null for messages that
		/// contain only known tags. Keeping those fields lets a message read from a peer with more
		/// fields be written out again without losing them.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so protobuf-net reaches it through IExtensible and it
		/// does not appear on the class's public surface.
		/// </summary>
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Tag 1 identifies this field on the wire and the attribute pins the XML name. Renaming
		/// the property therefore changes neither format, but changing the tag number or DataFormat
		/// breaks decoding by any peer that still uses the old value.
		/// </summary>
		[XmlAttribute("token")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "token", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		/// <summary>
		/// ZigZag maps signed values to small unsigned ones before the varint step: 0 becomes 0, -1
		/// becomes 1, 1 becomes 2, -2 becomes 3. A small negative value then takes one byte instead
		/// of the ten a plain varint needs for a negative int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "token_type", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("token_type")]
		public int token_type
		{
			get { return _token_type; }
			set { _token_type = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "use_state", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("use_state")]
		public int use_state
		{
			get { return _use_state; }
			set { _use_state = value; }
		}
		/// <summary>
		/// Because the default is 0, a zero amount is never written. A reader cannot tell an
		/// explicit 0 from a field the sender left unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "point_amount", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("point_amount")]
		public int point_amount
		{
			get { return _point_amount; }
			set { _point_amount = value; }
		}
		/// <summary>
		/// Unsigned, so the plain varint form is used rather than ZigZag. Values up to 127 take one
		/// byte, and the largest uint takes five.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "generate_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("generate_time")]
		public uint generate_time
		{
			get { return _generate_time; }
			set { _generate_time = value; }
		}
	}

	
	/// <summary>
	/// Reply with a result code and any number of PBServerWeiXinExchangeInfo entries.
	/// </summary>
	[XmlType(TypeName = "PBServerMsgRedPacketExchangeListResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBServerMsgRedPacketExchangeListResponse")]
	[Serializable]
	public class PBServerMsgRedPacketExchangeListResponse : IExtensible
	{
		private int _ret_code = default(int);
		/// <summary>
		/// Created non-empty here because protobuf-net appends decoded items to the existing list
		/// instead of replacing it. An empty list writes nothing, so a reply with no entries reads
		/// back as an empty list rather than null.
		/// </summary>
		private List<PBServerWeiXinExchangeInfo> _weixin_exchange_info = new List<PBServerWeiXinExchangeInfo>();
		
		
		public PBServerMsgRedPacketExchangeListResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// ZigZag keeps any negative code to a byte or two, and a code of 0 is omitted on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Repeated fields take neither IsRequired nor DefaultValue. Each entry is written as its
		/// own length-prefixed tag 2 record, in list order. It uses XmlElement because
		/// XmlSerializer cannot put a collection in an attribute, so each entry becomes a sibling
		/// weixin_exchange_info element with no wrapper element.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name = "weixin_exchange_info", DataFormat = DataFormat.Default)]
		[XmlElement("weixin_exchange_info", Order = 2)]
		public List<PBServerWeiXinExchangeInfo> weixin_exchange_info
		{
			get { return _weixin_exchange_info; }
			set { _weixin_exchange_info = value; }
		}

	}

	
	/// <summary>
	/// Carries a user_id and a role_id, both unsigned varints. Either one is left off the wire when
	/// it is 0.
	/// </summary>
	[XmlType(TypeName = "PBServerMsgRedPacketJifenRequest")]
	[global::ProtoBuf.ProtoContract(Name = "PBServerMsgRedPacketJifenRequest")]
	[Serializable]
	public class PBServerMsgRedPacketJifenRequest : IExtensible
	{
		private uint _user_id = default(uint);
		private uint _role_id = default(uint);
		
		
		public PBServerMsgRedPacketJifenRequest()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "user_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("user_id")]
		public uint user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

	}

	
	/// <summary>
	/// Result code and balance, both signed and ZigZag-encoded. A balance of 0 is not written and
	/// reads back as 0 through the field initializer.
	/// </summary>
	[XmlType(TypeName = "PBServerMsgRedPacketJifenResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBServerMsgRedPacketJifenResponse")]
	[Serializable]
	public class PBServerMsgRedPacketJifenResponse : IExtensible
	{
		private int _ret_code = default(int);
		private int _user_balance = default(int);
		
		
		public PBServerMsgRedPacketJifenResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[XmlAttribute("ret_code")]
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.ZigZag)]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		[XmlAttribute("user_balance")]
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "user_balance", DataFormat = DataFormat.ZigZag)]
		public int user_balance
		{
			get { return _user_balance; }
			set { _user_balance = value; }
		}

	}

	/// <summary>
	/// Several role ids together with one camp, sheet and position.
	/// </summary>
	[XmlType(TypeName = "PBCreateArenaResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBCreateArenaResponse")]
	[Serializable]
	public class PBCreateArenaResponse : IExtensible
	{
		/// <summary>
		/// Repeated uint at tag 1, without packing, so each id is written as its own key byte plus
		/// varint. For example, ids 5, 6 and 7 take six bytes: three keys of value 8 and three
		/// one-byte values.
		/// </summary>
		private List<uint> _role_id = new List<uint>();
		private uint _camp_id = default(uint);
		private uint _sheet_id = default(uint);
		/// <summary>
		/// Null unless set. protobuf-net writes nothing for a null nested message, and a reader
		/// that finds no tag 4 leaves this null, so callers must check position before using it.
		/// </summary>
		private  PBPosition _position = null;

		public PBCreateArenaResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
		[XmlElement("role_id", Order = 1)]
		public List<uint> role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "camp_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("camp_id")]
		public uint camp_id
		{
			get { return _camp_id; }
			set { _camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "sheet_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
			get { return _sheet_id; }
			set { _sheet_id = value; }
		}
		/// <summary>
		/// XmlElement rather than XmlAttribute because XmlSerializer only puts simple values in
		/// attributes. The nested PBPosition becomes a child element with its own contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "position", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("position", Order = 4)]
		public PBPosition position
		{
			get { return _position; }
			set { _position = value; }
		}
	}

	/// <summary>
	/// Same tags 2 to 4 as PBCreateArenaResponse, but role_id at tag 1 is a single value. Both
	/// forms of tag 1 are plain varints, so bytes of one parse as the other: a list of ids
	/// collapses to the last one read, and a single id fills a one-item list.
	/// </summary>
	[XmlType(TypeName = "PBEnterArenaRequire")]
	[global::ProtoBuf.ProtoContract(Name = "PBEnterArenaRequire")]
	[Serializable]
	public class PBEnterArenaRequire : IExtensible
	{
		private uint _role_id = default(uint);
		private uint _camp_id = default(uint);
		private uint _sheet_id = default(uint);
		private PBPosition _position = null;

		public PBEnterArenaRequire()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "camp_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("camp_id")]
		public uint camp_id
		{
			get { return _camp_id; }
			set { _camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "sheet_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("sheet_id")]
		public uint sheet_id
		{
			get { return _sheet_id; }
			set { _sheet_id = value; }
		}
		/// <summary>
		/// DataFormat.Default on a nested message means a length-prefixed sub-message laid out by
		/// PBPosition's own contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "position", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("position", Order = 4)]
		public PBPosition position
		{
			get { return _position; }
			set { _position = value; }
		}

	}

	/// <summary>
	/// Reports a character, its camp, a position and an ins_number.
	/// </summary>
	[XmlType(TypeName = "PBGuildKillMapReport")]
	[global::ProtoBuf.ProtoContract(Name = "PBGuildKillMapReport")]
	[Serializable]
	public class PBGuildKillMapReport : IExtensible
	{
		/// <summary>
		/// A 64-bit id encoded as a plain varint, which takes up to ten bytes once its high bits
		/// are set.
		/// </summary>
		private ulong _char_id = default(ulong);
		private uint _camp_id = default(uint);
		private PBPosition _position = null;
		private uint _ins_number = default(uint);
		
		public PBGuildKillMapReport()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "char_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(ulong))]
		[XmlAttribute("char_id")]
		public ulong char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "camp_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("camp_id")]
		public uint camp_id
		{
			get { return _camp_id; }
			set { _camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "position", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("position", Order = 3)]
		public PBPosition position
		{
			get { return _position; }
			set { _position = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "ins_number", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("ins_number")]
		public uint ins_number
		{
			get { return _ins_number; }
			set { _ins_number = value; }
		}
	}

	/// <summary>
	/// Names a dead character and a helping character by 64-bit id, plus the helper's camp as a
	/// 32-bit value.
	/// </summary>
	[XmlType(TypeName = "PBGuildKillMapRequest")]
	[global::ProtoBuf.ProtoContract(Name = "PBGuildKillMapRequest")]
	[Serializable]
	public class PBGuildKillMapRequest : IExtensible
	{
		private ulong _death_char_id = default(ulong);
		private uint _help_camp_id = default(uint);
		private ulong _help_char_id = default(ulong);
		
		
		public PBGuildKillMapRequest()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[XmlAttribute("death_char_id")]
		[DefaultValue(default(ulong))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "death_char_id", DataFormat = DataFormat.TwosComplement)]
		public ulong death_char_id
		{
			get { return _death_char_id; }
			set { _death_char_id = value; }
		}
		[XmlAttribute("help_camp_id")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "help_camp_id", DataFormat = DataFormat.TwosComplement)]
		public uint help_camp_id
		{
			get { return _help_camp_id; }
			set { _help_camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "help_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("help_char_id")]
		[DefaultValue(default(ulong))]
		public ulong help_char_id
		{
			get { return _help_char_id; }
			set { _help_char_id = value; }
		}

	}

	/// <summary>
	/// Carries both character ids of PBGuildKillMapRequest and the camp, position and ins_number
	/// shape of PBGuildKillMapReport, but under other tag numbers. For example, help_char_id is tag
	/// 3 in the request and tag 2 here, so none of these messages can be parsed as another.
	/// </summary>
	[XmlType(TypeName = "PBGuildKillMapResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBGuildKillMapResponse")]
	[Serializable]
	public class PBGuildKillMapResponse : IExtensible
	{
		/// <summary>
		/// Unsigned with a plain varint, unlike the ZigZag int ret_code in the red packet
		/// responses. A peer must not decode it with ZigZag: wire value 1 would come out as -1, and
		/// 3 as -2.
		/// </summary>
		private uint _ret_code = default(uint);
		private ulong _help_char_id = default(ulong);
		private uint _death_camp_id = default(uint);
		private  PBPosition _death_position = null;
		private uint _ins_number = default(uint);
		
		/// <summary>
		/// Tag 6, the highest here, so it is written last on the wire even though the class stores
		/// it among the other ids.
		/// </summary>
		private ulong _death_char_id = default(ulong);
		
		public PBGuildKillMapResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[XmlAttribute("ret_code")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "ret_code", DataFormat = DataFormat.TwosComplement)]
		public uint ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "help_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("help_char_id")]
		[DefaultValue(default(ulong))]
		public ulong help_char_id
		{
			get { return _help_char_id; }
			set { _help_char_id = value; }
		}
		[XmlAttribute("death_camp_id")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "death_camp_id", DataFormat = DataFormat.TwosComplement)]
		public uint death_camp_id
		{
			get { return _death_camp_id; }
			set { _death_camp_id = value; }
		}
		[XmlElement("death_position", Order = 4)]
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "death_position", DataFormat = DataFormat.Default)]
		public PBPosition death_position
		{
			get { return _death_position; }
			set { _death_position = value; }
		}
		[XmlAttribute("ins_number")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "ins_number", DataFormat = DataFormat.TwosComplement)]
		public uint ins_number
		{
			get { return _ins_number; }
			set { _ins_number = value; }
		}
		[XmlAttribute("death_char_id")]
		[DefaultValue(default(ulong))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "death_char_id", DataFormat = DataFormat.TwosComplement)]
		public ulong death_char_id
		{
			get { return _death_char_id; }
			set { _death_char_id = value; }
		}
	}

	/// <summary>
	/// Wraps a PBMsgItemRequest with two role ids. PBGateItemResponse keeps the same two ids at the
	/// same tags 1 and 2.
	/// </summary>
	[XmlType(TypeName = "PBGateItemRequest")]
	[global::ProtoBuf.ProtoContract(Name = "PBGateItemRequest")]
	[Serializable]
	public class PBGateItemRequest : IExtensible
	{
		private uint _asker_role_id = default(uint);
		private uint _shower_role_id = default(uint);
		/// <summary>
		/// Null unless set. If left null, tag 3 is omitted and the reader gets a null request
		/// rather than an empty one.
		/// </summary>
		private  PBMsgItemRequest _request = null;

		public PBGateItemRequest()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "asker_role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("asker_role_id")]
		public uint asker_role_id
		{
			get { return _asker_role_id; }
			set { _asker_role_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "shower_role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("shower_role_id")]
		public uint shower_role_id
		{
			get { return _shower_role_id; }
			set { _shower_role_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "request", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("request", Order = 3)]
		public PBMsgItemRequest request
		{
			get { return _request; }
			set { _request = value; }
		}
	}

	/// <summary>
	/// Mirror of PBGateItemRequest: the same asker and shower ids, with a PBMsgItemInfoResponse at
	/// tag 3 instead of the request.
	/// </summary>
	[XmlType(TypeName = "PBGateItemResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBGateItemResponse")]
	[Serializable]
	public class PBGateItemResponse : IExtensible
	{
		private uint _asker_role_id = default(uint);
		private uint _shower_role_id = default(uint);
		/// <summary>
		/// Null unless set, so a reply that is sent without it reads back with a null response.
		/// </summary>
		private  PBMsgItemInfoResponse _response = null;

		public PBGateItemResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "asker_role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("asker_role_id")]
		public uint asker_role_id
		{
			get { return _asker_role_id; }
			set { _asker_role_id = value; }
		}
		[XmlAttribute("shower_role_id")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "shower_role_id", DataFormat = DataFormat.TwosComplement)]
		public uint shower_role_id
		{
			get { return _shower_role_id; }
			set { _shower_role_id = value; }
		}
		[XmlElement("response", Order = 3)]
		[DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "response", DataFormat = DataFormat.Default)]
		public PBMsgItemInfoResponse response
		{
			get { return _response; }
			set { _response = value; }
		}
	}

	/// <summary>
	/// Carries a role id and a current camp id. Each is omitted from the wire when it is 0.
	/// </summary>
	[XmlType(TypeName = "PBPlayerIsOnlineRequest")]
	[global::ProtoBuf.ProtoContract(Name = "PBPlayerIsOnlineRequest")]
	[Serializable]
	public class PBPlayerIsOnlineRequest : IExtensible
	{
		private uint _role_id = default(uint);
		
		private uint _current_camp_id = default(uint);
		
		
		
		
		public PBPlayerIsOnlineRequest()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		[XmlAttribute("current_camp_id")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "current_camp_id", DataFormat = DataFormat.TwosComplement)]
		public uint current_camp_id
		{
			get { return _current_camp_id; }
			set { _current_camp_id = value; }
		}

	}

	/// <summary>
	/// The lower-case p is part of both the class name and the XML type name. The protobuf encoding
	/// carries no type names, so the spelling matters only for XML output and for code that refers
	/// to the class.
	/// </summary>
	[XmlType(TypeName = "PBplayerIsOnlineResponse")]
	[global::ProtoBuf.ProtoContract(Name = "PBplayerIsOnlineResponse")]
	[Serializable]
	public class PBplayerIsOnlineResponse : IExtensible
	{
		/// <summary>
		/// An int, not a bool, so nothing here limits it to two values. Only 0, the default, is
		/// left off the wire.
		/// </summary>
		private int _is_online = default(int);
		
		private uint _role_id = default(uint);
		
		private uint _current_camp_id = default(uint);
		
		/// <summary>
		/// Sits beside current_camp_id at the next tag. Both are unsigned varints and are omitted
		/// when 0.
		/// </summary>
		private uint _start_camp_id = default(uint);
		
		
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""), so an empty player_name is not written
		/// and reads back empty rather than null.
		/// </summary>
		private string _player_name = string.Empty;
		
		public PBplayerIsOnlineResponse()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "is_online", DataFormat = DataFormat.ZigZag)]
		[XmlAttribute("is_online")]
		[DefaultValue(default(int))]
		public int is_online
		{
			get { return _is_online; }
			set { _is_online = value; }
		}
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		[XmlAttribute("current_camp_id")]
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "current_camp_id", DataFormat = DataFormat.TwosComplement)]
		public uint current_camp_id
		{
			get { return _current_camp_id; }
			set { _current_camp_id = value; }
		}
		[XmlAttribute("start_camp_id")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "start_camp_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		public uint start_camp_id
		{
			get { return _start_camp_id; }
			set { _start_camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "player_name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		[XmlAttribute("player_name")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}

	}

	/// <summary>
	/// Sender and receiver, each given as a role id and a camp id, plus a slot and a count.
	/// </summary>
	[XmlType(TypeName = "PBSendFlowerOfSenderInfo")]
	[global::ProtoBuf.ProtoContract(Name = "PBSendFlowerOfSenderInfo")]
	[Serializable]
	public class PBSendFlowerOfSenderInfo : IExtensible
	{
		private uint _sender_role_id = default(uint);
		private uint _sender_camp_id = default(uint);
		private uint _slot = default(uint);
		/// <summary>
		/// The only signed field in this message, encoded with ZigZag, and nothing here bounds it.
		/// A count of -1 would take one byte on the wire, while a count of 0 is not written at all.
		/// </summary>
		private int _count = default(int);
		
		private uint _recv_role_id = default(uint);
		private uint _recv_camp_id = default(uint);
		
		
		public PBSendFlowerOfSenderInfo()
		{
		}

		private IExtension extensionObject;
		IExtension IExtensible .GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "sender_role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("sender_role_id")]
		public uint sender_role_id
		{
			get { return _sender_role_id; }
			set { _sender_role_id = value; }
		}
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "sender_camp_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("sender_camp_id")]
		public uint sender_camp_id
		{
			get { return _sender_camp_id; }
			set { _sender_camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "slot", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("slot")]
		public uint slot
		{
			get { return _slot; }
			set { _slot = value; }
		}
		[XmlAttribute("count")]
		[DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "count", DataFormat = DataFormat.ZigZag)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		/// <summary>
		/// Tags 5 and 6 for the receiver follow the sender's tags 1 to 4. Adding further fields
		/// needs new tag numbers, and reusing one would make peers read old data into the wrong
		/// member.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "recv_role_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(uint))]
		[XmlAttribute("recv_role_id")]
		public uint recv_role_id
		{
			get { return _recv_role_id; }
			set { _recv_role_id = value; }
		}
		[DefaultValue(default(uint))]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "recv_camp_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("recv_camp_id")]
		public uint recv_camp_id
		{
			get { return _recv_camp_id; }
			set { _recv_camp_id = value; }
		}
	}
}
