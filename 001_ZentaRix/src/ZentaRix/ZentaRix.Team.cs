/*
 * Declares data contracts that protobuf-net reads from and writes to the protocol buffers wire
 * format, and that XmlSerializer can also map, with no logic beyond storing values. Each class
 * keeps its values in private backing fields and exposes them through properties tagged with a
 * field number. Each class also holds an extension object, so fields this code does not know
 * survive a read followed by a write. Some messages nest others by reference, such as the list of
 * PBScreenPlayerInfo and the wrapped PBMsgTeamBaseData, PBMsgTeamSyncHPMP, PBMsgTeamSyncPos,
 * PBMsgTeamBuffInfo and PBParam values. No call order is required: a serializer creates an
 * instance, fills its properties from the stream and returns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using proto = global::ProtoBuf;
using global::ProtoBuf;

namespace ZentaRix {
	/// <summary>
	/// The Name given to ProtoContract and XmlType is the contract name that serializers see, so
	/// renaming the C# class alone does not change the contract. It holds a single signed result
	/// field.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamApplyResponse")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamApplyResponse")]
	public class PBMsgTeamApplyResponse : proto.IExtensible
	{
		/// <summary>
		/// Starts at 0, the same value that DefaultValue declares below. The two must stay equal,
		/// or an omitted field would be read back as a different value from the one that was sent.
		/// </summary>
		private int _ret_code = default(int);
		/// <summary>
		/// ZigZag maps 0 to 0, -1 to 1, 1 to 2 and -2 to 3 before varint encoding, so a ret_code of
		/// -1 takes one byte instead of the ten that plain two's-complement would use. Because
		/// IsRequired is false and DefaultValue is 0, protobuf-net omits the field entirely when
		/// ret_code is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Created lazily by protobuf-net to buffer unrecognised field numbers read from the
		/// stream. It stays null when every incoming field matched a declared member.
		/// </summary>
		private proto::IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reachable only through an IExtensible
		/// reference. With createIfMissing false it can return null; with true it allocates the
		/// store through the ref so later calls reuse it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a 64-bit id and an enum choice, numbered 1 and 2. Field numbers, not declaration
	/// order, decide identity on the wire.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamApplyAnswerRequest")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamApplyAnswerRequest")]
	public class PBMsgTeamApplyAnswerRequest : proto.IExtensible
	{
		/// <summary>
		/// A ulong with TwosComplement is written as a plain unsigned varint, so values at or above
		/// 2^63 take the full ten bytes. A value of 0 matches the default and is not written.
		/// </summary>
		private ulong _applyer_full_id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyer_full_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlAttribute(@"applyer_full_id")]
		public ulong applyer_full_id
		{
			get { return _applyer_full_id; }
			set { _applyer_full_id = value; }
		}
		/// <summary>
		/// Initialised to enPBTeamAnswerType_Agree rather than the enum's zero value, and
		/// DefaultValue names the same member. As a result, an Agree answer is omitted on the wire
		/// and a reader that starts from this initialiser restores Agree when the field is absent.
		/// </summary>
		private PBTeamAnswerType _answer_type = PBTeamAnswerType.enPBTeamAnswerType_Agree;
		/// <summary>
		/// An enum member with TwosComplement is written as the varint of its underlying integer
		/// value. Renumbering PBTeamAnswerType members would change the bytes without any change to
		/// this class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"answer_type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(PBTeamAnswerType.enPBTeamAnswerType_Agree)]
		[global::System.Xml.Serialization.XmlAttribute(@"answer_type")]
		public PBTeamAnswerType answer_type
		{
			get { return _answer_type; }
			set { _answer_type = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same shape as PBMsgTeamApplyResponse: a single ZigZag ret_code field with number 1
	/// and default 0. It is declared as a separate contract so each can evolve on its own.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamApplyAnswerResponse")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamApplyAnswerResponse")]
	public class PBMsgTeamApplyAnswerResponse : proto.IExtensible
	{
		private int _ret_code = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs an unsigned id with a nested PBMsgTeamBaseData message. The nested value is written as
	/// a length-prefixed sub-message under field 2.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamBaseDataUpdateNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamBaseDataUpdateNotice")]
	public class PBMsgTeamBaseDataUpdateNotice : proto.IExtensible
	{
		private uint _role_id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// Defaults to null. A null reference is not written, and a reader that receives no field 2
		/// leaves this null, so consumers must check it before use.
		/// </summary>
		private PBMsgTeamBaseData _base_data = default(PBMsgTeamBaseData);
		/// <summary>
		/// XmlElement with Order 2 makes XmlSerializer emit base_data as a child element, while
		/// role_id becomes an attribute. If another element member is added to this class, it also
		/// needs an Order value, because XmlSerializer rejects a type where only some elements are
		/// ordered.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"base_data", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBMsgTeamBaseData))]
		[global::System.Xml.Serialization.XmlElement(@"base_data", Order = 2)]
		public PBMsgTeamBaseData base_data
		{
			get { return _base_data; }
			set { _base_data = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both backing fields are declared before either property, unlike the other classes. This has
	/// no effect on serialization, because protobuf-net and XmlSerializer use the attributes on the
	/// properties, not the position of the fields.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamSyncHPMPUpdateNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamSyncHPMPUpdateNotice")]
	public class PBMsgTeamSyncHPMPUpdateNotice : proto.IExtensible
	{
		/// <summary>
		/// Serialized as field 1 through the role_id property below. A value of 0 equals the
		/// declared default and is omitted.
		/// </summary>
		private uint _role_id = default(uint);
		/// <summary>
		/// Null by default. A missing field 2 leaves it null after deserialization.
		/// </summary>
		private PBMsgTeamSyncHPMP _hpmp_data = default(PBMsgTeamSyncHPMP);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// The nested PBMsgTeamSyncHPMP is encoded as a length-delimited sub-message under tag 2.
		/// In XML it becomes a child element ordered after the role_id attribute.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hpmp_data", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBMsgTeamSyncHPMP))]
		[global::System.Xml.Serialization.XmlElement(@"hpmp_data", Order = 2)]
		public PBMsgTeamSyncHPMP hpmp_data
		{
			get { return _hpmp_data; }
			set { _hpmp_data = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Follows the notice pattern: an unsigned id under field 1 and one nested payload under field
	/// 2, here a PBMsgTeamSyncPos.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamSyncPosUpdateNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamSyncPosUpdateNotice")]
	public class PBMsgTeamSyncPosUpdateNotice : proto.IExtensible
	{
		private uint _role_id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// Null until it is assigned or read from a stream that contains field 2, so a notice
		/// carrying only role_id deserializes with this left null.
		/// </summary>
		private PBMsgTeamSyncPos _pos_data = default(PBMsgTeamSyncPos);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos_data", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBMsgTeamSyncPos))]
		[global::System.Xml.Serialization.XmlElement(@"pos_data", Order = 2)]
		public PBMsgTeamSyncPos pos_data
		{
			get { return _pos_data; }
			set { _pos_data = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same two-field layout, with the payload typed as PBMsgTeamBuffInfo.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamSyncBuffInfoUpdateNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamSyncBuffInfoUpdateNotice")]
	public class PBMsgTeamSyncBuffInfoUpdateNotice : proto.IExtensible
	{
		private uint _role_id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// The wire and XML name is buffInfo in camel case, unlike the snake_case names in this
		/// file. The Name string must match the peer's schema exactly, so it should stay as
		/// written.
		/// </summary>
		private PBMsgTeamBuffInfo _buffInfo = default(PBMsgTeamBuffInfo);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffInfo", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBMsgTeamBuffInfo))]
		[global::System.Xml.Serialization.XmlElement(@"buffInfo", Order = 2)]
		public PBMsgTeamBuffInfo buffInfo
		{
			get { return _buffInfo; }
			set { _buffInfo = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three scalar fields with no nesting. A bool uses DataFormat.Default and is written as a
	/// one-byte varint when true.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamFlagUpdateNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamFlagUpdateNotice")]
	public class PBMsgTeamFlagUpdateNotice : proto.IExtensible
	{
		/// <summary>
		/// false equals the declared default, so a message whose only content is a false flag with
		/// zero ids serializes to an empty byte sequence.
		/// </summary>
		private bool _is_in_team = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_in_team", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlAttribute(@"is_in_team")]
		public bool is_in_team
		{
			get { return _is_in_team; }
			set { _is_in_team = value; }
		}
		/// <summary>
		/// Omitted when 0. A reader cannot tell an explicit 0 from an absent field, because both
		/// yield 0.
		/// </summary>
		private uint _leader_id = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"leader_id")]
		public uint leader_id
		{
			get { return _leader_id; }
			set { _leader_id = value; }
		}
		/// <summary>
		/// Field number 3; the numbers 1, 2 and 3 must stay unique within this contract.
		/// </summary>
		private uint _my_id = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"my_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"my_id")]
		public uint my_id
		{
			get { return _my_id; }
			set { _my_id = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only an unsigned id under field 1. With role_id equal to 0, the whole message encodes
	/// to zero bytes apart from any stored extension data.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamMemberClearNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamMemberClearNotice")]
	public class PBMsgTeamMemberClearNotice : proto.IExtensible
	{
		private uint _role_id = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_id")]
		public uint role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Contains only a nested PBMsgTeamBaseData, so here the XML element is ordered first with
	/// Order 1.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamApplyerBaseDataNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamApplyerBaseDataNotice")]
	public class PBMsgTeamApplyerBaseDataNotice : proto.IExtensible
	{
		/// <summary>
		/// Null by default and written only when set. A reader gets null if field 1 is absent.
		/// </summary>
		private PBMsgTeamBaseData _base_data = default(PBMsgTeamBaseData);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_data", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBMsgTeamBaseData))]
		[global::System.Xml.Serialization.XmlElement(@"base_data", Order = 1)]
		public PBMsgTeamBaseData base_data
		{
			get { return _base_data; }
			set { _base_data = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only a 64-bit id under field 1, using the same encoding as the field of the same
	/// name in PBMsgTeamApplyAnswerRequest.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamApplyerClearNotice")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamApplyerClearNotice")]
	public class PBMsgTeamApplyerClearNotice : proto.IExtensible
	{
		/// <summary>
		/// TwosComplement on a ulong gives a plain varint. For example, 300 encodes as the two
		/// bytes 0xAC 0x02 after the tag.
		/// </summary>
		private ulong _applyer_full_id = default(ulong);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"applyer_full_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlAttribute(@"applyer_full_id")]
		public ulong applyer_full_id
		{
			get { return _applyer_full_id; }
			set { _applyer_full_id = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two unsigned fields numbered 1 and 2. Each is omitted when it is 0.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamCallFriendRequest")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamCallFriendRequest")]
	public class PBMsgTeamCallFriendRequest : proto.IExtensible
	{
		/// <summary>
		/// Stored as uint, so negative values cannot be represented. A peer that writes a negative
		/// signed value under this tag would not round-trip as a number in this range.
		/// </summary>
		private uint _func_type = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"func_type", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"func_type")]
		public uint func_type
		{
			get { return _func_type; }
			set { _func_type = value; }
		}
		private uint _func_id = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"func_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute(@"func_id")]
		public uint func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines a signed ret_code with an optional nested PBParam. The nested value is written only
	/// when it is non-null.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamCallFriendResponse")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamCallFriendResponse")]
	public class PBMsgTeamCallFriendResponse : proto.IExtensible
	{
		private int _ret_code = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Defaults to null, so a response carrying only ret_code leaves this null after reading.
		/// </summary>
		private PBParam _code_param = default(PBParam);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code_param", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(PBParam))]
		[global::System.Xml.Serialization.XmlElement(@"code_param", Order = 2)]
		public PBParam code_param
		{
			get { return _code_param; }
			set { _code_param = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A single signed id, encoded with ZigZag so negative values stay compact.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamJoinCallRequest")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamJoinCallRequest")]
	public class PBMsgTeamJoinCallRequest : proto.IExtensible
	{
		/// <summary>
		/// ZigZag on an int maps 5 to 10 and -5 to 9 before the varint step. 0 equals the default
		/// and is not written.
		/// </summary>
		private int _team_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"team_id", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"team_id")]
		public int team_id
		{
			get { return _team_id; }
			set { _team_id = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One ZigZag ret_code with default 0, the same as the other response contracts here.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgTeamJoinCallResponse")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgTeamJoinCallResponse")]
	public class PBMsgTeamJoinCallResponse : proto.IExtensible
	{
		private int _ret_code = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a repeated field of 64-bit ids. Repeated members carry no DefaultValue and are never
	/// treated as absent, so an empty list simply writes nothing.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgScreenPlayerInfoRequest")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgScreenPlayerInfoRequest")]
	public class PBMsgScreenPlayerInfoRequest : proto.IExtensible
	{
		/// <summary>
		/// Initialised to an empty list so callers can Add without a null check. protobuf-net
		/// appends deserialized items to the existing list, so reusing an instance accumulates ids
		/// across reads unless it is cleared.
		/// </summary>
		private System.Collections.Generic.List<long> _player_id = new System.Collections.Generic.List<long>();
		/// <summary>
		/// No IsPacked is set, so each element is written as its own tag and ZigZag varint, not as
		/// one packed block. XmlElement on a list produces one repeated player_id element per item,
		/// with no wrapper.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"player_id", DataFormat = DataFormat.ZigZag)]
		[global::System.Xml.Serialization.XmlElement(@"player_id", Order = 1)]
		public System.Collections.Generic.List<long> player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
	  
		/// <summary>
		/// Buffers unknown fields in the same way as the other contracts, which matters here
		/// because a newer peer could add fields next to the list.
		/// </summary>
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Returns a repeated list of PBScreenPlayerInfo sub-messages under field 1.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBMsgScreenPlayerInfoResponse")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBMsgScreenPlayerInfoResponse")]
	public class PBMsgScreenPlayerInfoResponse : proto.IExtensible
	{
		/// <summary>
		/// Starts empty and receives one element per occurrence of tag 1 during deserialization.
		/// The list order matches the order of the elements in the stream.
		/// </summary>
		private System.Collections.Generic.List<PBScreenPlayerInfo> _infos = new System.Collections.Generic.List<PBScreenPlayerInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement(@"infos", Order = 1)]
		public System.Collections.Generic.List<PBScreenPlayerInfo> infos
		{
			get { return _infos; }
			set { _infos = value; }
		}
	  
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A flat record with eleven scalar fields numbered 1 to 11. Each field is omitted when it
	/// holds its declared default.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBScreenPlayerInfo")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBScreenPlayerInfo")]
	public class PBScreenPlayerInfo : proto.IExtensible
	{
		/// <summary>
		/// Signed int with ZigZag, like the other int fields in this class. A level of 0 is not
		/// written.
		/// </summary>
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"level")]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _vip_level = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip_level", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"vip_level")]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}
		/// <summary>
		/// A long with ZigZag, so ids up to 63 in magnitude fit in one varint byte. For example, 63
		/// maps to 126 and -64 maps to 127.
		/// </summary>
		private long _player_id = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		[global::System.Xml.Serialization.XmlAttribute(@"player_id")]
		public long player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		private int _fight_power = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fight_power", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"fight_power")]
		public int fight_power
		{
			get { return _fight_power; }
			set { _fight_power = value; }
		}
		/// <summary>
		/// Unsigned 64-bit with TwosComplement, unlike player_id above, which is signed with
		/// ZigZag. The two id fields are not interchangeable in either type or encoding.
		/// </summary>
		private ulong _guild_id = default(ulong);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guild_id", DataFormat = DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[global::System.Xml.Serialization.XmlAttribute(@"guild_id")]
		public ulong guild_id
		{
			get { return _guild_id; }
			set { _guild_id = value; }
		}
		/// <summary>
		/// Initialised to string.Empty, which matches DefaultValue(""). An empty name is therefore
		/// skipped on write and read back as empty rather than null.
		/// </summary>
		private string _guild_name = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guild_name", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute(@"guild_name")]
		public string guild_name
		{
			get { return _guild_name; }
			set { _guild_name = value; }
		}
		private string _player_name = string.Empty;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"player_name", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute(@"player_name")]
		public string player_name
		{
			get { return _player_name; }
			set { _player_name = value; }
		}
		/// <summary>
		/// Stored as a plain int under ZigZag. The meaning of each value is outside this class.
		/// </summary>
		private int _player_sex = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"player_sex", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"player_sex")]
		public int player_sex
		{
			get { return _player_sex; }
			set { _player_sex = value; }
		}
		private int _role_type = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"role_type", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"role_type")]
		public int role_type
		{
			get { return _role_type; }
			set { _role_type = value; }
		}
		/// <summary>
		/// Omitted when 0, so a reader sees 0 both for an explicit zero and for a missing field.
		/// </summary>
		private int _member_count = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"member_count", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"member_count")]
		public int member_count
		{
			get { return _member_count; }
			set { _member_count = value; }
		}
		private string _head_icon = string.Empty;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"head_icon", DataFormat = DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute(@"head_icon")]
		public string head_icon
		{
			get { return _head_icon; }
			set { _head_icon = value; }
		}
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Five ZigZag-encoded int fields numbered 1 to 5, with no nested messages.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"PBTeamLeaderMapInfo")]
	[global::System.Xml.Serialization.XmlType(TypeName=@"PBTeamLeaderMapInfo")]
	public class PBTeamLeaderMapInfo : proto.IExtensible
	{
		/// <summary>
		/// A value of 0 is the default and is not written, so a reader cannot tell an explicit 0
		/// map_id from an unset one.
		/// </summary>
		private int _map_id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"map_id")]
		public int map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}
		/// <summary>
		/// pos_x and pos_y are signed and use ZigZag, so negative coordinates encode compactly. For
		/// example, -1 takes one byte.
		/// </summary>
		private int _pos_x = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos_x", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"pos_x")]
		public int pos_x
		{
			get { return _pos_x; }
			set { _pos_x = value; }
		}
		private int _pos_y = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos_y", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"pos_y")]
		public int pos_y
		{
			get { return _pos_y; }
			set { _pos_y = value; }
		}
		private int _line_id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"line_id", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"line_id")]
		public int line_id
		{
			get { return _line_id; }
			set { _line_id = value; }
		}
		/// <summary>
		/// Declared as an int, not a bool, so any integer value round-trips. 0 is the default and
		/// is omitted on the wire.
		/// </summary>
		private int _is_ride_mount = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_ride_mount", DataFormat = DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute(@"is_ride_mount")]
		public int is_ride_mount
		{
			get { return _is_ride_mount; }
			set { _is_ride_mount = value; }
		}
		/// <summary>
		/// Holds unrecognised fields for this contract. It is populated only when the stream
		/// contains tags other than 1 to 5.
		/// </summary>
		private proto::IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
