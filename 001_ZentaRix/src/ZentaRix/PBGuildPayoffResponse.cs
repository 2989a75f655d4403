/*
 * Returns payoff results: a result code, a guild contribution figure and a total salary, each a
 * signed int under tags 1 to 3 with ZigZag encoding.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using System;
using ProtoBuf;

namespace ZentaRix
{
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBGuildPayoffResponse"), XmlType(TypeName = "PBGuildPayoffResponse")]
	public class PBGuildPayoffResponse : global::ProtoBuf.IExtensible
	{
		private int _ret_code = default(int);
		/// <summary>
		/// Each of the three ints is omitted when zero, matching its DefaultValue, so a reply with
		/// all zeros is an empty message.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"ret_code", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		private int _guild_contri = default(int);
		[ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"guild_contri", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("guild_contri")]
		public int guild_contri
		{
			get { return _guild_contri; }
			set { _guild_contri = value; }
		}
		private int _all_salary = default(int);
		/// <summary>
		/// Tag 3 must keep the ZigZag format; a peer that decodes it as a plain varint would read
		/// the 5 that ZigZag writes for -3 as 5.
		/// </summary>
		[ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"all_salary", DataFormat = ProtoBuf.DataFormat.ZigZag)]
		[DefaultValue(default(int))]
		[XmlAttribute("all_salary")]
		public int all_salary
		{
			get { return _all_salary; }
			set { _all_salary = value; }
		}
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
