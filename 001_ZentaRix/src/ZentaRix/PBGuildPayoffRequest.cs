/*
 * Requests the guild payoff data with no fields of its own; it serializes to an empty message, and
 * only the extension store can carry tags the class does not declare.
 */
using System.Xml.Serialization;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildPayoffRequest"), XmlType(TypeName = "PBGuildPayoffRequest")]
	public class PBGuildPayoffRequest : global::ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
    	ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
