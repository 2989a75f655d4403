/*
 * Declares the battlefield message contracts that protobuf-net and XmlSerializer map to and from
 * the wire. They are a match-status reply of six signed integers, two stat messages that each
 * carry one unsigned header value plus repeated per-character and per-camp records, and the two
 * record types those lists hold. Every class is a plain set of properties over private fields with
 * no logic of its own. Serialization is driven by the attributes: the ProtoMember tag and
 * DataFormat fix the binary layout, and the XmlAttribute or XmlElement names fix the XML shape.
 * Each class also keeps an extension object, so tags unknown to this schema survive a
 * read-then-write round trip.
 */
namespace ZentaRix {
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using ProtoBuf;
	using System.ComponentModel;
	
	
	[Serializable]
	[XmlType(TypeName="PBBattlefieldMatchStatusResponse")]
	[ProtoContract(Name="PBBattlefieldMatchStatusResponse")]
	public class PBBattlefieldMatchStatusResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Backing fields start at zero, which equals the declared DefaultValue, so a freshly
		/// constructed response writes no bytes for any field until a nonzero value is set.
		/// </summary>
		private int _match_status;
		private int _match_time;
		private int _member_count;
		private int _open_count;
		private int _max_count;
		private int _ret_code;
		/// <summary>
		/// Holds tags read off the wire that have no property here; protobuf-net stores them and
		/// writes them back out. It stays null until an unknown tag arrives or the store is
		/// requested with createIfMissing set.
		/// </summary>
		private IExtension extensionObject;
	
		public PBBattlefieldMatchStatusResponse() {}
	
