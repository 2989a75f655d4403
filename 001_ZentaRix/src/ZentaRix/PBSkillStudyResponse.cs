/*
 * Answers a skill study with a ZigZag result code (tag 1), a nested skill study message (tag 2)
 * and a guild money figure (tag 3).
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBSkillStudyResponse"), XmlType(TypeName = "PBSkillStudyResponse")]
	public class PBSkillStudyResponse : global::ProtoBuf.IExtensible
	{
	        private int _ret_code = default(int);
		/// <summary>
		/// 0 is not written; ZigZag keeps small negative codes at one byte, for example -2 becomes
		/// 3.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		  private PBSkillStudy _skill_tower_level;
  		/// <summary>
  		/// Holds a nested message that is null by default and then not written; XML ordering places
  		/// it as element 2.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill_tower_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(null)]
		[XmlElement("skill_tower_level", Order = 2)]
		 public PBSkillStudy skill_tower_level
		{
		  get { return _skill_tower_level; }
			set { _skill_tower_level = value; }
		}
		private int _guild_money = default(int);
		/// <summary>
		/// Written as an attribute in XML and as a ZigZag int under tag 3; both its tag and its
		/// format must match the peer's schema.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"guild_money", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("guild_money")]
		public int guild_money
		{
			get { return _guild_money; }
			set { _guild_money = value; }
		}
  		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
