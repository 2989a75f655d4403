/*
 * Returns guild search results: a nested request message under tag 1, a repeated list of guild
 * summaries under tag 2, and a repeated list of guild ids under tag 3. Both lists start empty, and
 * each entry is written with its own tag.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, XmlType(TypeName="PBGuildSearchResponse"), global::ProtoBuf.ProtoContract(Name=@"PBGuildSearchResponse")]
	public class PBGuildSearchResponse : global::ProtoBuf.IExtensible
	{
		 private PBGuildSearchRequest _request;
  		/// <summary>
  		/// Null by default and then left off the wire, so readers can receive a response with no
  		/// request.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"request", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("request", Order = 1)]
		 public PBGuildSearchRequest request
		{
		  get { return _request; }
			set { _request = value; }
		}
			
		private global::System.Collections.Generic.List<PBGuildSummary> _guild_list = new global::System.Collections.Generic.List<PBGuildSummary>();
		[ProtoBuf.ProtoMemberAttribute(2, Name = "guild_list", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("guild_list", Order = 2)]
		public List<PBGuildSummary> guild_list
		{
			get { return _guild_list; }
		    set { _guild_list = value; }
		}
		private global::System.Collections.Generic.List<ulong> _applied_guild_id = new global::System.Collections.Generic.List<ulong>();
		/// <summary>
		/// Ids are unsigned 64-bit varints; XML writes each one as its own applied_guild_id
		/// element, placed after guild_list by Order = 3.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(3, Name = "applied_guild_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		[XmlElement("applied_guild_id", Order = 3)]
		public List<ulong> applied_guild_id
		{
			get { return _applied_guild_id; }
		    set { _applied_guild_id = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
