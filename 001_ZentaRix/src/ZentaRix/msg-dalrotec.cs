/*
 * Declares protobuf-net message types for chat, NPC listings, balance updates, path finding and
 * NPC teleport requests; each is also marked Serializable and carries XmlSerializer attributes. No
 * class holds logic: every property only reads and writes its own backing field, and protobuf-net
 * or XmlSerializer reads the attributes to turn instances into bytes or XML and back. Some types
 * nest: PBNPCInfoList holds PBNPCInfo items, and PBMsgPathFindResponse holds PBMsgPathFindNode
 * items, which in turn hold PBMsgPathFindOption items. Each class keeps an extension slot, so wire
 * fields it does not declare are kept through a read-then-write round trip.
 */
namespace ZentaRix
{
	using global::System;
	using global::System.Collections.Generic;
	using global::System.ComponentModel;
	using global::System.Xml.Serialization;

	/// <summary>
	/// The ProtoContract and XmlType names are the names used by the schema and in XML output.
	/// Binary protobuf carries only tag numbers, so renaming the C# class changes neither the bytes
	/// nor the XML.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChatRequire")]
	[System.Xml.Serialization.XmlType(TypeName="PBChatRequire")]
	public class PBChatRequire : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts at zero, which equals the declared DefaultValue, so a new instance that is never
		/// assigned writes no field 1 at all.
		/// </summary>
		private uint _chat_channel;
		/// <summary>
		/// Tag 1 is the field number on the wire. Peers match members by tag, not by name, so
		/// changing it makes old and new code read each other's data into the wrong member or drop
		/// it. TwosComplement on a uint is a plain varint: channel 300 goes out as two bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("chat_channel")]
		public uint chat_channel
		{
			get { return _chat_channel; }
			set { _chat_channel = value; }
		}
		/// <summary>
		/// Initialised to the empty string so it matches DefaultValue(""). An empty body is skipped
		/// when written, and an instance read from bytes without field 2 keeps this "" instead of
		/// null.
		/// </summary>
		private string _chat_content = "";
		/// <summary>
		/// DataFormat.Default on a string writes length-prefixed UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chat_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("chat_content")]
		public string chat_content
		{
			get { return _chat_content; }
			set { _chat_content = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare. It stays null
		/// until protobuf-net asks with createIfMissing true, so messages with no unknown fields
		/// allocate nothing extra.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so only the IExtensible interface can reach it. The field is
		/// passed by ref so Extensible.GetExtensionObject can store a newly created extension back
		/// into it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same tag 2 string as PBChatRequire, but tag 1 here is a 64-bit value rather than a
	/// 32-bit one, so a role_id above uint.MaxValue has no room in chat_channel if the bytes are
	/// read as the other message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBPrivateChat")]
	[System.Xml.Serialization.XmlType(TypeName="PBPrivateChat")]
	public class PBPrivateChat : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Written as an unsigned varint. A value of 0 equals the default and is omitted, so on the
		/// receiving side an explicit 0 and an absent id read back the same.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[System.Xml.Serialization.XmlAttribute("role_id")]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private string _chat_content = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chat_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("chat_content")]
		public string chat_content
		{
			get { return _chat_content; }
			set { _chat_content = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a chat line with several sender fields under tags 1 to 11. Signed members use ZigZag
	/// and unsigned ones use TwosComplement. Sender and receiver must use the same format for each
	/// tag, because protobuf-net decodes by the declared format and nothing in the bytes records
	/// which one was used.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBChatContent")]
	[System.Xml.Serialization.XmlType(TypeName="PBChatContent")]
	public class PBChatContent : global::ProtoBuf.IExtensible
	{
		private uint _chat_channel;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("chat_channel")]
		public uint chat_channel
		{
			get { return _chat_channel; }
			set { _chat_channel = value; }
		}
		/// <summary>
		/// A 64-bit unsigned varint; a value of 0 is not sent.
		/// </summary>
		private ulong _sender_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sender_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[System.Xml.Serialization.XmlAttribute("sender_id")]
		public ulong sender_id
		{
			get { return _sender_id; }
			set { _sender_id = value; }
		}
		private string _sender_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sender_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("sender_name")]
		public string sender_name
		{
			get { return _sender_name; }
			set { _sender_name = value; }
		}
		/// <summary>
		/// ZigZag maps signed values to unsigned ones as 0→0, -1→1, 1→2, -2→3. A vip_level of 5 is
		/// written as 10 and still fits in one byte, and small negative values stay short instead
		/// of taking ten bytes.
		/// </summary>
		private int _vip_level;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("vip_level")]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		private int _team_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"team_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("team_id")]
		public int team_id
		{
			get { return _team_id; }
			set { _team_id = value; }
		}
		/// <summary>
		/// Unlike the other members, this is a nested message and starts null; while it stays null,
		/// nothing is written for tag 6.
		/// </summary>
		private PBStr _chat_content;
		/// <summary>
		/// A nested type cannot be an XML attribute, so it is written as a child element. Order = 6
		/// fixes its position among ordered elements; the attribute members need no order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"chat_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		[System.Xml.Serialization.XmlElement(Order = 6, ElementName = "chat_content")]
		public PBStr chat_content
		{
			get { return _chat_content; }
			set { _chat_content = value; }
		}
		private int _role;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"role", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("role")]
		public int role
		{
			get { return _role; }
			set { _role = value; }
		}
		/// <summary>
		/// Like role and camp_type, this is a ZigZag int whose default 0 is not sent, so gender 0
		/// and a missing gender read back the same.
		/// </summary>
		private int _gender;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"gender", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("gender")]
		public int gender
		{
			get { return _gender; }
			set { _gender = value; }
		}
		private int _camp_type;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"camp_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("camp_type")]
		public int camp_type
		{
			get { return _camp_type; }
			set { _camp_type = value; }
		}
		/// <summary>
		/// Unsigned, so it uses TwosComplement like chat_channel; guild_title 3 goes out as the
		/// single byte 3.
		/// </summary>
		private uint _guild_title;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guild_title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("guild_title")]
		public uint guild_title
		{
			get { return _guild_title; }
			set { _guild_title = value; }
		}
		/// <summary>
		/// Same "" default rule as the other strings: an empty icon name adds nothing to the
		/// message.
		/// </summary>
		private string _head_icon = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"head_icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("head_icon")]
		public string head_icon
		{
			get { return _head_icon; }
			set { _head_icon = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Here map_id is an unsigned TwosComplement value, while PBMsgPathFindNode.map_id is a signed
	/// ZigZag one. The same map number is encoded differently in the two messages (7 is sent as 7
	/// here and as 14 there), and copying it between them needs a cast.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNPCInfo")]
	[System.Xml.Serialization.XmlType(TypeName="PBNPCInfo")]
	public class PBNPCInfo : global::ProtoBuf.IExtensible
	{
		private uint _npc_alias;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npc_alias", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("npc_alias")]
		public uint npc_alias
		{
			get { return _npc_alias; }
			set { _npc_alias = value; }
		}
		private uint _map_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("map_id")]
		public uint map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}
		/// <summary>
		/// Signed and ZigZag encoded: a pos_x of -3 becomes 5 on the wire, one byte.
		/// </summary>
		private int _pos_x;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("pos_x")]
		public int pos_x
		{
			get { return _pos_x; }
			set { _pos_x = value; }
		}
		private int _pos_y;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("pos_y")]
		public int pos_y
		{
			get { return _pos_y; }
			set { _pos_y = value; }
		}
		/// <summary>
		/// npc_name and word_welcome both start as "" and are left out when empty.
		/// </summary>
		private string _npc_name = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"npc_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("npc_name")]
		public string npc_name
		{
			get { return _npc_name; }
			set { _npc_name = value; }
		}
		private string _word_welcome = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"word_welcome", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("word_welcome")]
		public string word_welcome
		{
			get { return _word_welcome; }
			set { _word_welcome = value; }
		}
		/// <summary>
		/// Another unsigned varint; 0 is omitted.
		/// </summary>
		private uint _sheet_id;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[System.Xml.Serialization.XmlAttribute("sheet_id")]
		public uint sheet_id
		{
			get { return _sheet_id; }
			set { _sheet_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps a repeated field so that a list of PBNPCInfo entries can travel as one message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNPCInfoList")]
	[System.Xml.Serialization.XmlType(TypeName="PBNPCInfoList")]
	public class PBNPCInfoList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as an empty list rather than null, so callers can iterate at once and
		/// protobuf-net appends decoded items into it. An empty list writes nothing, and reading a
		/// message with no field 1 leaves this list empty.
		/// </summary>
		private global::System.Collections.Generic.List<PBNPCInfo> _npc_info = new global::System.Collections.Generic.List<PBNPCInfo>();
		/// <summary>
		/// There is no IsRequired or DefaultValue here. Each PBNPCInfo is written as its own
		/// length-delimited tag 1 entry, in list order. Because XmlElement has no wrapper, every
		/// item becomes a sibling npc_info element.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"npc_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("npc_info", Order = 1)]
		public System.Collections.Generic.List<PBNPCInfo> npc_info
		{
			get { return _npc_info; }
			set { _npc_info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds fourteen optional balances under tags 1 to 14. A balance equal to zero is not written,
	/// so a zero balance and an omitted one read back the same.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgUpdateCharMoneyNotice")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgUpdateCharMoneyNotice")]
	public class PBMsgUpdateCharMoneyNotice : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// An int with ZigZag: 1000 is written as 2000, a two-byte varint, and -1 still takes one
		/// byte.
		/// </summary>
		private int _unbound_yuanbao;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"unbound_yuanbao", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("unbound_yuanbao")]
		public int unbound_yuanbao
		{
			get { return _unbound_yuanbao; }
			set { _unbound_yuanbao = value; }
		}
		private int _bound_yuanbao;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bound_yuanbao", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("bound_yuanbao")]
		public int bound_yuanbao
		{
			get { return _bound_yuanbao; }
			set { _bound_yuanbao = value; }
		}
		/// <summary>
		/// horn and every int balance after it follow the same rule: ZigZag-encoded and skipped
		/// when 0.
		/// </summary>
		private int _horn;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"horn", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("horn")]
		public int horn
		{
			get { return _horn; }
			set { _horn = value; }
		}
		private int _unbound_money;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unbound_money", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("unbound_money")]
		public int unbound_money
		{
			get { return _unbound_money; }
			set { _unbound_money = value; }
		}
		private int _lingqi;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lingqi", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("lingqi")]
		public int lingqi
		{
			get { return _lingqi; }
			set { _lingqi = value; }
		}
		/// <summary>
		/// The only long in this message, so it can carry values past int.MaxValue (2147483647).
		/// ZigZag still keeps small values short: 2 goes out as 4.
		/// </summary>
		private long _zhenqi;
		/// <summary>
		/// DefaultValue(default(long)) must stay the long zero; a zero of another type would not
		/// equal the boxed member value, and zeros would then be written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"zhenqi", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		[System.Xml.Serialization.XmlAttribute("zhenqi")]
		public long zhenqi
		{
			get { return _zhenqi; }
			set { _zhenqi = value; }
		}
		private int _youqing_point;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"youqing_point", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("youqing_point")]
		public int youqing_point
		{
			get { return _youqing_point; }
			set { _youqing_point = value; }
		}
		private int _energy;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("energy")]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}
		private int _rush_ticket;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rush_ticket", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("rush_ticket")]
		public int rush_ticket
		{
			get { return _rush_ticket; }
			set { _rush_ticket = value; }
		}
		private int _guild_salary;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guild_salary", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("guild_salary")]
		public int guild_salary
		{
			get { return _guild_salary; }
			set { _guild_salary = value; }
		}
		private int _guild_contribution;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"guild_contribution", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("guild_contribution")]
		public int guild_contribution
		{
			get { return _guild_contribution; }
			set { _guild_contribution = value; }
		}
		private int _qili;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"qili", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("qili")]
		public int qili
		{
			get { return _qili; }
			set { _qili = value; }
		}
		private int _renown;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"renown", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("renown")]
		public int renown
		{
			get { return _renown; }
			set { _renown = value; }
		}
		private int _exploit;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"exploit", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("exploit")]
		public int exploit
		{
			get { return _exploit; }
			set { _exploit = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds path_ty plus from/to pairs for map and camp, all signed ZigZag ints defaulting to 0. A
	/// request with every member at 0 and no extension data serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPathFindRequest")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgPathFindRequest")]
	public class PBMsgPathFindRequest : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// path_ty is tag 1 here but tag 2 in PBMsgPathFindResponse. Tags are per message, so
		/// copying it from one to the other is done by name in code; the wire layouts differ.
		/// </summary>
		private int _path_ty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"path_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("path_ty")]
		public int path_ty
		{
			get { return _path_ty; }
			set { _path_ty = value; }
		}
		/// <summary>
		/// map_from and map_to are signed ints, unlike the uint map_id in PBNPCInfo.
		/// </summary>
		private int _map_from;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_from", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("map_from")]
		public int map_from
		{
			get { return _map_from; }
			set { _map_from = value; }
		}
		private int _map_to;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_to", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("map_to")]
		public int map_to
		{
			get { return _map_to; }
			set { _map_to = value; }
		}
		private int _camp_from;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"camp_from", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("camp_from")]
		public int camp_from
		{
			get { return _camp_from; }
			set { _camp_from = value; }
		}
		private int _camp_to;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"camp_to", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("camp_to")]
		public int camp_to
		{
			get { return _camp_to; }
			set { _camp_to = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One entry of a PBMsgPathFindNode's options: an unsigned 64-bit npc_id, then ZigZag menu_idx
	/// and coordinates.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPathFindOption")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgPathFindOption")]
	public class PBMsgPathFindOption : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// TwosComplement on ulong is a plain varint; the largest ids take ten bytes.
		/// </summary>
		private ulong _npc_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[System.Xml.Serialization.XmlAttribute("npc_id")]
		public ulong npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		/// <summary>
		/// A ZigZag int: menu_idx 0 is not written, so a message with index 0 and one with no index
		/// read back the same.
		/// </summary>
		private int _menu_idx;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"menu_idx", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("menu_idx")]
		public int menu_idx
		{
			get { return _menu_idx; }
			set { _menu_idx = value; }
		}
		private int _pos_x;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("pos_x")]
		public int pos_x
		{
			get { return _pos_x; }
			set { _pos_x = value; }
		}
		private int _pos_y;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos_y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("pos_y")]
		public int pos_y
		{
			get { return _pos_y; }
			set { _pos_y = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Groups a signed map_id with the list of options that belong to that map entry.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPathFindNode")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgPathFindNode")]
	public class PBMsgPathFindNode : global::ProtoBuf.IExtensible
	{
		private int _map_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("map_id")]
		public int map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}
		/// <summary>
		/// Starts as an empty list, like the other repeated fields. Each option is written as a
		/// separate tag 2 entry, in the order the list holds them.
		/// </summary>
		private global::System.Collections.Generic.List<PBMsgPathFindOption> _path_options = new global::System.Collections.Generic.List<PBMsgPathFindOption>();
		[global::ProtoBuf.ProtoMember(2, Name=@"path_options", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("path_options", Order = 2)]
		public System.Collections.Generic.List<PBMsgPathFindOption> path_options
		{
			get { return _path_options; }
			set { _path_options = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a ret_code, the path_ty and an ordered list of nodes, each carrying its own options
	/// list. A reader walks path_nodes in list order and, within each node, its path_options.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgPathFindResponse")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgPathFindResponse")]
	public class PBMsgPathFindResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Declared int but encoded as TwosComplement, unlike the ZigZag ints around it. A code of
		/// 0 is omitted, a positive code is a short varint, and any negative code is sign-extended
		/// to ten bytes: -1 costs ten bytes here where ZigZag would need one. The sender must
		/// match, since a ZigZag-encoded 1 (wire value 2) reads here as 2.
		/// </summary>
		private int _ret_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private int _path_ty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"path_ty", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("path_ty")]
		public int path_ty
		{
			get { return _path_ty; }
			set { _path_ty = value; }
		}
		/// <summary>
		/// Empty by default. Each node is written as a length-delimited tag 3 entry, and its
		/// options are nested inside it.
		/// </summary>
		private global::System.Collections.Generic.List<PBMsgPathFindNode> _path_nodes = new global::System.Collections.Generic.List<PBMsgPathFindNode>();
		[global::ProtoBuf.ProtoMember(3, Name=@"path_nodes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("path_nodes", Order = 3)]
		public System.Collections.Generic.List<PBMsgPathFindNode> path_nodes
		{
			get { return _path_nodes; }
			set { _path_nodes = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three optional members: line_id is a signed ZigZag int, npc_id an unsigned 64-bit varint,
	/// and npc_name a string defaulting to "".
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgNpcTeleportRequest")]
	[System.Xml.Serialization.XmlType(TypeName="PBMsgNpcTeleportRequest")]
	public class PBMsgNpcTeleportRequest : global::ProtoBuf.IExtensible
	{
		private int _line_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"line_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[System.Xml.Serialization.XmlAttribute("line_id")]
		public int line_id
		{
			get { return _line_id; }
			set { _line_id = value; }
		}
		/// <summary>
		/// Uses tag 2 here, while PBMsgPathFindOption carries npc_id under tag 1; each message
		/// numbers its own fields.
		/// </summary>
		private ulong _npc_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[System.Xml.Serialization.XmlAttribute("npc_id")]
		public ulong npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		/// <summary>
		/// Left out when empty, and read back as "" when absent.
		/// </summary>
		private string _npc_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"npc_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[System.Xml.Serialization.XmlAttribute("npc_name")]
		public string npc_name
		{
			get { return _npc_name; }
			set { _npc_name = value; }
		}
		/// <summary>
		/// Same unknown-field slot as in the other messages; it stays null until protobuf-net needs
		/// it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
