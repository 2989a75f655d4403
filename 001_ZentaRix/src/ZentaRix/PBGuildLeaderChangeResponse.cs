/*
 * Answers a leader change with two nested member messages, the caller's own entry under tag 1 and
 * the new leader's under tag 2; either may be null and is then left off the wire.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildLeaderChangeResponse"), XmlType(TypeName = "PBGuildLeaderChangeResponse")]
	public class PBGuildLeaderChangeResponse : global::ProtoBuf.IExtensible
	{
		  private PBGuildMember _my_info;
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"my_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("my_info", Order = 1)]
		 public PBGuildMember my_info
		{
		  get { return _my_info; }
			set { _my_info = value; }
		}
		  private PBGuildMember _new_leader;
  		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"new_leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("new_leader", Order = 2)]
		 public PBGuildMember new_leader
		{
		  get { return _new_leader; }
			set { _new_leader = value; }
		}
			
  		/// <summary>
  		/// Holds fields from the wire that this class has no member for, so passing the message on
  		/// keeps them.
  		/// </summary>
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
