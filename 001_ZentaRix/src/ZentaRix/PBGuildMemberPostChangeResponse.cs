/*
 * Returns the updated guild members after a post change as a repeated nested message under tag 1.
 */
using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildMemberPostChangeResponse"), XmlType(TypeName = "PBGuildMemberPostChangeResponse")]
	public class PBGuildMemberPostChangeResponse : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same shape as the member-list reply: a list that starts empty, one tag-1 entry per
		/// member, and repeated elements with no wrapper in XML.
		/// </summary>
		private global::System.Collections.Generic.List<PBGuildMember> _guild_member = new global::System.Collections.Generic.List<PBGuildMember>();
		[ProtoBuf.ProtoMemberAttribute(1, Name = "guild_member", DataFormat = ProtoBuf.DataFormat.Default)]
		[XmlElement("guild_member", Order = 1)]
		public List<PBGuildMember> guild_member
		{
			get { return _guild_member; }
		    set { _guild_member = value; }
		}
  		/// <summary>
  		/// Unknown tags land here and are written out again when the message is serialized.
  		/// </summary>
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
