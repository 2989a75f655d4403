/*
 * Defines protobuf-net message contracts: each class binds its properties to numbered protocol
 * buffer fields and also to XmlSerializer attributes or elements. The classes hold no logic.
 * protobuf-net reads each ProtoMember tag and DataFormat to encode a property, skips an optional
 * scalar that equals its DefaultValue, and writes each list item as a nested length-delimited
 * record. Messages nest in two chains: PBNewRoleCornActAll holds PBNewRoleCornAct, which holds
 * PBOneNewRoleCorn, then PBOneRewardRelation, then PBOneRewardContent;
 * PBMsgRedpacketTokenRecordResponse holds PBWeixinExchangeInfo records. Property names never go on
 * the wire, so both ends must agree on tag numbers and encodings.
 */
namespace ZentaRix{

	/// <summary>
	/// Both ints here use ZigZag, so a negative ret_code or exp costs about as many bytes as the
	/// matching positive value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgOffExpResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgOffExpResponse")]
	public class PBMsgOffExpResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor, and protobuf-net uses it to
		/// create instances while reading; every class below has one for the same reason.
		/// </summary>
		public PBMsgOffExpResponse() {}
		
		/// <summary>
		/// With IsRequired false and DefaultValue 0, a ret_code of 0 is not written at all, and an
		/// absent field leaves this at 0, so a reader cannot tell an explicit 0 from a missing
		/// field.
		/// </summary>
		private int _ret_code;
		/// <summary>
		/// ZigZag maps n to (n &lt;&lt; 1) ^ (n &gt;&gt; 31) before varint encoding, so -1 becomes
		/// 1 and 1 becomes 2. Each then takes one byte after the key byte 0x08 (tag 1, wire type
		/// 0). Changing DataFormat changes the bytes, so it must match what the peer uses.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private int _exp;
		/// <summary>
		/// Example: exp = 300 zigzags to 600, which is written after key 0x10 as the two varint
		/// bytes 0xD8 0x04.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.Xml.Serialization.XmlAttribute("exp")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// Starts null. protobuf-net stores here any field whose tag this class does not declare,
		/// and writes those fields back out when the object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Delegates to Extensible.GetExtensionObject, which creates the store through the ref
		/// field only when createIfMissing is true, so a message without unknown fields never
		/// allocates one. The explicit interface implementation keeps it off the public surface.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Has a single ZigZag field, so a notice whose offline_exp is 0 serializes to an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgOffExpNotice")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgOffExpNotice")]
	
	public class PBMsgOffExpNotice : global::ProtoBuf.IExtensible
	{
		public PBMsgOffExpNotice() {}
		
