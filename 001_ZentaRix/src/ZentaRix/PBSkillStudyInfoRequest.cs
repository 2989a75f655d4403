/*
 * Asks for skill study information with an empty message body; protobuf-net writes zero bytes for
 * it, and any unknown tags read in are kept in the extension store.
 */
using System.Xml.Serialization;
using System;
using ProtoBuf;

namespace ZentaRix
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillStudyInfoRequest")]
	[XmlType(TypeName="PBSkillStudyInfoRequest")]
	public class PBSkillStudyInfoRequest : global::ProtoBuf.IExtensible
	{
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