		/// <summary>
		/// Explicit interface implementation, so the hook is reachable only through IExtensible;
		/// Extensible.GetExtensionObject fills the field through the ref argument when
		/// createIfMissing is true.
		/// </summary>
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// ZigZag maps signed values to unsigned varints so small negatives stay short: 0 becomes
		/// 0, -1 becomes 1, 1 becomes 2, -2 becomes 3. A peer that decoded this tag as
		/// TwosComplement would read a sent -1 as 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"match_status", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("match_status")]
		public int match_status
		{
			get { return _match_status; }
			set { _match_status = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"match_time", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("match_time")]
		public int match_time
		{
			get { return _match_time; }
			set { _match_time = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("member_count")]
		public int member_count
		{
			get { return _member_count; }
			set { _member_count = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"open_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("open_count")]
		public int open_count
		{
			get { return _open_count; }
			set { _open_count = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("max_count")]
		public int max_count
		{
			get { return _max_count; }
			set { _max_count = value; }
		}
		/// <summary>
		/// Like the other five tags, 6 must stay fixed, because renumbering or reusing a tag breaks
		/// decoding of messages built with the old numbering.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
	}
	
		
	[Serializable]
	[XmlType(TypeName="PBBattlefieldStatInform")]
	[ProtoContract(Name="PBBattlefieldStatInform")]
	public class PBBattlefieldStatInform : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Both lists are created up front, so callers can add to them without a null check, and
		/// protobuf-net appends each decoded item to the existing list in wire order.
		/// </summary>
		private global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo> _stat_info = new global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo>();
		private global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo> _camp_info = new global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo>();
		private uint _victory_score;
		private IExtension extensionObject;
	
		public PBBattlefieldStatInform() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		/// <summary>
		/// Unsigned fields use TwosComplement, a plain varint with no zigzag step because the value
		/// can't be negative; a victory_score of 300 is written as 0xAC 0x02 after the tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"victory_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("victory_score")]
		public uint victory_score
		{
			get { return _victory_score; }
			set { _victory_score = value; }
		}
		/// <summary>
		/// Repeated field with no DefaultValue, so an empty list emits nothing. In XML each item
		/// becomes its own stat_info child element, while victory_score sits as an attribute on the
		/// parent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"stat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("stat_info", Order = 2)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo> stat_info
		{
			get { return _stat_info; }
			// Assigning replaces the list object itself, so a reference a caller held to the old
			// list no longer reflects the message.
			set { _stat_info = value; }
	    }
	  
		[global::ProtoBuf.ProtoMember(3, Name=@"camp_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("camp_info", Order = 3)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo> camp_info
		{
			get { return _camp_info; }
			set { _camp_info = value; }
	    }
	  }
	
		
	/// <summary>
	/// Same layout as PBBattlefieldStatInform except that tag 1 means winner_camp_id instead of
	/// victory_score. Both are uint TwosComplement, so the bytes of the two messages look alike and
	/// the receiver must choose the class from context.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBBattlefieldEndStatInform")]
	[ProtoContract(Name="PBBattlefieldEndStatInform")]
	public class PBBattlefieldEndStatInform : global::ProtoBuf.IExtensible
	{
		private global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo> _stat_info = new global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo>();
		private global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo> _camp_info = new global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo>();
		private uint _winner_camp_id;
		private IExtension extensionObject;
	
		public PBBattlefieldEndStatInform() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winner_camp_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("winner_camp_id")]
		public uint winner_camp_id
		{
			get { return _winner_camp_id; }
			set { _winner_camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"stat_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("stat_info", Order = 2)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldStatInfo> stat_info
		{
			get { return _stat_info; }
			set { _stat_info = value; }
	    }
	  
		[global::ProtoBuf.ProtoMember(3, Name=@"camp_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("camp_info", Order = 3)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBBattlefieldCampInfo> camp_info
		{
			get { return _camp_info; }
			set { _camp_info = value; }
	    }
	  }
	
		
	/// <summary>
	/// One entry of the camp_info lists. camp_id is unsigned, while score is signed and
	/// zigzag-encoded, so a score of -5 is carried as varint 9 rather than a ten-byte negative
	/// varint.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBBattlefieldCampInfo")]
	[ProtoContract(Name="PBBattlefieldCampInfo")]
	public class PBBattlefieldCampInfo : global::ProtoBuf.IExtensible
	{
		private uint _camp_id;
		private int _score;
		private IExtension extensionObject;
	
		public PBBattlefieldCampInfo() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"camp_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("camp_id")]
		public uint camp_id
		{
			get { return _camp_id; }
			set { _camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("score")]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
	}
	
		
	/// <summary>
	/// One entry of the stat_info lists: a character's id, name, camp, kills, score and reward.
	/// char_camp_id has the same type and encoding as PBBattlefieldCampInfo.camp_id.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBBattlefieldStatInfo")]
	[ProtoContract(Name="PBBattlefieldStatInfo")]
	public class PBBattlefieldStatInfo : global::ProtoBuf.IExtensible
	{
		private uint _char_id;
		/// <summary>
		/// Initialised to match DefaultValue(""), so an entry whose name was never set emits no tag
		/// 2, and one decoded without tag 2 keeps this initial value rather than null.
		/// </summary>
		private string _char_name = "";
		private uint _char_camp_id;
		private int _char_kills;
		private int _char_score;
		private uint _reward_item_sheet_id;
		private int _reward_item_count;
		private IExtension extensionObject;
	
		public PBBattlefieldStatInfo() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("char_id")]
		public uint char_id
		{
			get { return _char_id; }
			set { _char_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"char_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[XmlAttribute("char_name")]
		public string char_name
		{
			get { return _char_name; }
			set { _char_name = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"char_camp_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("char_camp_id")]
		public uint char_camp_id
		{
			get { return _char_camp_id; }
			set { _char_camp_id = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"char_kills", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("char_kills")]
		public int char_kills
		{
			get { return _char_kills; }
			set { _char_kills = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"char_score", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("char_score")]
		public int char_score
		{
			get { return _char_score; }
			set { _char_score = value; }
		}
		/// <summary>
		/// The reward is the pair of tags 6 and 7; each is omitted on the wire when zero, so a
		/// receiver can't tell an absent reward from one with both values explicitly set to zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward_item_sheet_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("reward_item_sheet_id")]
		public uint reward_item_sheet_id
		{
			get { return _reward_item_sheet_id; }
			set { _reward_item_sheet_id = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward_item_count", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("reward_item_count")]
		public int reward_item_count
		{
			get { return _reward_item_count; }
			set { _reward_item_count = value; }
		}
	}
	
}