		private int _offline_exp;
		[global::System.Xml.Serialization.XmlAttribute("offline_exp")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"offline_exp", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int offline_exp
		{
			get { return _offline_exp; }
			set { _offline_exp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so it serializes to zero bytes unless extension data was kept. When a
	/// payload is read into it, every field goes to the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketShakeRequest")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketShakeRequest")]

	public class PBMsgRedpacketShakeRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketShakeRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Unlike PBMsgOffExpResponse, ret_code here uses TwosComplement. The same code therefore
	/// encodes differently in the two messages, so their bytes cannot be swapped.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketShakeResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketShakeResponse")]

	public class PBMsgRedpacketShakeResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketShakeResponse() {}
		
		private int _ret_code;
		/// <summary>
		/// TwosComplement sign-extends a negative int to 64 bits, so ret_code = -1 takes ten varint
		/// bytes plus the key, while codes from 0 to 127 take one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// The initializer and the DefaultValue both name PBShakeResultType_Redpacket and must stay
		/// equal. protobuf-net omits the field when it equals DefaultValue, and a reader then keeps
		/// the initializer. If the two differed, a value could be dropped on write and replaced
		/// with the other on read.
		/// </summary>
		private PBShakeResultType _result_type = PBShakeResultType.PBShakeResultType_Redpacket;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(PBShakeResultType.PBShakeResultType_Redpacket)]
		[global::System.Xml.Serialization.XmlAttribute("result_type")]
		public PBShakeResultType result_type
		{
			get { return _result_type; }
			set { _result_type = value; }
		}
		private int _jifen;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("jifen")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jifen
		{
			get { return _jifen; }
			set { _jifen = value; }
		}
		/// <summary>
		/// Starts as an empty list, so callers can Add without a null check. Each PBMsgReward is
		/// written as its own length-delimited field-4 record in list order, and an empty list
		/// writes nothing. Lists carry no DefaultValue because emptiness alone decides whether
		/// anything is written.
		/// </summary>
		private global::System.Collections.Generic.List<PBMsgReward> _reward_item = new global::System.Collections.Generic.List<PBMsgReward>();
		/// <summary>
		/// No IsRequired is given because repeated fields have no single value to require; on a
		/// fresh instance, reading fills the list from the field-4 records in the order they
		/// arrive.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"reward_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("reward_item", Order = 4)]
		public global::System.Collections.Generic.List<PBMsgReward> reward_item
		{
			get { return _reward_item; }
			set { _reward_item = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds one exchange record, used as a repeated item of PBMsgRedpacketTokenRecordResponse. Its
	/// ints mix encodings: jifen is TwosComplement and use_state is ZigZag. The per-field
	/// DataFormat, not the C# type, sets the bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBWeixinExchangeInfo")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBWeixinExchangeInfo")]
	
	public class PBWeixinExchangeInfo : global::ProtoBuf.IExtensible
	{
		public PBWeixinExchangeInfo() {}
		
		private int _jifen;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("jifen")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jifen
		{
			get { return _jifen; }
			set { _jifen = value; }
		}
		/// <summary>
		/// Strings use wire type 2 as length-prefixed UTF-8. Because DefaultValue is "", an empty
		/// token is not written, and a reader sees string.Empty from the initializer rather than
		/// null.
		/// </summary>
		private string _weixin_token = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weixin_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[global::System.Xml.Serialization.XmlAttribute("weixin_token")]
		public string weixin_token
		{
			get { return _weixin_token; }
			set { _weixin_token = value; }
		}
		/// <summary>
		/// A uint is written as a plain varint of up to five bytes; 0 is omitted like the other
		/// defaults.
		/// </summary>
		private uint _gen_time;
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("gen_time")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gen_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint gen_time
		{
			get { return _gen_time; }
			set { _gen_time = value; }
		}
		/// <summary>
		/// ZigZag is used here although jifen in this class is TwosComplement. Copying values
		/// between the two fields is fine, but their encoded bytes differ.
		/// </summary>
		private int _use_state;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("use_state")]
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"use_state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int use_state
		{
			get { return _use_state; }
			set { _use_state = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so its body is empty; any fields a peer sends are kept only in the
	/// extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketInfoRequest")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketInfoRequest")]

	public class PBMsgRedpacketInfoRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketInfoRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Field numbers run 1, 2, 4, 5, 6, 7, 8. Only these numbers, not declaration order or property
	/// names, tie a property to its bytes, so a field must never be renumbered.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketInfoResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketInfoResponse")]
	
	public class PBMsgRedpacketInfoResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketInfoResponse() {}
		
		private int _ret_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private int _jifen;
		[global::System.Xml.Serialization.XmlAttribute("jifen")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int jifen
		{
			get { return _jifen; }
			set { _jifen = value; }
		}
		/// <summary>
		/// Tag 4 with wire type 2 gives the key byte 0x22. An empty sheet string is omitted because
		/// it equals the DefaultValue.
		/// </summary>
		private string _menpiao_sheet = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"menpiao_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("menpiao_sheet")]
		[global::System.ComponentModel.DefaultValue("")]
		public string menpiao_sheet
		{
			get { return _menpiao_sheet; }
			set { _menpiao_sheet = value; }
		}
		/// <summary>
		/// Each string, including an empty one, is written as its own field-5 record in list order.
		/// A reader rebuilds the list in that same order.
		/// </summary>
		private global::System.Collections.Generic.List<string> _show_reward_sheet = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(5, Name=@"show_reward_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("show_reward_sheet", Order = 5)]
		public global::System.Collections.Generic.List<string> show_reward_sheet
		{
			get { return _show_reward_sheet; }
			set { _show_reward_sheet = value; }
		}
		
		/// <summary>
		/// A true value writes key 0x30 and then the byte 0x01. False equals the DefaultValue and
		/// is omitted.
		/// </summary>
		private bool _is_opened;
		[global::System.Xml.Serialization.XmlAttribute("is_opened")]
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"is_opened", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_opened
		{
			get { return _is_opened; }
			set { _is_opened = value; }
		}
		/// <summary>
		/// start_time and end_time are independent varints, and this class sets no order between
		/// them. Any start-before-end relation is up to the code that fills them.
		/// </summary>
		private uint _start_time;
		/// <summary>
		/// Tag 7 as a varint gives the key byte 0x38; a start_time of 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("start_time")]
		public uint start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}
		
		private uint _end_time;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("end_time")]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Declares no fields, so it serializes to zero bytes apart from kept extension data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketWeixinExchangeRequest")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketWeixinExchangeRequest")]
	
	public class PBMsgRedpacketWeixinExchangeRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketWeixinExchangeRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Here weixin_token is tag 2 and jifen is tag 3. In PBWeixinExchangeInfo jifen is tag 1 and
	/// the token is tag 2. Moving data between the two types must therefore go property by
	/// property, not by reusing bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketWeixinExchangeResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketWeixinExchangeResponse")]
	
	public class PBMsgRedpacketWeixinExchangeResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketWeixinExchangeResponse() {}
		
		private int _ret_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private string _weixin_token = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"weixin_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("weixin_token")]
		[global::System.ComponentModel.DefaultValue("")]
		public string weixin_token
		{
			get { return _weixin_token; }
			set { _weixin_token = value; }
		}
		private int _jifen;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"jifen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("jifen")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int jifen
		{
			get { return _jifen; }
			set { _jifen = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Declares no fields, so its body is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketTokenRecordRequest")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketTokenRecordRequest")]

	public class PBMsgRedpacketTokenRecordRequest : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketTokenRecordRequest() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ret_code here is ZigZag, as in PBMsgOffExpResponse, not TwosComplement as in the other
	/// redpacket responses.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketTokenRecordResponse")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketTokenRecordResponse")]

	public class PBMsgRedpacketTokenRecordResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketTokenRecordResponse() {}
		
		private int _ret_code;
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Each record is nested as a length-delimited field-2 entry. A record whose fields all
		/// equal their defaults writes an empty body, so it costs two bytes (key 0x12, length 0x00)
		/// and still counts as one list item when read.
		/// </summary>
		private global::System.Collections.Generic.List<PBWeixinExchangeInfo> _weixin_exchange_info = new global::System.Collections.Generic.List<PBWeixinExchangeInfo>();
		[global::ProtoBuf.ProtoMember(2, Name=@"weixin_exchange_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("weixin_exchange_info", Order = 2)]
		public global::System.Collections.Generic.List<PBWeixinExchangeInfo> weixin_exchange_info
		{
			get { return _weixin_exchange_info; }
			set { _weixin_exchange_info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// menpiao_sheet is tag 1 here but tag 4 in PBMsgRedpacketInfoResponse. The same name in two
	/// messages implies nothing about their wire layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgRedpacketMenpiaoInfoNotice")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBMsgRedpacketMenpiaoInfoNotice")]
	
	public class PBMsgRedpacketMenpiaoInfoNotice : global::ProtoBuf.IExtensible
	{
		public PBMsgRedpacketMenpiaoInfoNotice() {}
		
		private string _menpiao_sheet = string.Empty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"menpiao_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("menpiao_sheet")]
		[global::System.ComponentModel.DefaultValue("")]
		public string menpiao_sheet
		{
			get { return _menpiao_sheet; }
			set { _menpiao_sheet = value; }
		}
		private bool _shake_opened;
		/// <summary>
		/// A shake_opened of false is omitted, so a notice with an empty sheet and false serializes
		/// to zero bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shake_opened", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[global::System.Xml.Serialization.XmlAttribute("shake_opened")]
		public bool shake_opened
		{
			get { return _shake_opened; }
			set { _shake_opened = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Top of the nested chain: each entry of one_act is written as a nested PBNewRoleCornAct, and
	/// each of those carries its own nested lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNewRoleCornActAll")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBNewRoleCornActAll")]

	public class PBNewRoleCornActAll : global::ProtoBuf.IExtensible
	{
		public PBNewRoleCornActAll() {}
		
		private global::System.Collections.Generic.List<PBNewRoleCornAct> _one_act = new global::System.Collections.Generic.List<PBNewRoleCornAct>();
		[global::ProtoBuf.ProtoMember(1, Name=@"one_act", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("one_act", Order = 1)]
		public global::System.Collections.Generic.List<PBNewRoleCornAct> one_act
		{
			get { return _one_act; }
			set { _one_act = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds actid, buytimelastday, and the nested PBOneNewRoleCorn entries under tag 3. Nested
	/// entries are written after the two scalar fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBNewRoleCornAct")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBNewRoleCornAct")]

	public class PBNewRoleCornAct : global::ProtoBuf.IExtensible
	{
		public PBNewRoleCornAct() {}
		
		/// <summary>
		/// A ulong is a plain varint, so actid values of 2^63 or more take ten bytes and small ids
		/// take one; 0 is omitted.
		/// </summary>
		private ulong _actid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("actid")]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong actid
		{
			get { return _actid; }
			set { _actid = value; }
		}
		private uint _buytimelastday;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buytimelastday", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("buytimelastday")]
		public uint buytimelastday
		{
			get { return _buytimelastday; }
			set { _buytimelastday = value; }
		}
		private global::System.Collections.Generic.List<PBOneNewRoleCorn> _one_rolecon = new global::System.Collections.Generic.List<PBOneNewRoleCorn>();
		/// <summary>
		/// The XmlElement Order matches the proto tag here. XmlSerializer only requires Order to be
		/// consistent among element members, and this is the only element member of the class.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"one_rolecon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("one_rolecon", Order = 3)]
		public global::System.Collections.Generic.List<PBOneNewRoleCorn> one_rolecon
		{
			get { return _one_rolecon; }
			set { _one_rolecon = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Describes one purchasable entry: scalars for position, condition, display and pricing, plus
	/// per-day reward relations nested under tag 7.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOneNewRoleCorn")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBOneNewRoleCorn")]

	public class PBOneNewRoleCorn : global::ProtoBuf.IExtensible
	{
		public PBOneNewRoleCorn() {}
		
		private uint _idx;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("idx")]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		private uint _cond_value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cond_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("cond_value")]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint cond_value
		{
			get { return _cond_value; }
			set { _cond_value = value; }
		}
		private string _name = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("name")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private string _icon = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("icon")]
		[global::System.ComponentModel.DefaultValue("")]
		public string icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// price and old_price are independent uints, and this class never compares them.
		/// </summary>
		private uint _price;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("price")]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint price
		{
			get { return _price; }
			set { _price = value; }
		}
		private uint _old_price;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"old_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("old_price")]
		public uint old_price
		{
			get { return _old_price; }
			set { _old_price = value; }
		}
		/// <summary>
		/// Each PBOneRewardRelation is written as a nested field-7 record; the entry's scalar
		/// fields are written before it because protobuf-net writes fields in tag order.
		/// </summary>
		private global::System.Collections.Generic.List<PBOneRewardRelation> _reward_relation = new global::System.Collections.Generic.List<PBOneRewardRelation>();
		[global::ProtoBuf.ProtoMember(7, Name=@"reward_relation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("reward_relation", Order = 7)]
		public global::System.Collections.Generic.List<PBOneRewardRelation> reward_relation
		{
			get { return _reward_relation; }
			set { _reward_relation = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// In XML, day and title become attributes on this element and reward_content items become
	/// child elements. In protobuf, title (tag 3) follows the list (tag 2) because the tag, not the
	/// declaration order, sets the position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOneRewardRelation")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBOneRewardRelation")]
	
	public class PBOneRewardRelation : global::ProtoBuf.IExtensible
	{
		public PBOneRewardRelation() {}
		
		private uint _day;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.Xml.Serialization.XmlAttribute("day")]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint day
		{
			get { return _day; }
			set { _day = value; }
		}
		private global::System.Collections.Generic.List<PBOneRewardContent> _reward_content = new global::System.Collections.Generic.List<PBOneRewardContent>();
		/// <summary>
		/// Each PBOneRewardContent is nested under key 0x12 with its own length prefix; an empty
		/// list writes nothing, so a relation with only day set encodes as key 0x08 and the day
		/// varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"reward_content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("reward_content", Order = 2)]
		public global::System.Collections.Generic.List<PBOneRewardContent> reward_content
		{
			get { return _reward_content; }
			set { _reward_content = value; }
		}
		
		private string _title = string.Empty;
		[global::System.ComponentModel.DefaultValue("")]
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("title")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Leaf of the nested chain, holding an item_sheet string, a num count and a binded flag, each
	/// omitted when equal to its default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBOneRewardContent")]
	[global::System.Xml.Serialization.XmlTypeAttribute(TypeName=@"PBOneRewardContent")]
	
	public class PBOneRewardContent : global::ProtoBuf.IExtensible
	{
		public PBOneRewardContent() {}
		private string _item_sheet = string.Empty;
		[global::System.Xml.Serialization.XmlAttribute("item_sheet")]
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_sheet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string item_sheet
		{
			get { return _item_sheet; }
			set { _item_sheet = value; }
		}
		/// <summary>
		/// num = 1 is written as key 0x10 and then the byte 0x01; a num of 0 is omitted and reads
		/// back as 0.
		/// </summary>
		private uint _num;
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[global::System.Xml.Serialization.XmlAttribute("num")]
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint num
		{
			get { return _num; }
			set { _num = value; }
		}
		private bool _binded;
		/// <summary>
		/// A bool is written as a varint 0 or 1. Only true is sent, because false equals the
		/// DefaultValue.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"binded", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlAttribute("binded")]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool binded
		{
			get { return _binded; }
			set { _binded = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
