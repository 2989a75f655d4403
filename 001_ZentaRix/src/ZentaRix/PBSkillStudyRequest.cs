/*
 * Requests a skill study by a single signed secial_id value sent under tag 1.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillStudyRequest"), XmlType(TypeName = "PBSkillStudyRequest")]
	public class PBSkillStudyRequest : global::ProtoBuf.IExtensible
	{
		private int _secial_id = default(int);
		/// <summary>
		/// ZigZag-encoded and dropped when 0, so the receiving side cannot tell an id of 0 apart
		/// from an absent one.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"secial_id", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("secial_id")]
		public int secial_id
		{
			get { return _secial_id; }
			set { _secial_id = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
