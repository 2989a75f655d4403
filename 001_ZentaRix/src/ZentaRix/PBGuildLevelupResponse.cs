/*
 * Wraps a single nested guild summary under wire tag 1 as the reply to a guild level-up, with the
 * extension store keeping unknown tags.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildLevelupResponse"), XmlType(TypeName = "PBGuildLevelupResponse")]
	public class PBGuildLevelupResponse : global::ProtoBuf.IExtensible
	{
		  private PBGuildSummary _guild_info;
  		/// <summary>
  		/// Null by default; protobuf-net skips a null nested message, so an otherwise empty reply
  		/// serializes to zero bytes.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guild_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("guild_info", Order = 1)]
		 public PBGuildSummary guild_info
		{
		  get { return _guild_info; }
			set { _guild_info = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
