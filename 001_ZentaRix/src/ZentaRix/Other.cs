/*
 * Declares more protobuf-net and XmlSerializer contracts: a battle match type, a role-to-shard
 * pairing, a match result that lists those pairings, and a three-level goods catalogue. In the
 * catalogue a shop collection holds shop types, each shop type holds shelves, and each shelf holds
 * PBGoodsTmpl entries. As with the battlefield messages, the classes carry no logic; tags and
 * DataFormat values define the binary layout, scalars become XML attributes and lists become
 * repeated child elements. Every class keeps an IExtensible store for unknown tags, and every list
 * is allocated at construction so nested messages can be filled by appending.
 */
namespace ZentaRix {
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;
	using ProtoBuf;
	using System.ComponentModel;
	
		
	/// <summary>
	/// group_type is the only signed, ZigZag-encoded member here; the other three are unsigned
	/// varints.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBBattleMatchType")]
	[ProtoContract(Name="PBBattleMatchType")]
	public class PBBattleMatchType : global::ProtoBuf.IExtensible
	{
		private uint _bigworld_id;
		private int _group_type;
		private uint _activity_id;
		/// <summary>
		/// Stored as a full uint, so any value is carried as sent, not just 0 or 1.
		/// </summary>
		private uint _is_no_span;
		private IExtension extensionObject;
	
		public PBBattleMatchType() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bigworld_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("bigworld_id")]
		public uint bigworld_id
		{
			get { return _bigworld_id; }
			set { _bigworld_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"group_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("group_type")]
		public int group_type
		{
			get { return _group_type; }
			set { _group_type = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("activity_id")]
		public uint activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_no_span", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("is_no_span")]
		public uint is_no_span
		{
			get { return _is_no_span; }
			set { _is_no_span = value; }
		}
	}
	
		
	/// <summary>
	/// Pairs a 64-bit role_id with a 32-bit global_shard_id. As a varint the ulong can take up to
	/// ten bytes; a role_id of 2^40 needs six.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBRoleShard")]
	[ProtoContract(Name="PBRoleShard")]
	public class PBRoleShard : global::ProtoBuf.IExtensible
	{
		private ulong _role_id;
		private uint _global_shard_id;
		private IExtension extensionObject;
	
		public PBRoleShard() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		[XmlAttribute("role_id")]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"global_shard_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		[XmlAttribute("global_shard_id")]
		public uint global_shard_id
		{
			get { return _global_shard_id; }
			set { _global_shard_id = value; }
		}
	}
	
		
	/// <summary>
	/// Carries group_type as tag 1 with the same ZigZag int encoding as
	/// PBBattleMatchType.group_type, so a value copied between the two classes is encoded the same
	/// way on the wire.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBBattleMatchRes")]
	[ProtoContract(Name="PBBattleMatchRes")]
	public class PBBattleMatchRes : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Preallocated so callers can add roles at once; decoding appends each roles element to
		/// this list in wire order.
		/// </summary>
		private global::System.Collections.Generic.List<global::ZentaRix.PBRoleShard> _roles = new global::System.Collections.Generic.List<global::ZentaRix.PBRoleShard>();
		private int _group_type;
		private IExtension extensionObject;
	
		public PBBattleMatchRes() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"group_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[XmlAttribute("group_type")]
		public int group_type
		{
			get { return _group_type; }
			set { _group_type = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("roles", Order = 2)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBRoleShard> roles
		{
			get { return _roles; }
			set { _roles = value; }
	    }
	  }
	
		
	/// <summary>
	/// Root of the goods catalogue. Its only content is shop_list, so an instance with an empty
	/// list serializes to nothing beyond any unknown tags kept in the extension object.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBGoodsShopAll")]
	[ProtoContract(Name="PBGoodsShopAll")]
	public class PBGoodsShopAll : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Decoded shop types are appended in wire order, so their order in shop_list matches the
		/// order in which the sender wrote them.
		/// </summary>
		private global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShopType> _shop_list = new global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShopType>();
		private IExtension extensionObject;
	
		public PBGoodsShopAll() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, Name=@"shop_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("shop_list", Order = 1)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShopType> shop_list
		{
			get { return _shop_list; }
			set { _shop_list = value; }
	    }
	  }
	
		
	/// <summary>
	/// Middle level of the catalogue. shelf_list takes tag 1 and XML order 1, ahead of the two
	/// string attributes bulletin and type_name, which are left out of the binary output while they
	/// equal their empty default.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBGoodsShopType")]
	[ProtoContract(Name="PBGoodsShopType")]
	public class PBGoodsShopType : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Each PBGoodsShelfTmpl is written as its own length-prefixed tag-1 entry, and nothing is
		/// written for an empty list.
		/// </summary>
		private global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShelfTmpl> _shelf_list = new global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShelfTmpl>();
		private string _bulletin = "";
		private string _type_name = "";
		private IExtension extensionObject;
	
		public PBGoodsShopType() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, Name=@"shelf_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("shelf_list", Order = 1)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBGoodsShelfTmpl> shelf_list
		{
			get { return _shelf_list; }
			set { _shelf_list = value; }
	    }
	  	/// <summary>
	  	/// Like type_name below, this starts at the declared default and is written only after it
	  	/// is set to other text.
	  	/// </summary>
	  	[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bulletin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[XmlAttribute("bulletin")]
		public string bulletin
		{
			get { return _bulletin; }
			set { _bulletin = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[XmlAttribute("type_name")]
		public string type_name
		{
			get { return _type_name; }
			set { _type_name = value; }
		}
	}
	
		
	/// <summary>
	/// Lowest level shown, a shelf name plus its goods_list of PBGoodsTmpl items. The list is tag 1
	/// and the name tag 2, the same list-first numbering as PBGoodsShopType.
	/// </summary>
	[Serializable]
	[XmlType(TypeName="PBGoodsShelfTmpl")]
	[ProtoContract(Name="PBGoodsShelfTmpl")]
	public class PBGoodsShelfTmpl : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Decoding appends each goods item here in wire order; replacing the list through the
		/// setter drops the items already in the preallocated one.
		/// </summary>
		private global::System.Collections.Generic.List<global::ZentaRix.PBGoodsTmpl> _goods_list = new global::System.Collections.Generic.List<global::ZentaRix.PBGoodsTmpl>();
		private string _shelf_name = "";
		private IExtension extensionObject;
	
		public PBGoodsShelfTmpl() {}
	
		IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	
		[global::ProtoBuf.ProtoMember(1, Name=@"goods_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[XmlElement("goods_list", Order = 1)]
		public global::System.Collections.Generic.List<global::ZentaRix.PBGoodsTmpl> goods_list
		{
			get { return _goods_list; }
			set { _goods_list = value; }
	    }
	  
		/// <summary>
		/// The only XML attribute on a shelf; goods_list items appear as goods_list child elements
		/// beneath it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shelf_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		[XmlAttribute("shelf_name")]
		public string shelf_name
		{
			get { return _shelf_name; }
			set { _shelf_name = value; }
		}
	}
	
		
}
