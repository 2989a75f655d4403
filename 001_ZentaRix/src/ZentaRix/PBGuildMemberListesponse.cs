/*
 * Returns the guild's member list as a repeated nested message under tag 1.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberListesponse"), XmlType(TypeName = "PBGuildMemberListesponse")]
	public class PBGuildMemberListesponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Starts as an empty list so callers can add entries without a null check; each element
		/// goes out as its own tag-1 entry, and in XML as repeated guild_member elements with no
		/// wrapper.
		/// </summary>
		private global::System.Collections.Generic.List<PBGuildMember> _guild_member = new global::System.Collections.Generic.List<PBGuildMember>();
		[ProtoBuf.ProtoMemberAttribute(1, Name = "guild_member", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("guild_member", Order = 1)]
		public List<PBGuildMember> guild_member
		{
			get { return _guild_member; }
		    set { _guild_member = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
