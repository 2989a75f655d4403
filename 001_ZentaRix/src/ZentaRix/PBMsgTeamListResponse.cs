/*
 * A reply listing teams: a signed result code, the function values the list belongs to, and a
 * repeated field of PBMsgTeamInfo entries. The list is created up front, so deserialization
 * appends into it, and a reply with no team entries yields an empty list rather than null.
 */
using System;
using System.Collections.Generic;

namespace ZentaRix
{
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PBMsgTeamListResponse"), global::System.Xml.Serialization.XmlType(TypeName="PBMsgTeamListResponse")]
	public class PBMsgTeamListResponse : global::ProtoBuf.IExtensible
	{
		public PBMsgTeamListResponse() {}
		
		/// <summary>
		/// ZigZag with a default of 0, so a result code of 0 is not written.
		/// </summary>
		private int _ret_code = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("ret_code")]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}
		/// <summary>
		/// Signed ZigZag here, unlike the unsigned plain varint used for func_type and func_id in
		/// PBMsgTeamListRequest.
		/// </summary>
		private int _func_type = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"func_type", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("func_type")]
		public int func_type
		{
			get { return _func_type; }
			set { _func_type = value; }
		}
		private int _func_id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		[global::System.Xml.Serialization.XmlAttribute("func_id")]
		public int func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}
		/// <summary>
		/// Repeated field 4. Each entry is written as its own length-delimited record tagged 4, and
		/// an empty list writes nothing. It has no DefaultValue or IsRequired because a repeated
		/// field has no single default.
		/// </summary>
		private global::System.Collections.Generic.List<PBMsgTeamInfo> _team = new global::System.Collections.Generic.List<PBMsgTeamInfo>();
		[global::ProtoBuf.ProtoMember(4, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.Xml.Serialization.XmlElement("team", Order = 4)]
		public global::System.Collections.Generic.List<PBMsgTeamInfo> team
		{
			get { return _team; }
			set { _team = value; }
		}

  		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
