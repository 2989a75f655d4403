/*
 * Defines serializable message contracts for friend, energy, flower and head-icon exchanges. Each
 * one is a plain class that protobuf-net encodes by the tag numbers in its ProtoMember attributes,
 * and that XmlSerializer writes using its XmlType, XmlAttribute and XmlElement names. The classes
 * hold no logic: properties only read and write backing fields, so no member depends on another or
 * on call order. Scalars become XML attributes, while nested messages become ordered child
 * elements. Every class implements IExtensible, so fields the contract does not declare are kept
 * in a lazily created extension object rather than dropped.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;

namespace ZentaRix {
	/// <summary>
	/// Request carrying a source and a destination character id plus the source's justice level.
	/// All three are optional 64-bit varints, so a zero value is omitted on the wire and reads back
	/// as zero.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerAddFriendRequest")]
	[XmlType(TypeName = "PBFriendServerAddFriendRequest")]
	public class PBFriendServerAddFriendRequest : IExtensible{
		
		/// <summary>
		/// Backing fields start at zero, which equals the DefaultValue on each property.
		/// protobuf-net skips a member equal to its default when writing, so zeros cost no bytes,
		/// and an absent field leaves the backing field at zero on read.
		/// </summary>
		private ulong _src_char_id;
		private ulong _dest_char_id;
		private ulong _src_justice_level;
		/// <summary>
		/// Holds any fields protobuf-net reads that match no ProtoMember tag. It stays null until
		/// GetExtensionObject is called with createIfMissing true, so messages without unknown data
		/// allocate nothing extra.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// Tag 1 is the wire identity of this value. Peers match on the number, not on the C# name
		/// or the Name string, so changing it breaks decoding of messages from the other side.
		/// TwosComplement on a ulong writes a plain varint: 1 takes one byte, while any value of
		/// 2^63 or more takes ten.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(3, IsRequired = false, Name=@"src_justice_level", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_justice_level")]
		public ulong src_justice_level{
			get { return _src_justice_level;}
			set{ _src_justice_level = value;}
		}
		
		#region IExtensible member
		/// <summary>
		/// Explicit IExtensible implementation that protobuf-net calls to store and fetch unknown
		/// fields. Extensible.GetExtensionObject takes the field by ref, so when createIfMissing is
		/// true it can create the holder and assign it in place. When createIfMissing is false it
		/// returns the current value, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	
	
	/// <summary>
	/// Reply to the add request: it echoes both character ids and adds a ret_code.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerAddFriendResponse")]
	[XmlType(TypeName = "PBFriendServerAddFriendResponse")]
	public class PBFriendServerAddFriendResponse : IExtensible{
		
		private ulong _src_char_id;
		private ulong _dest_char_id;
		/// <summary>
		/// ret_code is a signed int and may carry negative values, which is why its property uses
		/// ZigZag encoding.
		/// </summary>
		private int _ret_code;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		/// <summary>
		/// ZigZag maps signed values to unsigned before the varint step: 0 to 0, -1 to 1, 1 to 2
		/// and -2 to 3, so -1 takes a single byte. Both peers must use the same format for this
		/// tag, because a plain varint read of the ZigZag byte 1 would decode as 1, not -1.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"ret_code", DataFormat = DataFormat.ZigZag)]
		[XmlAttribute("ret_code")]
		public int ret_code{
			get { return _ret_code;}
			set{ _ret_code = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Acknowledgement for an add, carrying both character ids and an is_agree int.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerAddFriendAckRequest")]
	[XmlType(TypeName = "PBFriendServerAddFriendAckRequest")]
	public class PBFriendServerAddFriendAckRequest : IExtensible{
		
		private ulong _src_char_id;
		private ulong _dest_char_id;
		private int _is_agree;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		/// <summary>
		/// Unlike ret_code, is_agree encodes its int with TwosComplement. Non-negative values
		/// become ordinary varints: 0 is omitted and 1 takes one byte. A negative value is
		/// sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"is_agree", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("is_agree")]
		public int is_agree{
			get { return _is_agree;}
			set{ _is_agree = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Notice pairing a character name string with a friend character id.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerLoginNotice")]
	[XmlType(TypeName = "PBFriendServerLoginNotice")]
	public class PBFriendServerLoginNotice : IExtensible{
		
		/// <summary>
		/// Initialised to string.Empty to match DefaultValue(""). An instance that never had
		/// char_name set, or that was read from a message without tag 1, therefore returns an empty
		/// string rather than null. An empty name is also skipped when writing.
		/// </summary>
		private string _char_name = string.Empty;
		private ulong _friend_char_id;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name=@"char_name", DataFormat = DataFormat.Default)]
		[XmlAttribute("char_name")]
		public string char_name{
			get { return _char_name;}
			set{ _char_name = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"friend_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("friend_char_id")]
		public ulong friend_char_id{
			get { return _friend_char_id;}
			set{ _friend_char_id = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Notice that wraps one PBCharFriendData message for a char_id. The nested message is written
	/// as a length-prefixed sub-message under tag 2.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerDataSyncNotice")]
	[XmlType(TypeName = "PBFriendServerDataSyncNotice")]
	public class PBFriendServerDataSyncNotice : IExtensible{
		
		private ulong _char_id;
		private PBCharFriendData _friend_data;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("char_id")]
		public ulong char_id{
			get { return _char_id;}
			set{ _char_id = value;}
		}
		
		/// <summary>
		/// With DefaultValue(null) and a null initial value, friend_data stays null whenever tag 2
		/// is absent, so readers must check it before dereferencing. In XML it becomes a child
		/// element with Order 2, while char_id stays an attribute of the parent.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"friend_data", DataFormat = DataFormat.Default)]
		[XmlElement("friend_data", Order = 2)]
		public PBCharFriendData friend_data{
			get { return _friend_data;}
			set{ _friend_data = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Remove request carrying only the source and destination ids. If both are zero the payload is
	/// empty, since each is omitted at its default.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerRemoveFriendRequest")]
	[XmlType(TypeName = "PBFriendServerRemoveFriendRequest")]
	public class PBFriendServerRemoveFriendRequest : IExtensible{
		
		private ulong _src_char_id;
		private ulong _dest_char_id;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Energy-give request. is_all and src_vip_times are ulong varints like the ids, so whatever
	/// flag or count they hold travels as an unsigned number, with zero omitted.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerGiveEnergyRequest")]
	[XmlType(TypeName = "PBFriendServerGiveEnergyRequest")]
	public class PBFriendServerGiveEnergyRequest : IExtensible{
		
		private ulong _src_char_id;
		private ulong _dest_char_id;
		private ulong _is_all;
		private ulong _src_vip_times;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(3, IsRequired = false, Name=@"is_all", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("is_all")]
		public ulong is_all{
			get { return _is_all;}
			set{ _is_all = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(4, IsRequired = false, Name=@"src_vip_times", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_vip_times")]
		public ulong src_vip_times{
			get { return _src_vip_times;}
			set{ _src_vip_times = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	
	/// <summary>
	/// Gather request that adds now_enerty_count and limit_enerty_count at tags 5 and 6. The
	/// strings in XmlAttribute become the XML attribute names, so editing them changes the XML form
	/// even though the protobuf wire form depends only on the tags.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerGatherEnergyRequest")]
	[XmlType(TypeName = "PBFriendServerGatherEnergyRequest")]
	public class PBFriendServerGatherEnergyRequest : IExtensible{
		
		private ulong _src_char_id;
		private ulong _dest_char_id;
		private ulong _is_all;
		private ulong _src_vip_times;
		private ulong _now_enerty_count;
		private ulong _limit_enerty_count;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"dest_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("dest_char_id")]
		public ulong dest_char_id{
			get { return _dest_char_id;}
			set{ _dest_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(3, IsRequired = false, Name=@"is_all", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("is_all")]
		public ulong is_all{
			get { return _is_all;}
			set{ _is_all = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(4, IsRequired = false, Name=@"src_vip_times", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_vip_times")]
		public ulong src_vip_times{
			get { return _src_vip_times;}
			set{ _src_vip_times = value;}
		}
		
		/// <summary>
		/// Tags 1 through 4 here have the same numbers and types as in the give request. The shared
		/// fields of the two requests therefore have an identical wire layout, and tags 5 and 6
		/// only extend it.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(5, IsRequired = false, Name=@"now_enerty_count", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("now_enerty_count")]
		public ulong now_enerty_count{
			get { return _now_enerty_count;}
			set{ _now_enerty_count = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(6, IsRequired = false, Name=@"limit_enerty_count", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("limit_enerty_count")]
		public ulong limit_enerty_count{
			get { return _limit_enerty_count;}
			set{ _limit_enerty_count = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	
	/// <summary>
	/// Notice carrying a source character id and an enerty_count, both optional unsigned varints
	/// that are omitted when zero.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerAddEnergyNotice")]
	[XmlType(TypeName = "PBFriendServerAddEnergyNotice")]
	public class PBFriendServerAddEnergyNotice : IExtensible{
		
		private ulong _src_char_id;
		private ulong _enerty_count;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"enerty_count", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("enerty_count")]
		public ulong enerty_count{
			get { return _enerty_count;}
			set{ _enerty_count = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Request built from two nested messages rather than scalars: a PBPlayerIsOnlineRequest under
	/// tag 1 and a PBSendFlowerOfSenderInfo under tag 2. Either one is null when its tag is absent.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBplayerSendFlowerSearchRecvPlayerInfoRequest")]
	[XmlType(TypeName = "PBplayerSendFlowerSearchRecvPlayerInfoRequest")]
	public class PBplayerSendFlowerSearchRecvPlayerInfoRequest : IExtensible{
		
		private PBPlayerIsOnlineRequest _online_request_info;
		private PBSendFlowerOfSenderInfo _sender_info;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"online_request_info", DataFormat = DataFormat.Default)]
		[XmlElement("online_request_info", Order = 1)]
		public PBPlayerIsOnlineRequest online_request_info{
			get { return _online_request_info;}
			set{ _online_request_info = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"sender_info", DataFormat = DataFormat.Default)]
		[XmlElement("sender_info", Order = 2)]
		public PBSendFlowerOfSenderInfo sender_info{
			get { return _sender_info;}
			set{ _sender_info = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
	/// <summary>
	/// Flat record for a single flower send, mixing unsigned ids, display strings and signed counts
	/// in nine tags.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBplayerSendFlowerToPlayerInfo")]
	[XmlType(TypeName = "PBplayerSendFlowerToPlayerInfo")]
	public class PBplayerSendFlowerToPlayerInfo : IExtensible{
		
		/// <summary>
		/// The role ids and sheet_id are 32-bit uint, while the friend messages carry character ids
		/// as ulong. Moving a value from one to the other needs an explicit cast, and an unchecked
		/// cast from ulong keeps only the low 32 bits, so anything above 4294967295 changes value.
		/// </summary>
		private uint _sender_role_id;
		/// <summary>
		/// Both string fields start as string.Empty, matching their DefaultValue, so unset names
		/// read back as empty and are not written.
		/// </summary>
		private string _sender_name = string.Empty;
		private uint _sender_start_camp_id;
		private uint _recv_role_id;
		private uint _sheet_id;
		private string _show_name = string.Empty;
		private int _count;
		private int _flower_item_class;
		private int _s_charm_point_cnt;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(1, IsRequired = false, Name=@"sender_role_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("sender_role_id")]
		public uint sender_role_id{
			get { return _sender_role_id;}
			set{ _sender_role_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name=@"sender_name", DataFormat = DataFormat.Default)]
		[XmlAttribute("sender_name")]
		public string sender_name{
			get { return _sender_name;}
			set{ _sender_name = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"sender_start_camp_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("sender_start_camp_id")]
		public uint sender_start_camp_id{
			get { return _sender_start_camp_id;}
			set{ _sender_start_camp_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(4, IsRequired = false, Name=@"recv_role_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("recv_role_id")]
		public uint recv_role_id{
			get { return _recv_role_id;}
			set{ _recv_role_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name=@"sheet_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("sheet_id")]
		public uint sheet_id{
			get { return _sheet_id;}
			set{ _sheet_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(6, IsRequired = false, Name=@"show_name", DataFormat = DataFormat.Default)]
		[XmlAttribute("show_name")]
		public string show_name{
			get { return _show_name;}
			set{ _show_name = value;}
		}
		
		/// <summary>
		/// count, flower_item_class and s_charm_point_cnt all use ZigZag, so a negative value such
		/// as -3 encodes as 5 in a single byte. A zero in any of them is omitted.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"count", DataFormat = DataFormat.ZigZag)]
		[XmlAttribute("count")]
		public int count{
			get { return _count;}
			set{ _count = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(8, IsRequired = false, Name=@"flower_item_class", DataFormat = DataFormat.ZigZag)]
		[XmlAttribute("flower_item_class")]
		public int flower_item_class{
			get { return _flower_item_class;}
			set{ _flower_item_class = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoMember(9, IsRequired = false, Name=@"s_charm_point_cnt", DataFormat = DataFormat.ZigZag)]
		[XmlAttribute("s_charm_point_cnt")]
		public int s_charm_point_cnt{
			get { return _s_charm_point_cnt;}
			set{ _s_charm_point_cnt = value;}
		}
		
		#region IExtensible member
		/// <summary>
		/// Same lazy extension holder as the other messages: any tag other than 1 through 9 read
		/// into this class is stored here instead of being discarded.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	#endregion
	}

	/// <summary>
	/// Response mirroring the search request. Tag 1 holds a PBplayerIsOnlineResponse in place of
	/// the request type, while tag 2 keeps the same PBSendFlowerOfSenderInfo type, so a request's
	/// sender_info can be assigned straight to the response.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBplayerSendFlowerSearchRecvPlayerInfoResponse")]
	[XmlType(TypeName = "PBplayerSendFlowerSearchRecvPlayerInfoResponse")]
	public class PBplayerSendFlowerSearchRecvPlayerInfoResponse : IExtensible{
		
		private PBplayerIsOnlineResponse _online_response_info;
		private PBSendFlowerOfSenderInfo _sender_info;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(1, IsRequired = false, Name=@"online_response_info", DataFormat = DataFormat.Default)]
		[XmlElement("online_response_info", Order = 1)]
		public PBplayerIsOnlineResponse online_response_info{
			get { return _online_response_info;}
			set{ _online_response_info = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name=@"sender_info", DataFormat = DataFormat.Default)]
		[XmlElement("sender_info", Order = 2)]
		public PBSendFlowerOfSenderInfo sender_info{
			get { return _sender_info;}
			set{ _sender_info = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	#endregion
	}

	/// <summary>
	/// Head-icon change request whose declaration order differs from its tag order: cur_time is tag
	/// 4 but is declared after head_icon at tag 3. protobuf-net writes members in tag order, so
	/// rearranging the properties in source does not change the bytes.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"PBFriendServerChangeHeadIconRequest")]
	[XmlType(TypeName = "PBFriendServerChangeHeadIconRequest")]
	public class PBFriendServerChangeHeadIconRequest : IExtensible{
		
		private ulong _src_char_id;
		/// <summary>
		/// is_update and cur_time are ulong varints. The class gives cur_time no unit or epoch, and
		/// simply carries whatever number the sender set.
		/// </summary>
		private ulong _is_update;
		private ulong _cur_time;
		private string _head_icon = string.Empty;
		private IExtension extensionObject;

		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name=@"src_char_id", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("src_char_id")]
		public ulong src_char_id{
			get { return _src_char_id;}
			set{ _src_char_id = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name=@"is_update", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("is_update")]
		public ulong is_update{
			get { return _is_update;}
			set{ _is_update = value;}
		}
		
		/// <summary>
		/// head_icon defaults to an empty string. An empty value is omitted when serialized and an
		/// absent one reads back as empty, so a receiver cannot tell "not sent" from "sent empty".
		/// </summary>
		[global::System.ComponentModel.DefaultValue("")]
		[ProtoMember(3, IsRequired = false, Name=@"head_icon", DataFormat = DataFormat.Default)]
		[XmlAttribute("head_icon")]
		public string head_icon{
			get { return _head_icon;}
			set{ _head_icon = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[ProtoMember(4, IsRequired = false, Name=@"cur_time", DataFormat = DataFormat.TwosComplement)]
		[XmlAttribute("cur_time")]
		public ulong cur_time{
			get { return _cur_time;}
			set{ _cur_time = value;}
		}
		
		#region IExtensible member
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		#endregion
	}
	
}
